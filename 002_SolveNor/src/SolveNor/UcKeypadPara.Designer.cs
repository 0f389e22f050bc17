namespace SolveNor
{
    partial class UcKeypadPara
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
            this.cboSubmitMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboSubmitMode
            // 
            this.cboSubmitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubmitMode.Location = new System.Drawing.Point(6, 6);
            this.cboSubmitMode.Name = "cboSubmitMode";
            this.cboSubmitMode.Size = new System.Drawing.Size(198, 20);
            this.cboSubmitMode.TabIndex = 0;
            // 
            // UcKeypadPara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.cboSubmitMode);
            this.Name = "UcKeypadPara";
            this.Size = new System.Drawing.Size(210, 112);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.ComboBox cboSubmitMode;
    }
}
