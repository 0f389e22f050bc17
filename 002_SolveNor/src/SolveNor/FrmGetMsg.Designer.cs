namespace SolveNor
{
    partial class FrmGetMsg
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
            // FrmGetMsg
            // 
            this.ClientSize = new System.Drawing.Size(120, 40);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmGetMsg";
            this.ShowInTaskbar = false;
            this.Text = "FrmGetMsg";
            this.ResumeLayout(false);
        }
    }
}
