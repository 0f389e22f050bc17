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
            this.SuspendLayout();
            // 
            // UcChartPara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UcChartPara";
            this.Size = new System.Drawing.Size(210, 120);
            this.ResumeLayout(false);

        }
    }
}
