using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GeneralLib
{
    public partial class MySeat : UserControl
    {
        /// <summary>
        /// Hidden; added title labels copy its font, top and left.
        /// </summary>
        private Label lblOKT;
        private Button btnPageDown;
        private Button btnPageUp;
        private Panel pnlTitle;
        private DataGridView dgvMap;
        /// <summary>
        /// Hidden, auto-sized; AutoFontSize measures text with it.
        /// </summary>
        private Label lblFont;
        private Label lblPageNo;

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
            this.lblOKT = new Label();
            this.btnPageDown = new Button();
            this.btnPageUp = new Button();
            this.pnlTitle = new Panel();
            this.lblPageNo = new Label();
            this.lblFont = new Label();
            this.dgvMap = new DataGridView();
            this.pnlTitle.SuspendLayout();
            ((ISupportInitialize)(this.dgvMap)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOKT
            // 
            this.lblOKT.AutoSize = true;
            this.lblOKT.Font = new Font("微软雅黑", 24F);
            this.lblOKT.ForeColor = Color.Black;
            this.lblOKT.Location = new Point(13, 8);
            this.lblOKT.Name = "lblOKT";
            this.lblOKT.Size = new Size(34, 41);
            this.lblOKT.TabIndex = 104;
            this.lblOKT.Text = "L";
            this.lblOKT.Visible = false;
            // 
            // btnPageDown
            // 
            this.btnPageDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPageDown.Font = new Font("黑体", 25F, FontStyle.Bold);
            this.btnPageDown.ForeColor = Color.DodgerBlue;
            this.btnPageDown.Location = new Point(822, 8);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.Size = new Size(52, 43);
            this.btnPageDown.TabIndex = 0;
            this.btnPageDown.Text = ">";
            this.btnPageDown.UseVisualStyleBackColor = true;
            this.btnPageDown.Click += new EventHandler(this.btnPageDown_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnPageUp.Font = new Font("黑体", 25F, FontStyle.Bold);
            this.btnPageUp.ForeColor = Color.DodgerBlue;
            this.btnPageUp.Location = new Point(764, 8);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.Size = new Size(52, 43);
            this.btnPageUp.TabIndex = 1;
            this.btnPageUp.Text = "<";
            this.btnPageUp.UseVisualStyleBackColor = true;
            this.btnPageUp.Click += new EventHandler(this.btnPageUp_Click);
            // 
            // pnlTitle
            // 
            this.pnlTitle.BackColor = Color.White;
            this.pnlTitle.Controls.Add(this.lblPageNo);
            this.pnlTitle.Controls.Add(this.btnPageDown);
            this.pnlTitle.Controls.Add(this.btnPageUp);
            this.pnlTitle.Controls.Add(this.lblOKT);
            this.pnlTitle.Controls.Add(this.lblFont);
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(891, 57);
            this.pnlTitle.TabIndex = 105;
            // 
            // lblPageNo
            // 
            this.lblPageNo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lblPageNo.AutoSize = true;
            this.lblPageNo.Font = new Font("微软雅黑", 15F);
            this.lblPageNo.Location = new Point(690, 20);
            this.lblPageNo.Name = "lblPageNo";
            this.lblPageNo.Size = new Size(69, 27);
            this.lblPageNo.TabIndex = 108;
            this.lblPageNo.Text = "99/99";
            // 
            // lblFont
            // 
            this.lblFont.AutoSize = true;
            this.lblFont.Location = new Point(785, 36);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new Size(11, 12);
            this.lblFont.TabIndex = 107;
            this.lblFont.Text = "0";
            this.lblFont.Visible = false;
            // 
            // dgvMap
            // 
            this.dgvMap.AllowUserToAddRows = false;
            this.dgvMap.AllowUserToDeleteRows = false;
            this.dgvMap.AllowUserToResizeColumns = false;
            this.dgvMap.AllowUserToResizeRows = false;
            this.dgvMap.BackgroundColor = Color.Black;
            this.dgvMap.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMap.ColumnHeadersVisible = false;
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cellStyle.BackColor = Color.Black;
            cellStyle.Font = new Font("微软雅黑", 25F);
            cellStyle.ForeColor = Color.White;
            cellStyle.SelectionBackColor = Color.Black;
            cellStyle.SelectionForeColor = Color.White;
            cellStyle.WrapMode = DataGridViewTriState.True;
            this.dgvMap.DefaultCellStyle = cellStyle;
            this.dgvMap.Dock = DockStyle.Fill;
            this.dgvMap.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dgvMap.GridColor = Color.DarkOrange;
            this.dgvMap.Location = new Point(0, 57);
            this.dgvMap.Name = "dgvMap";
            this.dgvMap.RowHeadersVisible = false;
            this.dgvMap.RowTemplate.Height = 23;
            this.dgvMap.ScrollBars = ScrollBars.None;
            this.dgvMap.ShowCellToolTips = false;
            this.dgvMap.Size = new Size(891, 576);
            this.dgvMap.TabIndex = 106;
            // 
            // MySeat
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.Controls.Add(this.dgvMap);
            this.Controls.Add(this.pnlTitle);
            this.DoubleBuffered = true;
            this.Name = "MySeat";
            this.Size = new Size(891, 633);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            ((ISupportInitialize)(this.dgvMap)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
