// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    // Color is an Excel colour number (0xBBGGRR).
    public class Interior
    {
        readonly Range range;

        internal Interior(Range range) { this.range = range; }

        public object Color
        {
            // Gives a boxed int here, whereas Excel's interop returns a double.
            get { return ToBgr(range.Style.Fill.BackgroundColor.Color); }
            set { range.Style.Fill.BackgroundColor = FromBgr(value); }
        }

        internal static XLColor FromBgr(object v)
        {
            int c = System.Convert.ToInt32(v);
            return XLColor.FromArgb(c & 0xFF, (c >> 8) & 0xFF, (c >> 16) & 0xFF);
        }

        internal static int ToBgr(System.Drawing.Color c) { return c.R | (c.G << 8) | (c.B << 16); }
    }
}
