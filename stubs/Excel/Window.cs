// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
namespace Microsoft.Office.Interop.Excel
{
    public class Window
    {
        readonly Application app;

        bool frozen;

        internal Window(Application app) { this.app = app; }

        public int SplitRow { get; set; }
        public int SplitColumn { get; set; }

        // Freezes the rows above SplitRow+1 and the columns left of SplitColumn+1 on the active sheet.
        public bool FreezePanes
        {
            get { return frozen; }
            set
            {
                frozen = value;
                Workbook wb = app.ActiveWorkbook;
                if (wb == null) return;
                var ws = wb.Xl.Worksheet(wb.ActiveIndex);
                if (value) ws.SheetView.Freeze(SplitRow, SplitColumn);
                else ws.SheetView.Freeze(0, 0);
            }
        }
    }
}
