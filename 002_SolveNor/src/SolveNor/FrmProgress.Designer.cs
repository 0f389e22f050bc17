namespace SolveNor
{
    partial class FrmProgress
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.proBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // proBar
            // 
            this.proBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.proBar.Location = new System.Drawing.Point(10, 10);
            this.proBar.Name = "proBar";
            this.proBar.Size = new System.Drawing.Size(380, 24);
            this.proBar.TabIndex = 0;
            // 
            // FrmProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 44);
            this.ControlBox = false;
            this.Controls.Add(this.proBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmProgress";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmProgress";
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.ProgressBar proBar;
    }
}
