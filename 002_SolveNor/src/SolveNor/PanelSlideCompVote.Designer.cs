namespace SolveNor
{
    partial class PanelSlideCompVote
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
            this.cboSlide1 = new System.Windows.Forms.ComboBox();
            this.lblSlide1 = new System.Windows.Forms.Label();
            this.gbxSet = new System.Windows.Forms.GroupBox();
            this.cboSlide2 = new System.Windows.Forms.ComboBox();
            this.lblSlide2 = new System.Windows.Forms.Label();
            this.lblSlide3 = new System.Windows.Forms.Label();
            this.cboSlide3 = new System.Windows.Forms.ComboBox();
            this.gbxSet.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboSlide1
            // 
            this.cboSlide1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSlide1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlide1.FormattingEnabled = true;
            this.cboSlide1.Items.AddRange(new object[] {
            "按OK提交",
            "自动提交"});
            this.cboSlide1.Location = new System.Drawing.Point(3, 38);
            this.cboSlide1.Name = "cboSlide1";
            this.cboSlide1.Size = new System.Drawing.Size(205, 20);
            this.cboSlide1.TabIndex = 8;
            this.cboSlide1.SelectedIndexChanged += new System.EventHandler(this.cboSlide_SelectedIndexChanged);
            // 
            // lblSlide1
            // 
            this.lblSlide1.AutoSize = true;
            this.lblSlide1.Location = new System.Drawing.Point(3, 23);
            this.lblSlide1.Name = "lblSlide1";
            this.lblSlide1.Size = new System.Drawing.Size(59, 12);
            this.lblSlide1.TabIndex = 9;
            this.lblSlide1.Text = "Slide Yes";
            // 
            // gbxSet
            // 
            this.gbxSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSet.Controls.Add(this.cboSlide3);
            this.gbxSet.Controls.Add(this.lblSlide3);
            this.gbxSet.Controls.Add(this.cboSlide2);
            this.gbxSet.Controls.Add(this.lblSlide2);
            this.gbxSet.Controls.Add(this.cboSlide1);
            this.gbxSet.Controls.Add(this.lblSlide1);
            this.gbxSet.Location = new System.Drawing.Point(0, 0);
            this.gbxSet.Name = "gbxSet";
            this.gbxSet.Size = new System.Drawing.Size(210, 160);
            this.gbxSet.TabIndex = 10;
            this.gbxSet.TabStop = false;
            this.gbxSet.Text = "Vote Result";
            // 
            // cboSlide2
            // 
            this.cboSlide2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSlide2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlide2.FormattingEnabled = true;
            this.cboSlide2.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboSlide2.Location = new System.Drawing.Point(3, 82);
            this.cboSlide2.Name = "cboSlide2";
            this.cboSlide2.Size = new System.Drawing.Size(205, 20);
            this.cboSlide2.TabIndex = 8;
            this.cboSlide2.SelectedIndexChanged += new System.EventHandler(this.cboSlide_SelectedIndexChanged);
            // 
            // lblSlide2
            // 
            this.lblSlide2.AutoSize = true;
            this.lblSlide2.Location = new System.Drawing.Point(3, 67);
            this.lblSlide2.Name = "lblSlide2";
            this.lblSlide2.Size = new System.Drawing.Size(53, 12);
            this.lblSlide2.TabIndex = 9;
            this.lblSlide2.Text = "Slide No";
            // 
            // lblSlide3
            // 
            this.lblSlide3.AutoSize = true;
            this.lblSlide3.Location = new System.Drawing.Point(3, 112);
            this.lblSlide3.Name = "lblSlide3";
            this.lblSlide3.Size = new System.Drawing.Size(83, 12);
            this.lblSlide3.TabIndex = 9;
            this.lblSlide3.Text = "Slide Abstain";
            // 
            // cboSlide3
            // 
            this.cboSlide3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSlide3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlide3.FormattingEnabled = true;
            this.cboSlide3.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.cboSlide3.Location = new System.Drawing.Point(3, 127);
            this.cboSlide3.Name = "cboSlide3";
            this.cboSlide3.Size = new System.Drawing.Size(205, 20);
            this.cboSlide3.TabIndex = 8;
            this.cboSlide3.SelectedIndexChanged += new System.EventHandler(this.cboSlide_SelectedIndexChanged);
            // 
            // PanelSlideCompVote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbxSet);
            this.Name = "PanelSlideCompVote";
            this.Size = new System.Drawing.Size(210, 161);
            this.Load += new System.EventHandler(this.PanelSlideCompVote_Load);
            this.gbxSet.ResumeLayout(false);
            this.gbxSet.PerformLayout();
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.ComboBox cboSlide1;
        public System.Windows.Forms.Label lblSlide1;
        public System.Windows.Forms.ComboBox cboSlide2;
        public System.Windows.Forms.Label lblSlide2;
        public System.Windows.Forms.GroupBox gbxSet;
        public System.Windows.Forms.ComboBox cboSlide3;
        public System.Windows.Forms.Label lblSlide3;
    }
}
