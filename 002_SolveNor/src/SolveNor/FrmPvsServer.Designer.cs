namespace SolveNor
{
    partial class FrmPvsServer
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
            // FrmPvsServer
            // 
            this.ClientSize = new System.Drawing.Size(200, 60);
            this.Name = "FrmPvsServer";
            this.ShowInTaskbar = false;
            this.Text = "FrmPvsServer";
            this.ResumeLayout(false);
        }
    }
}
