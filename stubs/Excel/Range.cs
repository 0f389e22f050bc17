// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
using System;
using System.Globalization;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    internal enum RangeKind { Cells, Rows, Columns }

    public class Range
    {
        internal readonly Worksheet Sheet;
        internal readonly int R1, C1, R2, C2;
        readonly RangeKind kind;

        internal Range(Worksheet sheet, int r1, int c1, int r2, int c2, RangeKind kind)
        {
            Sheet = sheet; R1 = r1; C1 = c1; R2 = r2; C2 = c2; this.kind = kind;
        }

        IXLWorksheet Ws { get { return Sheet.Xl; } }
        bool AllRows { get { return R1 == 1 && R2 == XLHelper.MaxRowNumber; } }
        bool AllColumns { get { return C1 == 1 && C2 == XLHelper.MaxColumnNumber; } }
        IXLRange Xl { get { return Ws.Range(R1, C1, R2, C2); } }

        internal IXLStyle Style
        {
            get
            {
                if (AllRows && AllColumns) return Ws.Style;
                if (AllColumns) return Ws.Rows(R1, R2).Style;
                if (AllRows) return Ws.Columns(C1, C2).Style;
                return Xl.Style;
            }
        }

        public Worksheet Worksheet { get { return Sheet; } }
        public Range Rows { get { return new Range(Sheet, R1, C1, R2, C2, RangeKind.Rows); } }
        public Range Columns { get { return new Range(Sheet, R1, C1, R2, C2, RangeKind.Columns); } }
        public Font Font { get { return new Font(this); } }
        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }

        // Rows[i] is a row, Columns[i] a column, Cells[r, c] a cell, all counted from the range's corner.
        public object this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int i = Convert.ToInt32(RowIndex);
                if (ColumnIndex == null || ColumnIndex is System.Reflection.Missing)
                {
                    if (kind == RangeKind.Columns) return new Range(Sheet, R1, C1 + i - 1, R2, C1 + i - 1, RangeKind.Cells);
                    if (kind == RangeKind.Rows) return new Range(Sheet, R1 + i - 1, C1, R1 + i - 1, C2, RangeKind.Cells);
                    int w = C2 - C1 + 1;
                    return new Range(Sheet, R1 + (i - 1) / w, C1 + (i - 1) % w, R1 + (i - 1) / w, C1 + (i - 1) % w, RangeKind.Cells);
                }
                int r = R1 + i - 1, c = C1 + Convert.ToInt32(ColumnIndex) - 1;
                return new Range(Sheet, r, c, r, c, RangeKind.Cells);
            }
        }

        // One value for a cell, a 1-based object[,] for several; setting an array fills from the corner.
        public object Value2
        {
            get
            {
                if (R1 == R2 && C1 == C2) return Get(Ws.Cell(R1, C1));
                object[,] v = (object[,])Array.CreateInstance(typeof(object), new[] { R2 - R1 + 1, C2 - C1 + 1 }, new[] { 1, 1 });
                for (int r = R1; r <= R2; r++)
                    for (int c = C1; c <= C2; c++) v[r - R1 + 1, c - C1 + 1] = Get(Ws.Cell(r, c));
                return v;
            }
            set
            {
                Array a = value as Array;
                if (a != null && a.Rank == 2)
                {
                    int l0 = a.GetLowerBound(0), l1 = a.GetLowerBound(1);
                    for (int r = 0; r < a.GetLength(0) && R1 + r <= R2; r++)
                        for (int c = 0; c < a.GetLength(1) && C1 + c <= C2; c++) Set(Ws.Cell(R1 + r, C1 + c), a.GetValue(l0 + r, l1 + c));
                }
                else
                    for (int r = R1; r <= R2; r++)
                        for (int c = C1; c <= C2; c++) Set(Ws.Cell(r, c), value);
            }
        }

        static object Get(IXLCell cell)
        {
            if (cell.IsEmpty()) return null;
            switch (cell.DataType)
            {
                case XLDataType.Number: return cell.GetDouble();
                case XLDataType.Boolean: return cell.GetBoolean();
                case XLDataType.DateTime: return cell.GetDateTime().ToOADate();
                case XLDataType.TimeSpan: return cell.GetTimeSpan().TotalDays;
                default: return cell.GetString();
            }
        }

        // A string is read as Excel reads typed text: a leading ' keeps it as text, numbers and
        // percentages become numbers, and a cell formatted "@" keeps the text.
        // A merged range's value is its first cell's: its other cells take nothing, as in Excel.
        internal static void Set(IXLCell cell, object v)
        {
            if (cell.IsMerged() && cell.MergedRange().FirstCell().Address.ToString() != cell.Address.ToString()) return;
            if (v == null) { cell.Clear(XLClearOptions.Contents); return; }
            if (v is bool) { cell.SetValue((bool)v); return; }
            if (v is DateTime) { cell.SetValue((DateTime)v); return; }
            if (v is IConvertible && !(v is string) && !(v is char)) { cell.SetValue(Convert.ToDouble(v)); return; }
            string s = v.ToString();
            double d;
            if (s.StartsWith("'")) s = s.Substring(1);
            else if (cell.Style.NumberFormat.Format != "@")
            {
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d)) { cell.SetValue(d); return; }
                string t = s.Trim();
                if (t.EndsWith("%") && double.TryParse(t.TrimEnd('%'), NumberStyles.Float, CultureInfo.CurrentCulture, out d))
                {
                    cell.SetValue(d / 100);
                    if (cell.Style.NumberFormat.NumberFormatId == 0 && string.IsNullOrEmpty(cell.Style.NumberFormat.Format))
                    {
                        int dot = t.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator, StringComparison.Ordinal);
                        cell.Style.NumberFormat.Format = dot < 0 ? "0%" : "0." + new string('0', t.Length - dot - 2) + "%";
                    }
                    return;
                }
            }
            cell.SetValue(s);
            cell.DataType = XLDataType.Text;
        }

        public object NumberFormat { get { return Style.NumberFormat.Format; } set { Style.NumberFormat.Format = value.ToString(); } }
        public object WrapText { get { return Style.Alignment.WrapText; } set { Style.Alignment.WrapText = Convert.ToBoolean(value); } }

        public object HorizontalAlignment
        {
            // Always reads 1 (general) whatever was set, where Excel reports the range's
            // alignment.
            get { return 1; }
            set
            {
                int v = Convert.ToInt32(value);
                // Only center, left and right (-4152) are kept; any other value gives general,
                // where Excel also keeps justify, fill and the rest.
                Style.Alignment.Horizontal = v == (int)XlHAlign.xlHAlignCenter ? XLAlignmentHorizontalValues.Center : v == (int)XlHAlign.xlHAlignLeft ? XLAlignmentHorizontalValues.Left
                    : v == -4152 ? XLAlignmentHorizontalValues.Right : XLAlignmentHorizontalValues.General;
            }
        }

        public object VerticalAlignment
        {
            // Always reads -4107 (bottom), unlike Excel, which reports the alignment that was set.
            get { return -4107; }
            set
            {
                int v = Convert.ToInt32(value);
                // Only center and top (-4160) are kept; any other value gives bottom, where Excel
                // also keeps justify and distributed.
                Style.Alignment.Vertical = v == (int)XlVAlign.xlVAlignCenter ? XLAlignmentVerticalValues.Center : v == -4160 ? XLAlignmentVerticalValues.Top : XLAlignmentVerticalValues.Bottom;
            }
        }

        public object RowHeight
        {
            // Gives the first row's height even when the rows differ, where Excel returns null.
            get { return AllRows ? Ws.RowHeight : Ws.Row(R1).Height; }
            set
            {
                double h = Convert.ToDouble(value);
                if (AllRows) Ws.RowHeight = h;
                else Ws.Rows(R1, R2).Height = h;
            }
        }

        public object ColumnWidth
        {
            // Gives the first column's width even when the columns differ, where Excel returns
            // null.
            get { return AllColumns ? Ws.ColumnWidth : Ws.Column(C1).Width; }
            set
            {
                double w = Convert.ToDouble(value);
                if (AllColumns) Ws.ColumnWidth = w;
                else Ws.Columns(C1, C2).Width = w;
            }
        }

        public object Top
        {
            get
            {
                double t = 0;
                for (int r = 1; r < R1; r++) t += Ws.Row(r).Height;
                return t;
            }
        }

        // Any value but xlPageBreakNone (-4142) puts a manual break before the range's first row or column.
        public object PageBreak
        {
            // Always reads -4142, even after a break was added, where Excel reports the break.
            get { return -4142; }
            set
            {
                if (Convert.ToInt32(value) == -4142) return;
                if (kind == RangeKind.Cells && AllRows && C1 > 1) Ws.PageSetup.AddVerticalPageBreak(C1 - 1);
                else if (R1 > 1) Ws.PageSetup.AddHorizontalPageBreak(R1 - 1);
            }
        }

        /// <summary>
        /// Across is ignored: the whole range becomes one merged cell, where Excel merges each row
        /// on its own when Across is true.
        /// </summary>
        public object Merge(object Across = null)
        {
            Xl.Merge();
            return null;
        }

        public object AutoFit()
        {
            IXLRange used = Ws.RangeUsed();
            if (used == null) return null;
            int r1 = Math.Max(R1, used.RangeAddress.FirstAddress.RowNumber), r2 = Math.Min(R2, used.RangeAddress.LastAddress.RowNumber);
            int c1 = Math.Max(C1, used.RangeAddress.FirstAddress.ColumnNumber), c2 = Math.Min(C2, used.RangeAddress.LastAddress.ColumnNumber);
            if (r1 > r2 || c1 > c2) return null;
            if (kind == RangeKind.Rows) Ws.Rows(r1, r2).AdjustToContents(c1, c2);
            else Ws.Columns(c1, c2).AdjustToContents(r1, r2);
            return null;
        }

        public void AddComment(object Text)
        {
            Ws.Cell(R1, C1).Comment.AddText(Text == null ? "" : Text.ToString());
        }

        // Without a destination the range waits on the clipboard for Insert, as Excel's copy mode does.
        public object Copy(object Destination)
        {
            Range dest = Destination as Range;
            if (dest == null) Sheet.Application.Copied = this;
            else CopyTo(dest.R1, dest.C1);
            return null;
        }

        void CopyTo(int row, int col)
        {
            IXLRange used = Ws.RangeUsed(XLCellsUsedOptions.All);
            int r2 = AllRows && used != null ? Math.Min(R2, used.RangeAddress.LastAddress.RowNumber) : R2;
            int c2 = AllColumns && used != null ? Math.Min(C2, used.RangeAddress.LastAddress.ColumnNumber) : C2;
            if (r2 >= R1 && c2 >= C1) Ws.Range(R1, C1, r2, c2).CopyTo(Ws.Cell(row, col));
            if (AllRows) for (int c = C1; c <= C2 && c <= c2; c++) Ws.Column(col + c - C1).Width = Ws.Column(c).Width;
            if (AllColumns) for (int r = R1; r <= R2 && r <= r2; r++) Ws.Row(row + r - R1).Height = Ws.Row(r).Height;
        }

        // Whole rows shift down, whole columns right; with a copied range waiting, its cells are
        // inserted (as many rows or columns as it has), else blank ones (as many as this range has).
        public object Insert(object Shift, object CopyOrigin)
        {
            // Shift and CopyOrigin are ignored, so a partial range always pushes its cells down,
            // where Excel takes the direction from Shift.
            Range src = Sheet.Application.Copied;
            Sheet.Application.Copied = null;
            if (src != null && src.Sheet.Xl != Ws) src = null;
            if (AllRows)
            {
                int n = src != null ? src.C2 - src.C1 + 1 : C2 - C1 + 1;
                Ws.Column(C1).InsertColumnsBefore(n);
                if (src != null)
                {
                    int sc = src.C1 >= C1 ? src.C1 + n : src.C1;
                    new Range(Sheet, 1, sc, XLHelper.MaxRowNumber, sc + n - 1, RangeKind.Cells).CopyTo(1, C1);
                }
            }
            else
            {
                int n = src != null ? src.R2 - src.R1 + 1 : R2 - R1 + 1;
                if (AllColumns) Ws.Row(R1).InsertRowsAbove(n);
                else Xl.InsertRowsAbove(n);
                if (src != null)
                {
                    int sr = src.R1 >= R1 ? src.R1 + n : src.R1;
                    new Range(Sheet, sr, src.C1, sr + n - 1, src.C2, RangeKind.Cells).CopyTo(R1, src.C1);
                }
            }
            return true;
        }
    }
}
