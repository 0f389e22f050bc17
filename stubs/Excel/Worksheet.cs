// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System.IO;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public interface _Worksheet
    {
        Range this[object Cell1, object Cell2] { get; }
    }

    public class Worksheet : _Worksheet
    {
        internal readonly Workbook Book;
        internal readonly IXLWorksheet Xl;

        internal Worksheet(Workbook book, IXLWorksheet xl)
        {
            Book = book;
            Xl = xl;
        }

        public Application Application { get { return Book.Application; } }
        public object Parent { get { return Book; } }
        public string Name { get { return Xl.Name; } set { Xl.Name = value; } }
        public PageSetup PageSetup { get { return new PageSetup(Xl.PageSetup); } }
        public Shapes Shapes { get { return new Shapes(Xl); } }
        public Range Cells { get { return new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, RangeKind.Cells); } }
        public Range Rows { get { return new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, RangeKind.Rows); } }
        public Range Columns { get { return new Range(this, 1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber, RangeKind.Columns); } }

        public Range UsedRange
        {
            get
            {
                IXLRange r = Xl.RangeUsed();
                if (r == null) return new Range(this, 1, 1, 1, 1, RangeKind.Cells);
                return new Range(this, r.RangeAddress.FirstAddress.RowNumber, r.RangeAddress.FirstAddress.ColumnNumber,
                    r.RangeAddress.LastAddress.RowNumber, r.RangeAddress.LastAddress.ColumnNumber, RangeKind.Cells);
            }
        }

        // Cell1 is an address ("A1", "$E:$F", "$4:$5") or a Range; Cell2, when given, is the other corner.
        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = Cell1 as Range ?? Parse(Cell1.ToString());
            Range b = Cell2 as Range ?? (Cell2 is string ? Parse((string)Cell2) : a);
            return new Range(this, System.Math.Min(a.R1, b.R1), System.Math.Min(a.C1, b.C1), System.Math.Max(a.R2, b.R2), System.Math.Max(a.C2, b.C2), RangeKind.Cells);
        }

        public Range this[object Cell1, object Cell2] { get { return get_Range(Cell1, Cell2); } }

        Range Parse(string address)
        {
            IXLRangeAddress a = Xl.Range(address.Replace("$", "")).RangeAddress;
            return new Range(this, a.FirstAddress.RowNumber, a.FirstAddress.ColumnNumber, a.LastAddress.RowNumber, a.LastAddress.ColumnNumber, RangeKind.Cells);
        }

        public void Activate()
        {
            Book.ActiveIndex = Xl.Position;
            Book.Application.ActiveWorkbook = Book;
            Xl.SetTabActive();
        }

        /// <summary>
        /// Replace is ignored and the sheet is only activated, unlike Excel, where false adds this
        /// sheet to the sheets already selected.
        /// </summary>
        public void Select(object Replace) { Activate(); }

        // Saves the whole workbook, as Excel does; ClosedXML cannot store a write-reservation password.
        public void SaveAs(string Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, object AddToMru, object TextCodepage, object TextVisualLayout, object Local)
        {
            // Only Filename is used: FileFormat and the other arguments are ignored, unlike Excel,
            // which writes the file in the format FileFormat names.
            Book.SaveAs(Filename);
        }
    }
}
