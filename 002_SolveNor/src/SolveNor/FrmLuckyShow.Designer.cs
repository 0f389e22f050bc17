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
            this.SuspendLayout();
            // 
            // tmrRoll
            // 
            this.tmrRoll.Interval = 50;
            // 
            // FrmLuckyShow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Name = "FrmLuckyShow";
            this.Text = "Lucky draw";
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Timer tmrRoll;
    }
}
