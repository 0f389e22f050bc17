// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Border
    {
        readonly Range range;
        readonly XlBordersIndex index;

        internal Border(Range range, XlBordersIndex index)
        {
            this.range = range;
            this.index = index;
        }

        internal static XLBorderStyleValues ToStyle(object v)
        {
            return System.Convert.ToInt32(v) == -4142 ? XLBorderStyleValues.None : XLBorderStyleValues.Thin;
        }

        /// <summary>
        /// Reads always give -4142; writes draw only thin top, bottom or inside-horizontal lines,
        /// where Excel keeps every style and edge.
        /// </summary>
        public object LineStyle
        {
            get { return -4142; }
            set
            {
                XLBorderStyleValues s = ToStyle(value);
                var ws = range.Sheet.Xl;
                if (index == XlBordersIndex.xlEdgeTop) ws.Range(range.R1, range.C1, range.R1, range.C2).Style.Border.TopBorder = s;
                else if (index == XlBordersIndex.xlEdgeBottom) ws.Range(range.R2, range.C1, range.R2, range.C2).Style.Border.BottomBorder = s;
                else if (index == XlBordersIndex.xlInsideHorizontal && range.R2 > range.R1)
                    ws.Range(range.R1, range.C1, range.R2 - 1, range.C2).Style.Border.BottomBorder = s;
            }
        }
    }
}
