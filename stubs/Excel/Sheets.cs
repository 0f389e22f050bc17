// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System.Collections;
using System.Linq;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Sheets : IEnumerable
    {
        readonly Workbook wb;

        internal Sheets(Workbook wb) { this.wb = wb; }

        public int Count { get { return wb.Xl.Worksheets.Count; } }

        public object this[object Index]
        {
            get
            {
                IXLWorksheet ws = Index is string ? wb.Xl.Worksheet((string)Index) : wb.Xl.Worksheet(System.Convert.ToInt32(Index));
                return new Worksheet(wb, ws);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return wb.Xl.Worksheets.Select(ws => new Worksheet(wb, ws)).ToList().GetEnumerator();
        }

        // A new sheet goes before Before, after After, or else before the active sheet, as in Excel.
        public object Add(object Before = null, object After = null, object Count = null, object Type = null)
        {
            // Count and Type are ignored, so one worksheet is always added, unlike Excel, which
            // adds Count sheets.
            int pos = After is Worksheet ? ((Worksheet)After).Xl.Position + 1 : Before is Worksheet ? ((Worksheet)Before).Xl.Position : wb.ActiveIndex;
            int n = wb.Xl.Worksheets.Count + 1;
            while (wb.Xl.Worksheets.Any(s => s.Name.Equals("Sheet" + n, System.StringComparison.OrdinalIgnoreCase))) n++;
            Worksheet sheet = new Worksheet(wb, wb.Xl.Worksheets.Add("Sheet" + n, pos));
            sheet.Activate();
            return sheet;
        }
    }
}
