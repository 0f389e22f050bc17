/*
 * Holds the cells of a key-press grid, lays them out as equal squares, and paints the visible ones
 * onto a bitmap for a PictureBox inside a scrolling panel. InitUnitsLayoutAtuo sets the layout
 * fields cellSize, cols, offX and offY, and DrawVisibleUnits reads them. Drawing therefore uses
 * whatever layout was last computed, even if units or sizes changed since. Add, Sort and
 * SortByValue keep units with an ID ahead of units without one, and a null ID is treated as ""
 * throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

namespace GeneralLib
{
    /// <summary>
    /// 按键分布图：单元列表、网格布局，并把单元画到与 PictureBox 同大的位图上
    /// 有 ID 的单元始终排在无 ID 的单元之前（无 ID 的是占位单元，调用方按 CountHaveID 定位）
    /// </summary>
    public class Units
    {
        private readonly List<Unit> lst = new List<Unit>();
        private Bitmap bmpOld;
        // 布局结果：单元边长、列数、左上角偏移
        private int cellSize = 50, cols = 1, offX, offY;

        public Units(int width, int height)
        {
            // Sizes are clamped to at least 1 because Bitmap rejects zero dimensions.
            Bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
        }

        public Bitmap Bitmap { get; private set; }
        public Color BackColor { get; set; } = Color.White;
        /// <summary>
        /// 在单元上显示按键值（经 DicShowDataShow 转成显示文字）
        /// </summary>
        public bool IsShowData { get; set; }
        /// <summary>
        /// 名称居中大字显示，ID 和按键值缩到角上
        /// </summary>
        public bool IsCenterName { get; set; }
        public bool DrawID { get; set; } = true;
        /// <summary>
        /// 最大列数，0 表示不限
        /// </summary>
        public int MaxColCount { get; set; }
        /// <summary>
        /// 按键值 → 显示文字，如 "A" → "Yes"
        /// </summary>
        public Dictionary<string, string> DicShowDataShow { get; } = new Dictionary<string, string>();

        public int Count
        {
            get { return lst.Count; }
        }

        public Unit this[int index]
        {
            get { return lst[index]; }
        }

        /// <summary>
        /// 第一个 ID 为 id 的单元，没有时 null；this[""] 是第一个无 ID 的单元
        /// </summary>
        public Unit this[string id]
        {
            // A linear search. IDs are compared exactly and ordinally, so "01" does not find "1".
            get { return lst.FirstOrDefault(o => Key(o) == (id ?? "")); }
        }

        public int CountNoID
        {
            get { return lst.Count(o => Key(o).Length == 0); }
        }

        public int CountHaveID
        {
            get { return lst.Count - CountNoID; }
        }

        public bool Contains(string id)
        {
            return this[id] != null;
        }

        public void Clear()
        {
            lst.Clear();
        }

        public void RemoveAt(int index)
        {
            lst.RemoveAt(index);
        }

        /// <summary>
        /// 有 ID 的单元插在无 ID 的单元之前，无 ID 的加在最后
        /// </summary>
        public void Add(Unit u)
        {
            // A unit without an ID gets -1 and goes to the end. A unit with an ID goes before the
            // first unit without one, or at the end if there is none.
            int idx = Key(u).Length == 0 ? -1 : lst.FindIndex(o => Key(o).Length == 0);
            lst.Insert(idx < 0 ? lst.Count : idx, u);
        }

        /// <summary>
        /// 按 ID 排序（数字 ID 按数值），无 ID 的在最后
        /// </summary>
        public void Sort()
        {
            Reorder(lst.OrderBy(o => Key(o).Length == 0));
        }

        /// <summary>
        /// 按按键值分组（无值的在后），组内按 ID；无 ID 的在最后
        /// </summary>
        public void SortByValue()
        {
            // Among units with an ID, those with a value come first and are grouped in ordinal
            // order of their values, so values "B", "A", "" order as A, B, then empty.
            Reorder(lst.OrderBy(o => Key(o).Length == 0).ThenBy(o => (o.Data ?? "").Length == 0).ThenBy(o => o.Data ?? "", StringComparer.Ordinal));
        }

        private void Reorder(IOrderedEnumerable<Unit> order)
        {
            long n;
            // After the caller's ordering, numeric IDs come before other IDs and sort by value, so
            // "2" precedes "10"; remaining ties use ordinal text. Each lambda reads n right after
            // its own TryParse sets it.
            List<Unit> sorted = order.ThenBy(o => long.TryParse(Key(o), out n) ? 0 : 1)
                .ThenBy(o => long.TryParse(Key(o), out n) ? n : 0)
                .ThenBy(o => Key(o), StringComparer.Ordinal).ToList();
            // ToList has already copied the result; the query reads lst lazily, so clearing first
            // would lose the units.
            lst.Clear();
            lst.AddRange(sorted);
        }

        /// <summary>
        /// 自动网格布局。unitCount 是可见区域（width × visibleHeight）应容纳的单元数，单元较少时按实际数放大；
        /// 放不下时加高 pic，由外面的滚动面板滚动。mode 0：方格（目前唯一的方式）
        /// </summary>
        public void InitUnitsLayoutAtuo(int unitCount, int width, int visibleHeight, PictureBox pic, int mode)
        {
            width = Math.Max(1, width);
            visibleHeight = Math.Max(1, visibleHeight);
            // k is how many units the visible area must hold. It is capped at the real unit count
            // so a few units get bigger cells, and kept at least 1 to avoid dividing by zero.
            int k = Math.Max(1, Math.Min(Math.Max(1, unitCount), lst.Count));
            // Start from the side of a square with area width×height/k, then shrink until whole
            // cells fit. For 300×200 and k = 7, sqrt(60000/7) gives 92, which fits only 3×2 = 6,
            // so it shrinks to 75 (4×2 = 8).
            cellSize = Math.Max(1, (int)Math.Sqrt((double)width * visibleHeight / k));
            while (cellSize > 1 && (width / cellSize) * (visibleHeight / cellSize) < k) cellSize--;
            int rows = Rows(width);
            // 需要滚动时竖直滚动条占去一部分宽度
            if (rows * cellSize > visibleHeight)
            {
                // Only the column count is recomputed; cellSize stays the same, and any rows that
                // no longer fit are reached by scrolling.
                width = Math.Max(1, width - SystemInformation.VerticalScrollBarWidth);
                rows = Rows(width);
            }
            // The grid is centred horizontally. It is centred vertically only when it fits;
            // otherwise it starts at the top and pic grows to the full grid height.
            offX = (width - cols * cellSize) / 2;
            offY = Math.Max(0, (visibleHeight - rows * cellSize) / 2);
            pic.Height = Math.Max(visibleHeight, rows * cellSize);
        }

        private int Rows(int width)
        {
            // cols is stored as a side effect for the drawing code. Rows use ceiling division, so
            // 10 units in 4 columns give 3 rows.
            cols = Math.Max(1, width / cellSize);
            if (MaxColCount > 0) cols = Math.Min(cols, MaxColCount);
            return (lst.Count + cols - 1) / cols;
        }

        /// <summary>
        /// 新建与 pic 同大的位图，只画滚动面板可见范围内的单元
        /// </summary>
        public void DrawVisibleUnits(PictureBox pic, Panel scrollPanel)
        {
            // 上上次的位图已不再显示，可以释放；上一次的可能还是 pic 的背景
            if (bmpOld != null) bmpOld.Dispose();
            bmpOld = Bitmap;
            // The bitmap matches pic's client area, which the layout sized to the full grid, not
            // just the visible band.
            Bitmap = new Bitmap(Math.Max(1, pic.ClientSize.Width), Math.Max(1, pic.ClientSize.Height));
            // AutoScrollPosition.Y is negative when scrolled down, so its negation is the top of
            // the visible band in bitmap coordinates.
            Rectangle view = new Rectangle(0, -scrollPanel.AutoScrollPosition.Y, Bitmap.Width, scrollPanel.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(Bitmap))
            {
                g.Clear(BackColor);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                for (int i = 0; i < lst.Count; i++)
                {
                    // Cells are placed row by row: index 5 with 4 columns lands at column 1, row
                    // 1.
                    Rectangle r = new Rectangle(offX + i % cols * cellSize, offY + i / cols * cellSize, cellSize, cellSize);
                    if (r.IntersectsWith(view)) DrawUnit(g, lst[i], r);
                }
            }
        }

        private void DrawUnit(Graphics g, Unit u, Rectangle r)
        {
            // A margin of 1/20 of the cell, at least 1 pixel, separates neighbouring cells.
            int m = Math.Max(1, r.Width / 20);
            r.Inflate(-m, -m);
            if (u.Brush != null) g.FillRectangle(u.Brush, r);
            g.DrawRectangle(Pens.Gray, r);
            SolidBrush sb = u.Brush as SolidBrush;
            // Dark solid fills get white text; other brushes, or no brush, get black.
            Brush fore = sb != null && sb.Color.GetBrightness() < 0.5f ? Brushes.White : Brushes.Black;
            string id = DrawID ? Key(u) : "";
            string data = IsShowData ? ShowData(u.Data) : "";
            string name = u.Name ?? "";
            // In centred mode the ID sits in the top quarter, the value in the bottom quarter and
            // the name in the middle half. Otherwise the non-empty parts are stacked one per line
            // in the centre.
            if (IsCenterName && name.Length > 0)
            {
                Rectangle corner = new Rectangle(r.X, r.Y, r.Width, r.Height / 4);
                DrawText(g, id, corner, fore, StringAlignment.Near, StringAlignment.Near);
                DrawText(g, data, new Rectangle(r.X, r.Bottom - corner.Height, r.Width, corner.Height), fore, StringAlignment.Far, StringAlignment.Far);
                DrawText(g, name, new Rectangle(r.X, r.Y + corner.Height, r.Width, r.Height - 2 * corner.Height), fore, StringAlignment.Center, StringAlignment.Center);
            }
            else
                DrawText(g, string.Join("\n", new[] { id, name, data }.Where(o => o.Length > 0)), r, fore, StringAlignment.Center, StringAlignment.Center);
        }

        /// <summary>
        /// 字号按行数取区域高度，再缩到宽度放得下
        /// </summary>
        private static void DrawText(Graphics g, string text, Rectangle r, Brush fore, StringAlignment h, StringAlignment v)
        {
            if (string.IsNullOrEmpty(text) || r.Width < 4 || r.Height < 4) return;
            // The font height is the area height divided by lines × 1.4, at least 4 px. It then
            // shrinks in 15% steps while the widest line is too wide, stopping once it reaches 6
            // px or below, after which ellipsis trimming cuts the text.
            int lines = text.Split('\n').Length;
            float size = Math.Max(4f, r.Height / (lines * 1.4f));
            using (StringFormat sf = new StringFormat { Alignment = h, LineAlignment = v, Trimming = StringTrimming.EllipsisCharacter })
            {
                Font f = new Font("微软雅黑", size, GraphicsUnit.Pixel);
                while (size > 6 && g.MeasureString(text, f).Width > r.Width)
                {
                    f.Dispose();
                    size *= 0.85f;
                    f = new Font("微软雅黑", size, GraphicsUnit.Pixel);
                }
                g.DrawString(text, f, fore, r, sf);
                f.Dispose();
            }
        }

        private string ShowData(string data)
        {
            data = data ?? "";
            string s;
            // Values without a mapping are shown unchanged.
            return DicShowDataShow.TryGetValue(data, out s) ? s : data;
        }

        private static string Key(Unit u)
        {
            return u.ID ?? "";
        }
    }
}
