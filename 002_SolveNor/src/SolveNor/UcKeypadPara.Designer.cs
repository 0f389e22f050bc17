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
            this.lblOptionMode = new System.Windows.Forms.Label();
            this.cboOptionMode = new System.Windows.Forms.ComboBox();
            this.lblSubmitMode = new System.Windows.Forms.Label();
            this.cboSubmitMode = new System.Windows.Forms.ComboBox();
            this.lblSecrecyMode = new System.Windows.Forms.Label();
            this.cboSecrecyMode = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblOptionMode
            // 
            this.lblOptionMode.Location = new System.Drawing.Point(6, 9);
            this.lblOptionMode.Name = "lblOptionMode";
            this.lblOptionMode.Size = new System.Drawing.Size(94, 20);
            this.lblOptionMode.Text = "Keys";
            // 
            // cboOptionMode
            // 
            this.cboOptionMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOptionMode.Location = new System.Drawing.Point(100, 6);
            this.cboOptionMode.Name = "cboOptionMode";
            this.cboOptionMode.Size = new System.Drawing.Size(104, 20);
            this.cboOptionMode.Items.AddRange(new object[] { "1, 2, 3...", "A, B, C..." });
            this.cboOptionMode.Tag = SolveNor.TagKey.KeypadPara_OptionMode;
            this.cboOptionMode.SelectedIndexChanged += new System.EventHandler(this.cboKeypadPara_SelectedIndexChanged);
            // 
            // lblSubmitMode
            // 
            this.lblSubmitMode.Location = new System.Drawing.Point(6, 35);
            this.lblSubmitMode.Name = "lblSubmitMode";
            this.lblSubmitMode.Size = new System.Drawing.Size(94, 20);
            this.lblSubmitMode.Text = "Submit";
            // 
            // cboSubmitMode
            // 
            this.cboSubmitMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSubmitMode.Location = new System.Drawing.Point(100, 32);
            this.cboSubmitMode.Name = "cboSubmitMode";
            this.cboSubmitMode.Size = new System.Drawing.Size(104, 20);
            this.cboSubmitMode.Items.AddRange(new object[] { "Can change", "Once only" });
            this.cboSubmitMode.Tag = SolveNor.TagKey.KeypadPara_ModifyMode;
            this.cboSubmitMode.SelectedIndexChanged += new System.EventHandler(this.cboKeypadPara_SelectedIndexChanged);
            // 
            // lblSecrecyMode
            // 
            this.lblSecrecyMode.Location = new System.Drawing.Point(6, 61);
            this.lblSecrecyMode.Name = "lblSecrecyMode";
            this.lblSecrecyMode.Size = new System.Drawing.Size(94, 20);
            this.lblSecrecyMode.Text = "Secrecy";
            // 
            // cboSecrecyMode
            // 
            this.cboSecrecyMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSecrecyMode.Location = new System.Drawing.Point(100, 58);
            this.cboSecrecyMode.Name = "cboSecrecyMode";
            this.cboSecrecyMode.Size = new System.Drawing.Size(104, 20);
            this.cboSecrecyMode.Items.AddRange(new object[] { "Open", "Secret" });
            this.cboSecrecyMode.Tag = SolveNor.TagKey.KeypadPara_SecrecyMode;
            this.cboSecrecyMode.SelectedIndexChanged += new System.EventHandler(this.cboKeypadPara_SelectedIndexChanged);
            // 
            // UcKeypadPara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UcKeypadPara";
            this.Size = new System.Drawing.Size(210, 84);
            this.Controls.Add(this.lblOptionMode);
            this.Controls.Add(this.cboOptionMode);
            this.Controls.Add(this.lblSubmitMode);
            this.Controls.Add(this.cboSubmitMode);
            this.Controls.Add(this.lblSecrecyMode);
            this.Controls.Add(this.cboSecrecyMode);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Label lblOptionMode;
        public System.Windows.Forms.ComboBox cboOptionMode;
        public System.Windows.Forms.Label lblSubmitMode;
        public System.Windows.Forms.ComboBox cboSubmitMode;
        public System.Windows.Forms.Label lblSecrecyMode;
        public System.Windows.Forms.ComboBox cboSecrecyMode;
    }
}
