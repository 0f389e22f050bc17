/*
 * Shows the visible entries of LstCell as colored, paged text in a grid, with a row of title
 * labels and page buttons above it. A caller fills LstCell, sets the grid size with InitRowCol,
 * then calls UpdateShow or sets PageNo to draw; resizing the grid redoes both steps. Each page
 * holds RowCount × ColumnCount cells, filled row by row, and the page number wraps at both ends.
 * After each draw, AutoSetFont sizes every non-empty cell's font by measuring its text on the
 * hidden lblFont label.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace GeneralLib
{
    /// <summary>
    /// 座位号显示控件
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner,\u00A0System.Design", typeof(IDesigner))]
    public partial class MySeat : UserControl
    {
        /// <summary>
        /// 顶部Label
        /// </summary>
        List<Label> LstLabel = new List<Label>();
        /// <summary>
        /// 座位编号列表，包含座位行列编号，也可以包含显示颜色值
        /// </summary>
        public List<CellInfo> LstCell = new List<CellInfo>();
        /// <summary>
        /// 座位宽，根据表格宽度等比设置
        /// </summary>
        int CellW = 0;
        /// <summary>
        /// 座位高，根据表是高度等比设置
        /// </summary>
        int CellH = 0;
        /// <summary>
        /// 翻页按钮点击事件
        /// </summary>
        public DePageClick OnPageClick = null;
        /// <summary>
        /// 当前页码
        /// </summary>
        int mPageNo = 1;




        /// <summary>
        /// Distinct back colors of the page last drawn, in order of first appearance; empty slots
        /// add the grid background color.
        /// </summary>
        public List<Color> LstUpdateColor = new List<Color>();

        /// <summary>
        /// 构造
        /// </summary>
        public MySeat()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, because dgvMap does not exist before it.
            dgvMap.Resize += dgvMap_Resize;
        }

        #region 方法
        /// <summary>
        /// 表格大小变化自动计算新座位长宽大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvMap_Resize(object sender, EventArgs e)
        {
            // Reuses the current row and column counts, so only the cell sizes are recomputed for
            // the new client area.
            InitRowCol(dgvMap.RowCount, dgvMap.ColumnCount);
            UpdateShow();
        }
        /// <summary>
        /// 重定位自定义Label位置
        /// </summary>
        private void SetLabelPos()
        {
            if (LstLabel.Count < 1) return;
            foreach (Label lbl in LstLabel)
                lbl.Top = lblOKT.Top;
            // The hidden lblOKT is the anchor: every title label takes its Top, and the first one
            // takes its Left.
            LstLabel[0].Left = lblOKT.Left;
            #region 重设Label位置
            for (int i = 1; i < LstLabel.Count; i++)
            {
                // A 30-pixel gap is added only before even indexes, so labels sit in adjacent
                // pairs: 0 and 1 touch, a gap, then 2 and 3 touch.
                LstLabel[i].Left = LstLabel[i - 1].Right + (i % 2 == 0 ? 30 : 0);
            }
            #endregion
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        public void Clear()
        {
            // LstCell is emptied, but the grid is not redrawn here; it keeps its old content until
            // UpdateShow runs.
            LstCell.Clear();
            foreach (Label lbl in LstLabel)
            {
                pnlTitle.Controls.Remove(lbl);
                // Each label is removed from the panel before it is disposed.
                lbl.Dispose();
            }
            LstLabel.Clear();
        }
        /// <summary>
        /// 添加标题
        /// </summary>
        /// <param name="color">字颜色</param>
        /// <param name="value">文字</param>
        public void AddLabel(Color color, object value = null)
        {
            #region 添加文本
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.ForeColor = color;
            lbl.BackColor = Color.Transparent;
            // New labels share lblOKT's font, so they match the anchor label's size.
            lbl.Font = lblOKT.Font;
            lbl.Text = value + "";
            LstLabel.Add(lbl);
            pnlTitle.Controls.Add(lbl);
            lbl.Visible = true;
            SetLabelPos();
            #endregion
        }
        /// <summary>
        /// Sets label texts by position: a null value keeps that label's text, and values past the
        /// last label are ignored.
        /// </summary>
        public void ShowLabel(params object[] values)
        {
            int idx = 0;
            foreach (object obj in values)
            {
                if (obj != null)
                {
                    if (idx < LstLabel.Count)
                        LstLabel[idx].Text = obj + "";

                }
                idx++;
            }
            SetLabelPos();
        }
        /// <summary>
        /// 初始化行列数
        /// </summary>
        /// <param name="Rows">行数</param>
        /// <param name="Cols">列数</param>
        public void InitRowCol(int Rows, int Cols)
        {
            #region Clients前置处理
            // Counts below 1 become 1, so the divisions below never divide by zero.
            if (Rows < 1) Rows = 1;
            if (Cols < 1) Cols = 1;
            int w = dgvMap.ClientSize.Width;
            int h = dgvMap.ClientSize.Height;
            // For example, an 891-pixel client width with 6 columns gives CellW 148, and 576
            // pixels over 4 rows gives CellH 144.
            CellW = w / Cols;
            CellH = h / Rows;
            #endregion
            dgvMap.ColumnCount = Cols;
            dgvMap.RowCount = Rows;
            #region 设列宽和行高
            foreach (DataGridViewRow row in dgvMap.Rows)
                row.Height = CellH;


            #endregion
            // Setting None and then Fill makes the grid spread the new columns over its full width
            // again.
            dgvMap.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dgvMap.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }
        /// <summary>
        /// 向上翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // PageNo is set first, so the new page is already drawn when OnPageClick is called
            // with false.
            PageNo--;
            if (OnPageClick != null)
                OnPageClick(false);
        }
        /// <summary>
        /// 向下翻页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPageDown_Click(object sender, EventArgs e)
        {
            PageNo++;
            if (OnPageClick != null)
                OnPageClick(true);
        }
        #endregion

        #region 属性
        /// <summary>
        /// 最大页码
        /// </summary>
        public int PageMax
        {
            get
            {
                List<CellInfo> lst = LstCell.Where(o => o.Visible).ToList();
                int count = dgvMap.RowCount * dgvMap.ColumnCount;
                int max = 1;
                if (count > 0)
                {
                    // Rounds up: 25 visible cells on a 4×6 grid give 25/24 = 1 plus 1 for the
                    // remainder, so 2 pages. With no visible cells the result is 0.
                    max = lst.Count / count;
                    if (lst.Count % count > 0) max++;
                }
                return max;
            }
        }
        /// <summary>
        /// 当前页码
        /// </summary>
        public int PageNo
        {
            get { return mPageNo; }
            // The setter checks the range and then redraws; UpdateShow runs CheckPageNo again.
            set { mPageNo = value; CheckPageNo(); UpdateShow(); }
        }
        #endregion

        /// <summary>
        /// 设置当前页码
        /// </summary>
        private void CheckPageNo()
        {
            int max = PageMax;
            // Wraps around: going past the last page returns to 1, and going below 1 jumps to the
            // last page.
            if (mPageNo > max) mPageNo = 1;
            if (mPageNo < 1) mPageNo = max;
            lblPageNo.Text = mPageNo + "/" + max;
            // Puts the page label 10 pixels left of the up button, after its AutoSize width has
            // been updated for the new text.
            lblPageNo.Left = btnPageUp.Left - lblPageNo.Width - 10;
        }

        #region 自动字体大小
        /// <summary>
        /// 自动适应大小
        /// </summary>
        /// <param name="sizeOld">原字体大小</param>
        /// <param name="value">文本</param>
        /// <returns></returns>
        private float AutoFontSize(float sizeOld, object value)
        {
            float size = sizeOld;
            lblFont.AutoSize = true;
            lblFont.Font = new Font(dgvMap.DefaultCellStyle.Font.Name, sizeOld, dgvMap.DefaultCellStyle.Font.Style);
            lblFont.Text = value + "";
            int w = CellW - 6;
            int h = CellH - 2;

            #region 小换大
            // Grows the font in 0.75-point steps while the text fits inside the cell minus margins
            // of 6 pixels in width and 2 in height.
            while (lblFont.Width < w && lblFont.Height < h)
            {
                size += 0.75f;
                lblFont.Font = new Font(lblFont.Font.Name, size, lblFont.Font.Style);
            }
            #endregion
            #region 大换小
            // Then shrinks it until it fits again, but never below 0.75 points, so the result is
            // the largest step that fits.
            while ((lblFont.Width > w || lblFont.Height > h) && size > 0.75f)
            {
                size -= 0.75f;
                lblFont.Font = new Font(lblFont.Font.Name, size, lblFont.Font.Style);
            }
            #endregion
            return size;
        }
        /// <summary>
        /// 刷新座位
        /// </summary>
        public void UpdateShow()
        {
            // The grid stays hidden while its cells are filled. Any exception is caught, so the
            // grid is always shown and refreshed again.
            dgvMap.Visible = false;
            try
            {
                int count = dgvMap.RowCount * dgvMap.ColumnCount;
                if (count < 1) { dgvMap.Visible = true; return; }
                CheckPageNo();
                #region 初始座位数据

                LstUpdateColor.Clear();
                List<CellInfo> lstMap = LstCell.Where(o => o.Visible).ToList();
                int iRow = 0;
                int iCol = 0;
                // Page n covers visible-cell indexes (n-1)·count to n·count-1; for example, page 2
                // of a 24-cell grid covers 24 to 47.
                for (int i = (mPageNo - 1) * count; i < count * mPageNo; i++)
                {

                    DataGridViewCell oCell = dgvMap[iCol, iRow];
                    if (i < lstMap.Count)
                    {
                        CellInfo cinfo = lstMap[i];
                        oCell.Style.SelectionBackColor = oCell.Style.BackColor = cinfo.Color;
                        oCell.Value = cinfo.Value + "";
                    }
                    else
                    {
                        // Slots past the end of the list are blanked with the grid background
                        // color, so cells from an earlier page do not remain.
                        oCell.Style.SelectionBackColor = oCell.Style.BackColor = dgvMap.BackgroundColor;
                        oCell.Value = "";
                    }
                    if (!LstUpdateColor.Contains(oCell.Style.BackColor))
                        LstUpdateColor.Add(oCell.Style.BackColor);

                    iCol += 1;
                    // Moves to the next row after the last column, which fills the grid row by
                    // row.
                    if (iCol >= dgvMap.ColumnCount)
                    {
                        iCol = 0;
                        iRow += 1;

                    }
                }
                #endregion
            }
            catch (Exception)
            {
            }
            dgvMap.Visible = true;
            dgvMap.Refresh();
            // The font is fitted after the values are set, because AutoFontSize measures each
            // cell's text.
            AutoSetFont();
        }
        public void InitFontSize(float size = 25)
        {
            // Only the default cell font changes; cells that already have their own font keep it.
            dgvMap.DefaultCellStyle.Font = new Font(dgvMap.DefaultCellStyle.Font.Name, size, dgvMap.DefaultCellStyle.Font.Style);
        }
        /// <summary>
        /// 自动计算字体大小
        /// </summary>
        private void AutoSetFont()
        {
            try
            {
                foreach (DataGridViewRow row in dgvMap.Rows)
                {
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        string str = cell.Value + "";
                        if (str.Length > 0)
                        {
                            if (cell.Style.Font == null)
                                cell.Style.Font = new Font(dgvMap.DefaultCellStyle.Font.Name, 25, dgvMap.DefaultCellStyle.Font.Style);
                            float size = AutoFontSize(cell.Style.Font.Size, cell.Value);
                            // This Font is built without a style argument, so the fitted font uses
                            // the regular style.
                            cell.Style.Font = new Font(dgvMap.DefaultCellStyle.Font.Name, size);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
