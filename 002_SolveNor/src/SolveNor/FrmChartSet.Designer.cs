namespace SolveNor
{
    partial class FrmChartSet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboChartType = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(140, 20), Name = "cboChartType", Width = 200 };
            this.cboShowTime = new System.Windows.Forms.ComboBox { DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(140, 60), Name = "cboShowTime", Width = 200 };
            this.nudFontSize = new System.Windows.Forms.NumericUpDown { Location = new System.Drawing.Point(140, 100), Minimum = 6, Maximum = 48, Value = 14, Name = "nudFontSize" };
            this.chkShowWindow = new System.Windows.Forms.CheckBox { Location = new System.Drawing.Point(20, 140), AutoSize = true, Text = "Chart in its own window", Name = "chkShowWindow" };
            this.pnlColors = new System.Windows.Forms.FlowLayoutPanel { Location = new System.Drawing.Point(20, 200), Size = new System.Drawing.Size(320, 60), Name = "pnlColors" };
            this.lblChartType = new System.Windows.Forms.Label { Location = new System.Drawing.Point(20, 23), AutoSize = true, Text = "Chart type", Name = "lblChartType" };
            this.lblShowTime = new System.Windows.Forms.Label { Location = new System.Drawing.Point(20, 63), AutoSize = true, Text = "Show chart", Name = "lblShowTime" };
            this.lblFontSize = new System.Windows.Forms.Label { Location = new System.Drawing.Point(20, 103), AutoSize = true, Text = "Label font size", Name = "lblFontSize" };
            this.lblColors = new System.Windows.Forms.Label { Location = new System.Drawing.Point(20, 178), AutoSize = true, Text = "Answer colours", Name = "lblColors" };
            this.btnOK = new System.Windows.Forms.Button { Location = new System.Drawing.Point(160, 270), Text = "OK", Name = "btnOK" };
            this.btnCancel = new System.Windows.Forms.Button { Location = new System.Drawing.Point(250, 270), Text = "Cancel", Name = "btnCancel", DialogResult = System.Windows.Forms.DialogResult.Cancel };
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.SuspendLayout();
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.cboChartType, this.cboShowTime, this.nudFontSize, this.chkShowWindow, this.pnlColors, this.btnOK, this.btnCancel, this.lblChartType, this.lblShowTime, this.lblFontSize, this.lblColors });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            // 
            // FrmChartSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 320);
            this.Name = "FrmChartSet";
            this.Text = "Chart settings";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ComboBox cboChartType;
        private System.Windows.Forms.ComboBox cboShowTime;
        private System.Windows.Forms.NumericUpDown nudFontSize;
        private System.Windows.Forms.CheckBox chkShowWindow;
        private System.Windows.Forms.FlowLayoutPanel pnlColors;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblChartType;
        private System.Windows.Forms.Label lblShowTime;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.Label lblColors;
    }
}
