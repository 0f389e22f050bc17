namespace SolveNor
{
    partial class FrmVoteBar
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
            this.tsVoteBar = new System.Windows.Forms.ToolStrip();
            this.tsbVoteStart = new System.Windows.Forms.ToolStripButton();
            this.tsbVoteClear = new System.Windows.Forms.ToolStripButton();
            this.tsbCorrectAnswer = new System.Windows.Forms.ToolStripButton();
            this.tsbVoteDetail = new System.Windows.Forms.ToolStripButton();
            this.tsbLuckyShow = new System.Windows.Forms.ToolStripButton();
            this.tsbRushAnswer = new System.Windows.Forms.ToolStripButton();
            this.tsbShowChart = new System.Windows.Forms.ToolStripButton();
            this.tslVotedCount = new System.Windows.Forms.ToolStripLabel();
            this.tslDemo = new System.Windows.Forms.ToolStripLabel();
            this.tmrDelayVoteStart = new System.Windows.Forms.Timer(this.components);
            this.tsVoteBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsVoteBar
            // 
            this.tsVoteBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsVoteBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbVoteStart,
            this.tsbVoteClear,
            this.tsbCorrectAnswer,
            this.tsbVoteDetail,
            this.tsbLuckyShow,
            this.tsbRushAnswer,
            this.tsbShowChart,
            this.tslVotedCount,
            this.tslDemo});
            this.tsVoteBar.Location = new System.Drawing.Point(0, 0);
            this.tsVoteBar.Name = "tsVoteBar";
            this.tsVoteBar.Size = new System.Drawing.Size(360, 25);
            this.tsVoteBar.TabIndex = 0;
            // 
            // tsbVoteStart
            // 
            this.tsbVoteStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVoteStart.Name = "tsbVoteStart";
            this.tsbVoteStart.Text = "Start";
            // 
            // tsbVoteClear
            // 
            this.tsbVoteClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVoteClear.Name = "tsbVoteClear";
            this.tsbVoteClear.Text = "Clear";
            // 
            // tsbCorrectAnswer
            // 
            this.tsbCorrectAnswer.CheckOnClick = true;
            this.tsbCorrectAnswer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCorrectAnswer.Name = "tsbCorrectAnswer";
            this.tsbCorrectAnswer.Text = "Answer";
            // 
            // tsbVoteDetail
            // 
            this.tsbVoteDetail.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbVoteDetail.Name = "tsbVoteDetail";
            this.tsbVoteDetail.Text = "Detail";
            // 
            // tsbLuckyShow
            // 
            this.tsbLuckyShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbLuckyShow.Name = "tsbLuckyShow";
            this.tsbLuckyShow.Text = "Lucky";
            this.tsbLuckyShow.Click += new System.EventHandler(this.tsbLuckyShow_Click);
            // 
            // tsbRushAnswer
            // 
            this.tsbRushAnswer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbRushAnswer.Name = "tsbRushAnswer";
            this.tsbRushAnswer.Text = "Rush";
            this.tsbRushAnswer.Click += new System.EventHandler(this.tsbRushAnswer_Click);
            // 
            // tsbShowChart
            // 
            this.tsbShowChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbShowChart.Name = "tsbShowChart";
            this.tsbShowChart.Text = "Chart";
            // 
            // tslVotedCount
            // 
            this.tslVotedCount.Name = "tslVotedCount";
            this.tslVotedCount.Text = "0";
            // 
            // tslDemo
            // 
            this.tslDemo.Name = "tslDemo";
            this.tslDemo.Text = "Demo";
            this.tslDemo.Visible = false;
            // 
            // tmrDelayVoteStart
            // 
            this.tmrDelayVoteStart.Interval = 1000;
            // 
            // FrmVoteBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 25);
            this.Controls.Add(this.tsVoteBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmVoteBar";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Text = "FrmVoteBar";
            this.tsVoteBar.ResumeLayout(false);
            this.tsVoteBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ToolStrip tsVoteBar;
        public System.Windows.Forms.ToolStripButton tsbVoteStart;
        public System.Windows.Forms.ToolStripButton tsbVoteClear;
        public System.Windows.Forms.ToolStripButton tsbCorrectAnswer;
        public System.Windows.Forms.ToolStripButton tsbVoteDetail;
        public System.Windows.Forms.ToolStripButton tsbLuckyShow;
        public System.Windows.Forms.ToolStripButton tsbRushAnswer;
        public System.Windows.Forms.ToolStripButton tsbShowChart;
        private System.Windows.Forms.ToolStripLabel tslVotedCount;
        private System.Windows.Forms.ToolStripLabel tslDemo;
        public System.Windows.Forms.Timer tmrDelayVoteStart;
    }
}
