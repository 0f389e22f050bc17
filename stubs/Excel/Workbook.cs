// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        internal readonly XLWorkbook Xl;
        internal int ActiveIndex = 1;

        internal Workbook(Application app, XLWorkbook xl, string fullName, string name, bool readOnly)
        {
            Application = app;
            Xl = xl;
            FullName = fullName;
            Name = name;
            ReadOnly = readOnly;
            Worksheets = new Sheets(this);
        }

        public Application Application { get; private set; }
        public Sheets Worksheets { get; private set; }
        public string FullName { get; private set; }
        public string Name { get; private set; }
        public bool ReadOnly { get; private set; }

        public void Save()
        {
            if (FullName == "" || ReadOnly) throw new IOException("The workbook " + Name + " has no file it may be saved to.");
            Xl.SaveAs(FullName);
        }

        public void SaveAs(string Filename)
        {
            string path = Path.GetFullPath(Filename);
            Xl.SaveAs(path);
            FullName = path;
            Name = Path.GetFileName(path);
            ReadOnly = false;
        }

        public void Close(object SaveChanges, object Filename = null, object RouteWorkbook = null)
        {
            // A SaveChanges that is false or not a bool closes the workbook without saving. Excel
            // instead asks the user when the argument is omitted and there are unsaved changes.
            if (SaveChanges is bool && (bool)SaveChanges)
            {
                if (Filename is string) SaveAs((string)Filename);
                else Save();
            }
            Application.Workbooks.List.Remove(this);
            if (Application.ActiveWorkbook == this) Application.ActiveWorkbook = Application.Workbooks.Count > 0 ? Application.Workbooks[Application.Workbooks.Count] : null;
            Xl.Dispose();
        }
    }
}
