using System;

namespace SolveNor
{
    public partial class PPTShow
    {
        public PPTShow(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            PPT = app;
            TagSetSlide = new TagSet();
            // Catches a show that began without the events (see tmrCloseVoteBar_Tick); it stops once the add-in has
            // shut down (a later add-in in the same process has its own PPTShow).
            tmrCloseVoteBar = new System.Windows.Forms.Timer();
            tmrCloseVoteBar.Interval = 1000;
            tmrCloseVoteBar.Tick += (s, e) => { if (Globals.TorteNixARSAddIn.PPTShow == this) tmrCloseVoteBar_Tick(s, e); else tmrCloseVoteBar.Stop(); };
            tmrCloseVoteBar.Start();
            PPT.SlideShowBegin += new Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowBeginEventHandler(PPT_SlideShowBegin);
            PPT.SlideShowNextSlide += new Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowNextSlideEventHandler(PPT_SlideShowNextSlide);
            PPT.SlideShowEnd += new Microsoft.Office.Interop.PowerPoint.EApplication_SlideShowEndEventHandler(PPT_SlideShowEnd);
        }
    }
}
