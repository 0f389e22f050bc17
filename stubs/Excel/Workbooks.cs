// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks : IEnumerable
    {
        readonly Application app;
        internal readonly List<Workbook> List = new List<Workbook>();
        int added;

        internal Workbooks(Application app) { this.app = app; }

        public int Count { get { return List.Count; } }
        public Workbook this[object Index] { get { return List[System.Convert.ToInt32(Index) - 1]; } }
        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }

        public Workbook Add(object Template)
        {
            XLWorkbook xl = new XLWorkbook();
            // Template is ignored, so the new workbook always gets a single sheet, unlike Excel,
            // which builds it from the given template file or sheet type.
            xl.AddWorksheet("Sheet1");
            return Keep(new Workbook(app, xl, "", "Book" + (++added), false));
        }

        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            string path = System.IO.Path.GetFullPath(Filename);
            return Keep(new Workbook(app, new XLWorkbook(path), path, System.IO.Path.GetFileName(path), ReadOnly is bool && (bool)ReadOnly));
        }

        Workbook Keep(Workbook wb)
        {
            List.Add(wb);
            app.ActiveWorkbook = wb;
            return wb;
        }
    }
}
