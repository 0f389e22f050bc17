// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    // Margins are in points here and in inches in ClosedXML.
    public class PageSetup
    {
        readonly IXLPageSetup ps;

        internal PageSetup(IXLPageSetup ps) { this.ps = ps; }

        public XlPageOrientation Orientation
        {
            // Portrait reads as 0 here, where Excel gives xlPortrait (1).
            get { return ps.PageOrientation == XLPageOrientation.Landscape ? XlPageOrientation.xlLandscape : 0; }
            set { ps.PageOrientation = value == XlPageOrientation.xlLandscape ? XLPageOrientation.Landscape : XLPageOrientation.Portrait; }
        }
        public bool CenterHorizontally { get { return ps.CenterHorizontally; } set { ps.CenterHorizontally = value; } }
        public bool CenterVertically { get { return ps.CenterVertically; } set { ps.CenterVertically = value; } }
        public double TopMargin { get { return ps.Margins.Top * 72; } set { ps.Margins.Top = value / 72; } }
        public double BottomMargin { get { return ps.Margins.Bottom * 72; } set { ps.Margins.Bottom = value / 72; } }
        public double LeftMargin { get { return ps.Margins.Left * 72; } set { ps.Margins.Left = value / 72; } }
        public double RightMargin { get { return ps.Margins.Right * 72; } set { ps.Margins.Right = value / 72; } }
        public double HeaderMargin { get { return ps.Margins.Header * 72; } set { ps.Margins.Header = value / 72; } }
        public double FooterMargin { get { return ps.Margins.Footer * 72; } set { ps.Margins.Footer = value / 72; } }
    }
}
