namespace SolveNor
{
    partial class UcChartPara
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
            this.lblPercentBase = new System.Windows.Forms.Label();
            this.cboPercentBase = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblPercentBase
            // 
            this.lblPercentBase.Location = new System.Drawing.Point(6, 9);
            this.lblPercentBase.Name = "lblPercentBase";
            this.lblPercentBase.Size = new System.Drawing.Size(90, 14);
            this.lblPercentBase.Text = "Rate base";
            // 
            // cboPercentBase
            // 
            this.cboPercentBase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPercentBase.Location = new System.Drawing.Point(100, 6);
            this.cboPercentBase.Name = "cboPercentBase";
            this.cboPercentBase.Size = new System.Drawing.Size(104, 20);
            this.cboPercentBase.SelectedIndexChanged += new System.EventHandler(this.cboPercentBase_SelectedIndexChanged);
            // 
            // UcChartPara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UcChartPara";
            this.Size = new System.Drawing.Size(210, 32);
            this.Controls.Add(this.lblPercentBase);
            this.Controls.Add(this.cboPercentBase);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Label lblPercentBase;
        public System.Windows.Forms.ComboBox cboPercentBase;
    }
}
