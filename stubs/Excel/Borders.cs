// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    // LineStyle on Borders draws every edge and inside line of the range.
    public class Borders
    {
        readonly Range range;

        internal Borders(Range range) { this.range = range; }

        public Border this[XlBordersIndex Index] { get { return new Border(range, Index); } }

        public object LineStyle
        {
            get { return range.Style.Border.TopBorder == XLBorderStyleValues.None ? -4142 : (int)XlLineStyle.xlContinuous; }
            set
            {
                XLBorderStyleValues s = Border.ToStyle(value);
                IXLStyle st = range.Style;
                st.Border.OutsideBorder = s;
                st.Border.InsideBorder = s;
            }
        }
    }
}
