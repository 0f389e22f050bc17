namespace SolveNor
{
    partial class FrmLuckyShow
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
            this.components = new System.ComponentModel.Container();
            this.tmrRoll = new System.Windows.Forms.Timer(this.components);
            this.lblLucky = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // tmrRoll
            // 
            this.tmrRoll.Interval = 50;
            // 
            // lblLucky
            // 
            this.lblLucky.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLucky.Font = new System.Drawing.Font("Arial", 96F, System.Drawing.FontStyle.Bold);
            this.lblLucky.Name = "lblLucky";
            this.lblLucky.Text = "?";
            this.lblLucky.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmLuckyShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.lblLucky);
            this.KeyPreview = true;
            this.Name = "FrmLuckyShow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Lucky draw";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmLuckyShow_KeyDown);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Timer tmrRoll;
        private System.Windows.Forms.Label lblLucky;
    }
}
