/*
 * Drives MySeat inside a shown form. Fill clears the seat, sets its rows and columns, adds the
 * cells to LstCell and calls UpdateShow. Each test then checks the page count and page number, the
 * colors on the current page, that hidden cells are skipped, or that the font fits every cell.
 * Click presses a page button found among the title panel's children.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeneralLib;
using Xunit;

namespace GeneralLib.Tests
{
    /// <summary>
    /// MySeat driven as FrmVoteDetail drives it: cells in LstCell, InitRowCol, UpdateShow, PageNo and the page buttons.
    /// </summary>
    public class MySeatTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets a fresh form and seat, and
        /// Dispose disposes the form.
        /// </summary>
        private readonly Form form = new Form { ClientSize = new Size(891, 633) };
        private readonly MySeat seat = new MySeat();

        public MySeatTests()
        {
            seat.InitFontSize(25);
            seat.Parent = form;
            seat.Size = form.ClientSize;
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private void Fill(int rows, int cols, int count, Func<int, CellInfo> cell)
        {
            seat.Clear();
            seat.InitRowCol(rows, cols);
            for (int i = 0; i < count; i++) seat.LstCell.Add(cell(i));
            seat.UpdateShow();
        }

        /// <summary>
        /// Looks only among pnlTitle's direct children; Single throws unless exactly one button has
        /// this text.
        /// </summary>
        private void Click(string text)
        {
            seat.Controls.Find("pnlTitle", false)[0].Controls.OfType<Button>().Single(o => o.Text == text).PerformClick();
        }

        [Fact]
        public void PagingWrapsAtBothEnds()
        {
            // 45 cells at 5 x 4 = 20 a page split into 20, 20 and 5, so there are three pages.
            Fill(5, 4, 45, i => new CellInfo { Value = i });
            Assert.Equal(3, seat.PageMax);
            bool? next = null;
            // next stays null until a page button is pressed; the asserts expect false for < and
            // true for >.
            seat.OnPageClick = b => next = b;
            Click("<");
            Assert.Equal(3, seat.PageNo);
            Assert.False(next);
            // Setting PageNo past PageMax wraps as well: 3 + 1 gives page 1.
            seat.PageNo += 1;
            Assert.Equal(1, seat.PageNo);
            Click(">");
            Assert.Equal(2, seat.PageNo);
            Assert.True(next);
        }

        [Fact]
        public void PageHoldsRowsTimesColumnsCells()
        {
            // 20 red then 5 green on a 5 x 4 grid: page 1 is all red, page 2 the greens and empty slots.
            Fill(5, 4, 25, i => new CellInfo { Value = i, Color = i < 20 ? Color.Red : Color.Green });
            Assert.Equal(2, seat.PageMax);
            // LstUpdateColor holds each color shown on the page once; page 2 has 5 greens and 15
            // empty slots, which count as black.
            Assert.Equal(new[] { Color.Red }, seat.LstUpdateColor);
            seat.PageNo = 2;
            Assert.Equal(new[] { Color.Green, Color.Black }, seat.LstUpdateColor);
        }

        [Fact]
        public void HiddenCellsAreSkipped()
        {
            // Cell 3 is hidden, so the 20 visible cells fit one page and its red never shows.
            Fill(5, 4, 21, i => new CellInfo { Value = i, Color = i == 3 ? Color.Red : Color.Green, Visible = i != 3 });
            Assert.Equal(1, seat.PageMax);
            Assert.Equal(new[] { Color.Green }, seat.LstUpdateColor);
        }

        [Fact]
        public void FontFitsInsideCell()
        {
            // FrmVoteDetail's densest page: 130 seats, InitRowCol(10, 13); name and code on two lines.
            string text = "张三丰\r\n100012";
            Fill(10, 13, 130, i => new CellInfo { Value = text });
            DataGridView grid = seat.Controls.OfType<DataGridView>().Single();
            foreach (DataGridViewRow row in grid.Rows)
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // The size the text needs in the cell's own font must fit within the column
                    // width and the row height.
                    Size need = TextRenderer.MeasureText(text, cell.Style.Font);
                    Assert.True(need.Width <= cell.OwningColumn.Width && need.Height <= row.Height,
                        need + " in " + cell.OwningColumn.Width + "x" + row.Height + " at " + cell.Style.Font.Size);
                }
        }
    }
}
