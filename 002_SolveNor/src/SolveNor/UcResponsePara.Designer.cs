namespace SolveNor
{
    partial class UcResponsePara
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
            // UcResponsePara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UcResponsePara";
            this.Size = new System.Drawing.Size(210, 174);
            this.ResumeLayout(false);

        }
    }
}
