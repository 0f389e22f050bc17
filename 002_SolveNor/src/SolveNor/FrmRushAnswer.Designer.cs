namespace SolveNor
{
    partial class FrmRushAnswer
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
            this.lblKeypad = new System.Windows.Forms.Label();
            this.lblSpeed = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKeypad
            // 
            this.lblKeypad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblKeypad.Font = new System.Drawing.Font("Arial", 72F, System.Drawing.FontStyle.Bold);
            this.lblKeypad.Name = "lblKeypad";
            this.lblKeypad.Text = "?";
            this.lblKeypad.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSpeed
            // 
            this.lblSpeed.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSpeed.Font = new System.Drawing.Font("Arial", 18F);
            this.lblSpeed.Name = "lblSpeed";
            this.lblSpeed.Size = new System.Drawing.Size(480, 40);
            this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmRushAnswer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 320);
            this.Controls.Add(this.lblKeypad);
            this.Controls.Add(this.lblSpeed);
            this.KeyPreview = true;
            this.Name = "FrmRushAnswer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Rush answer";
            this.TopMost = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRushAnswer_KeyDown);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lblKeypad;
        private System.Windows.Forms.Label lblSpeed;
    }
}
