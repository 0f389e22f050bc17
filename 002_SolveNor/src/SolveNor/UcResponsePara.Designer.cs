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
            this.lblTimer = new System.Windows.Forms.Label();
            this.txtTimer = new System.Windows.Forms.TextBox();
            this.lblCanVote = new System.Windows.Forms.Label();
            this.cboCanVote = new System.Windows.Forms.ComboBox();
            this.lblNameMode = new System.Windows.Forms.Label();
            this.cboNameMode = new System.Windows.Forms.ComboBox();
            this.lblVoteRateField = new System.Windows.Forms.Label();
            this.cboVoteRateField = new System.Windows.Forms.ComboBox();
            this.lblSlideBackMusic = new System.Windows.Forms.Label();
            this.cboSlideBackMusic = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblTimer
            // 
            this.lblTimer.Location = new System.Drawing.Point(6, 9);
            this.lblTimer.Name = "lblTimer";
            this.lblTimer.Size = new System.Drawing.Size(94, 20);
            this.lblTimer.Text = "Timer";
            // 
            // txtTimer
            // 
            this.txtTimer.Location = new System.Drawing.Point(100, 6);
            this.txtTimer.Name = "txtTimer";
            this.txtTimer.Size = new System.Drawing.Size(104, 20);
            this.txtTimer.TextChanged += new System.EventHandler(this.txtTimer_TextChanged);
            // 
            // lblCanVote
            // 
            this.lblCanVote.Location = new System.Drawing.Point(6, 35);
            this.lblCanVote.Name = "lblCanVote";
            this.lblCanVote.Size = new System.Drawing.Size(94, 20);
            this.lblCanVote.Text = "Who can vote";
            // 
            // cboCanVote
            // 
            this.cboCanVote.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCanVote.Location = new System.Drawing.Point(100, 32);
            this.cboCanVote.Name = "cboCanVote";
            this.cboCanVote.Size = new System.Drawing.Size(104, 20);
            this.cboCanVote.Items.AddRange(new object[] { "All", "Chosen voters", "Earlier result" });
            this.cboCanVote.SelectedIndexChanged += new System.EventHandler(this.cboCanVote_SelectedIndexChanged);
            // 
            // lblNameMode
            // 
            this.lblNameMode.Location = new System.Drawing.Point(6, 61);
            this.lblNameMode.Name = "lblNameMode";
            this.lblNameMode.Size = new System.Drawing.Size(94, 20);
            this.lblNameMode.Text = "Show voters by";
            // 
            // cboNameMode
            // 
            this.cboNameMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNameMode.Location = new System.Drawing.Point(100, 58);
            this.cboNameMode.Name = "cboNameMode";
            this.cboNameMode.Size = new System.Drawing.Size(104, 20);
            this.cboNameMode.Items.AddRange(new object[] { "Named", "Anonymous" });
            this.cboNameMode.SelectedIndexChanged += new System.EventHandler(this.cboNameMode_SelectedIndexChanged);
            // 
            // lblVoteRateField
            // 
            this.lblVoteRateField.Location = new System.Drawing.Point(6, 87);
            this.lblVoteRateField.Name = "lblVoteRateField";
            this.lblVoteRateField.Size = new System.Drawing.Size(94, 20);
            this.lblVoteRateField.Text = "Weight column";
            // 
            // cboVoteRateField
            // 
            this.cboVoteRateField.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVoteRateField.Location = new System.Drawing.Point(100, 84);
            this.cboVoteRateField.Name = "cboVoteRateField";
            this.cboVoteRateField.Size = new System.Drawing.Size(104, 20);
            this.cboVoteRateField.Tag = SolveNor.TagKey.ResponsePara_VoteRateField;
            this.cboVoteRateField.SelectedIndexChanged += new System.EventHandler(this.cboText_SelectedIndexChanged);
            // 
            // lblSlideBackMusic
            // 
            this.lblSlideBackMusic.Location = new System.Drawing.Point(6, 113);
            this.lblSlideBackMusic.Name = "lblSlideBackMusic";
            this.lblSlideBackMusic.Size = new System.Drawing.Size(94, 20);
            this.lblSlideBackMusic.Text = "Music";
            // 
            // cboSlideBackMusic
            // 
            this.cboSlideBackMusic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSlideBackMusic.Location = new System.Drawing.Point(100, 110);
            this.cboSlideBackMusic.Name = "cboSlideBackMusic";
            this.cboSlideBackMusic.Size = new System.Drawing.Size(104, 20);
            this.cboSlideBackMusic.Tag = SolveNor.TagKey.ResponsePara_SlideBackMusic;
            this.cboSlideBackMusic.SelectedIndexChanged += new System.EventHandler(this.cboText_SelectedIndexChanged);
            // 
            // UcResponsePara
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Name = "UcResponsePara";
            this.Size = new System.Drawing.Size(210, 136);
            this.Controls.Add(this.lblTimer);
            this.Controls.Add(this.txtTimer);
            this.Controls.Add(this.lblCanVote);
            this.Controls.Add(this.cboCanVote);
            this.Controls.Add(this.lblNameMode);
            this.Controls.Add(this.cboNameMode);
            this.Controls.Add(this.lblVoteRateField);
            this.Controls.Add(this.cboVoteRateField);
            this.Controls.Add(this.lblSlideBackMusic);
            this.Controls.Add(this.cboSlideBackMusic);
            this.ResumeLayout(false);

        }

        public System.Windows.Forms.Label lblTimer;
        public System.Windows.Forms.TextBox txtTimer;
        public System.Windows.Forms.Label lblCanVote;
        public System.Windows.Forms.ComboBox cboCanVote;
        public System.Windows.Forms.Label lblNameMode;
        public System.Windows.Forms.ComboBox cboNameMode;
        public System.Windows.Forms.Label lblVoteRateField;
        public System.Windows.Forms.ComboBox cboVoteRateField;
        public System.Windows.Forms.Label lblSlideBackMusic;
        public System.Windows.Forms.ComboBox cboSlideBackMusic;
    }
}
