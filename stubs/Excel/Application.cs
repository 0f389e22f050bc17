// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        internal Workbook ActiveWorkbook;
        internal Range Copied;
        bool visible;

        public Application()
        {
            Workbooks = new Workbooks(this);
            ActiveWindow = new Window(this);
        }

        public Workbooks Workbooks { get; private set; }
        public Window ActiveWindow { get; private set; }
        public bool DisplayAlerts { get; set; } = true;

        // Showing a workbook is standing in for by saving it: a workbook with a file is saved
        // there (a read-only one stays as it is), a new one goes to the temp folder.
        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (!value) return;
                foreach (Workbook wb in Workbooks)
                {
                    if (wb.FullName == "")
                    {
                        string dir = Path.Combine(Path.GetTempPath(), "ExcelShown");
                        Directory.CreateDirectory(dir);
                        wb.SaveAs(Path.Combine(dir, wb.Name + " " + System.DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".xlsx"));
                    }
                    else if (!wb.ReadOnly) wb.Save();
                }
            }
        }

        public double InchesToPoints(double Inches) { return Inches * 72; }

        public void Quit()
        {
            while (Workbooks.Count > 0) Workbooks[1].Close(false);
        }
    }
}
