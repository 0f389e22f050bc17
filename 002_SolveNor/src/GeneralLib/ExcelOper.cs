/*
 * Drives an Excel application through COM interop. Instance methods create or open a workbook in
 * one shared Application and then read, save or close it; static helpers format worksheets and
 * ranges addressed by 1-based row and column. app is created on first use by NewExcel or OpenExcel
 * and then reused. book is the last workbook created or opened, so GetSheetByNum, GetSheetByName,
 * ImportToSheetBySheetNum and SaveExcel need one of those called first. CloseExcel quits the
 * application and clears both fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.Office.Interop.Excel;

namespace GeneralLib
{
    // Excel 操作：一个 Excel 实例和它的一个工作簿；静态方法处理工作表和区域（行列从 1 开始）
    public class ExcelOper
    {
        public Microsoft.Office.Interop.Excel.Application app;
        private Workbook book;

        public void NewExcel()
        {
            // A running instance is reused, so calling NewExcel twice adds a second workbook and
            // book then points at the newer one.
            if (app == null) app = new Microsoft.Office.Interop.Excel.Application();
            book = app.Workbooks.Add(Type.Missing);
        }

        public bool OpenExcel(string path)
        {
            try
            {
                if (app == null) app = new Microsoft.Office.Interop.Excel.Application();
                // Only the path and ReadOnly = false are given; every other Open argument uses
                // Excel's default. On failure the path is logged, false is returned and book keeps
                // its previous value.
                book = app.Workbooks.Open(path, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                return true;
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, path);
                return false;
            }
        }

        // 第 n 个工作表，不够时在末尾添加
        public Worksheet GetSheetByNum(int n)
        {
            // Sheets are appended after the current last one until the count reaches n, so
            // GetSheetByNum(3) on a one-sheet workbook adds two sheets.
            while (book.Worksheets.Count < n)
                book.Worksheets.Add(Type.Missing, book.Worksheets[book.Worksheets.Count], Type.Missing, Type.Missing);
            return (Worksheet)book.Worksheets[n];
        }

        public Worksheet GetSheetByName(string name)
        {
            // Sheet names are compared ignoring case; null means no match.
            foreach (Worksheet sheet in book.Worksheets)
                if (string.Equals(sheet.Name, name, StringComparison.OrdinalIgnoreCase)) return sheet;
            return null;
        }

        // 显示 Excel；替身中显示即保存，文件路径写入日志
        public void ShowExcel(bool flag)
        {
            // Makes the application window visible and writes each open workbook's full name to
            // the debug log.
            app.Visible = true;
            foreach (Workbook wb in app.Workbooks) SystemLog.WriteDebug("Excel workbook shown: " + wb.FullName);
        }

        // 保存到 fileName；closeExcel 为 true 时随后关闭 Excel
        public void SaveExcel(string fileName, bool closeExcel)
        {
            book.SaveAs(fileName);
            if (closeExcel) CloseExcel();
        }

        public void CloseExcel()
        {
            if (app == null) return;
            // Alerts are turned off first so Quit does not stop at a save prompt. Clearing both
            // fields lets the next NewExcel or OpenExcel start a fresh instance.
            app.DisplayAlerts = false;
            app.Quit();
            app = null;
            book = null;
        }

        // 第 n 个工作表已用区域的文本，行列从 0 开始
        public string[,] ImportToSheetBySheetNum(int n)
        {
            Range used = GetSheetByNum(n).UsedRange;
            object v = used.Value2;
            // A one-cell used range returns a single value instead of an array, so that case
            // becomes a 1×1 result. Excel arrays are 1-based, so their lower bounds are subtracted
            // to give a 0-based copy, with null cells as "".
            object[,] a = v as object[,];
            if (a == null) return new string[,] { { v == null ? "" : v.ToString() } };
            int l0 = a.GetLowerBound(0), l1 = a.GetLowerBound(1);
            string[,] result = new string[a.GetLength(0), a.GetLength(1)];
            for (int i = 0; i < a.GetLength(0); i++)
                for (int j = 0; j < a.GetLength(1); j++)
                    result[i, j] = a[l0 + i, l1 + j] == null ? "" : a[l0 + i, l1 + j].ToString();
            return result;
        }

        // 写入二维数组，返回写入的最后一行
        public static int ExportArrayToSheet(Worksheet sheet, object[,] data, int startRow, int startCol)
        {
            int rows = data.GetLength(0), cols = data.GetLength(1);
            // One Value2 assignment writes the whole block in a single interop call. An empty
            // array writes nothing and returns startRow - 1.
            if (rows > 0 && cols > 0) GetRange(sheet, startRow, startCol, startRow + rows - 1, startCol + cols - 1).Value2 = data;
            return startRow + rows - 1;
        }

        public static int ExportArrayToSheet(Worksheet sheet, List<List<object>> data, int startRow, int startCol)
        {
            // Rows may differ in length, and null entries are skipped, leaving those cells
            // untouched. Each cell is its own interop call, and the return is startRow +
            // data.Count - 1, so 3 rows from row 2 give 4.
            for (int i = 0; i < data.Count; i++)
                for (int j = 0; j < data[i].Count; j++)
                    if (data[i][j] != null) GetRange(sheet, startRow + i, startCol + j, startRow + i, startCol + j).Value2 = data[i][j];
            return startRow + data.Count - 1;
        }

        public static Range GetRange(Worksheet sheet, int row1, int col1, int row2, int col2)
        {
            return sheet.get_Range(sheet.Cells[row1, col1], sheet.Cells[row2, col2]);
        }

        public static void MergeCells(Range range, XlHAlign hAlign = XlHAlign.xlHAlignCenter, XlVAlign vAlign = XlVAlign.xlVAlignCenter)
        {
            range.Merge(Type.Missing);
            range.HorizontalAlignment = hAlign;
            range.VerticalAlignment = vAlign;
        }

        public static void SetBorderLine(Range range)
        {
            range.Borders.LineStyle = XlLineStyle.xlContinuous;
        }

        public static void SetBorderLine(Range range, XlBordersIndex index)
        {
            range.Borders[index].LineStyle = XlLineStyle.xlContinuous;
        }

        // argb 为 Color.ToArgb()，转成 Excel 的 BGR 颜色
        public static void SetRangeColor(Range range, int argb)
        {
            // Excel colors are BGR, and ToOle swaps the channels of the ARGB value, so opaque red
            // 0xFFFF0000 becomes 0x0000FF.
            range.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(argb));
        }

        public static void SetRangeFontColor(Range range, int argb)
        {
            range.Font.Color = ColorTranslator.ToOle(Color.FromArgb(argb));
        }

        public static void SetRangeTextColor(Range range, Color color)
        {
            range.Font.Color = ColorTranslator.ToOle(color);
        }

        public static void SetRangeTextFont(Range range, string fontName, bool bold)
        {
            if (!string.IsNullOrEmpty(fontName)) range.Font.Name = fontName;
            range.Font.Bold = bold;
        }

        public static void SetRangeFormat(Range range, string format)
        {
            range.NumberFormat = format;
        }

        // 按 Excel 规则清理表名（去掉 []:*?/\，最长 31 字符）；仍不可用时用 defName
        public static void SetSheetName(Worksheet sheet, string name, string defName = "")
        {
            string s = name ?? "";
            // CR and LF are removed too. Apostrophes are trimmed only at the ends, because Excel
            // refuses names that start or end with one.
            foreach (char c in "[]:*?/\\\r\n") s = s.Replace(c.ToString(), "");
            s = s.Trim().Trim('\'');
            if (s.Length > 31) s = s.Substring(0, 31);
            try
            {
                // An empty result goes to the same catch as any name Excel refuses, such as a
                // duplicate, and that catch retries with defName. The retry passes no default, so
                // there is at most one retry, and if it fails the sheet keeps its old name.
                if (s.Length == 0) throw new ArgumentException("empty sheet name");
                sheet.Name = s;
            }
            catch (Exception)
            {
                if (!string.IsNullOrEmpty(defName) && defName != name) SetSheetName(sheet, defName);
            }
        }

        public static void SetAutoFit(Worksheet sheet, bool columns, bool rows)
        {
            if (columns) sheet.UsedRange.Columns.AutoFit();
            if (rows) sheet.UsedRange.Rows.AutoFit();
        }

        // 整个工作表使用界面字体
        public static void SetFontName(Worksheet sheet)
        {
            sheet.Cells.Font.Name = SystemFonts.DefaultFont.Name;
        }

        // 冻结 row 行以上、col 列以左
        public static void FreezeSheet(Worksheet sheet, int row, int col)
        {
            // FreezePanes acts on the active window, so the sheet is activated first. Freezing is
            // switched off before the split is set so any older split is replaced. FreezeSheet(s,
            // 2, 1) freezes the first row and no columns.
            sheet.Activate();
            sheet.Application.ActiveWindow.FreezePanes = false;
            sheet.Application.ActiveWindow.SplitRow = row - 1;
            sheet.Application.ActiveWindow.SplitColumn = col - 1;
            sheet.Application.ActiveWindow.FreezePanes = true;
        }

        // 合并单元格时不弹出提示
        public static void CloseMergeDisplayAlerts(Worksheet sheet)
        {
            // DisplayAlerts belongs to the whole application, so this silences prompts for every
            // sheet until it is set back.
            sheet.Application.DisplayAlerts = false;
        }
    }
}
