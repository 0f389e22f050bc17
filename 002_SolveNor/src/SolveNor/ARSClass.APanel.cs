using System;

namespace SolveNor.ARSClass
{
    public static class APanel
    {
        // The operator's name as entered on the presentation's OperatorSlide (OEM OptionMaker report headers):
        // the slide's title after its prompt; "" when there is no such slide.
        public static string GetPptOperatorName()
        {
            try
            {
                string prompt = SolveNor.PPTOper.GetTitleSlide(ResponseType.OperatorSlide);
                foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides)
                {
                    if (PPTOper.GetSlideType(sld) != ResponseType.OperatorSlide || sld.Shapes.HasTitle != Microsoft.Office.Core.MsoTriState.msoTrue) continue;
                    string s = sld.Shapes.Title.TextFrame.TextRange.Text.Trim();
                    return (s.StartsWith(prompt) ? s.Substring(prompt.Length) : s).Trim();
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }
            return "";
        }
    }
}
