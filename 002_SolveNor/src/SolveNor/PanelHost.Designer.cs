namespace SolveNor
{
    partial class PanelHost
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
            this.ucChartPara = new SolveNor.UcChartPara();
            this.SuspendLayout();
            // 
            // ucChartPara
            // 
            this.ucChartPara.Location = new System.Drawing.Point(0, 0);
            this.ucChartPara.Name = "ucChartPara";
            this.ucChartPara.Size = new System.Drawing.Size(210, 120);
            this.ucChartPara.TabIndex = 0;
            // 
            // PanelHost
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ucChartPara);
            this.Name = "PanelHost";
            this.Size = new System.Drawing.Size(210, 600);
            this.AutoScroll = true;
            this.ResumeLayout(false);

        }

        public SolveNor.UcChartPara ucChartPara;
    }
}
