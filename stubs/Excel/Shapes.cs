// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using ClosedXML.Excel;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Excel
{
    public class Shapes
    {
        readonly IXLWorksheet ws;

        internal Shapes(IXLWorksheet ws) { this.ws = ws; }

        // Positions and sizes are in points (96 pixels per 72 points); the picture is always embedded.
        public void AddPicture(string Filename, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height)
        {
            var pic = ws.AddPicture(Filename);
            pic.MoveTo((int)(Left * 96 / 72), (int)(Top * 96 / 72));
            pic.WithSize((int)(Width * 96 / 72), (int)(Height * 96 / 72));
        }
    }
}
