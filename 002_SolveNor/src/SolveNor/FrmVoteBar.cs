using System;
using System.Windows.Forms;

namespace SolveNor
{
    // The slide show's vote toolbar (PPTShow.FrmVoteBar, the add-in's frmVoteBar).
    public partial class FrmVoteBar : Form
    {
        public delegate void PanelEnabledEventHander(bool enabled);
        public static event PanelEnabledEventHander PanelEnabledEvent;

        // Edit-pane panels are enabled or disabled through PanelEnabledEvent.
        public static bool PanelEnabled
        {
            set { if (PanelEnabledEvent != null) PanelEnabledEvent(value); }
        }

        public FrmVoteDetail frmVoteDetail;
        public FrmRushAnswer frmRushAnswer;
        public FrmLuckyShow frmLuckyShow;
        public bool isRushAnswer;

        public bool IsVoteStart { get; private set; }
        public bool IsRunFrmRushAnswer { get; private set; }
        public bool IsFrmRunLuckyShow { get; private set; }
        public bool IsRunNextSlideEvent { get; private set; }
        public bool DetailShow { get; set; }
        public bool IsAutoPageTimeOut { get; set; }
        public bool IsAutoPageAllVoted { get; set; }
        public int DelayVoteStart { get; set; }

        public FrmVoteBar()
        {
            InitializeComponent();
        }

        public void LoadFrom()
        {
            throw new NotImplementedException();
        }

        public void InitState()
        {
            throw new NotImplementedException();
        }

        public void ActivateSlideShowWindow()
        {
            throw new NotImplementedException();
        }

        public void RefreshDemoModeShow()
        {
            throw new NotImplementedException();
        }

        public bool JudgeOpratorCanVote(bool showMsg)
        {
            throw new NotImplementedException();
        }

        // Starts the vote (true) or stops it (false).
        public void VoteStart(bool start)
        {
            throw new NotImplementedException();
        }

        // 4 start/stop, 7, 9 vote detail.
        public void VoteBarChange(int cmd)
        {
            throw new NotImplementedException();
        }

        public void VoteClearNoMsg()
        {
            throw new NotImplementedException();
        }

        public void response_NextSlideEvent()
        {
            throw new NotImplementedException();
        }

        public void ShowVotedCount(double count)
        {
            throw new NotImplementedException();
        }

        public static void ShowDebug(string msg)
        {
            throw new NotImplementedException();
        }

        public void tsbLuckyShow_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }

        public void tsbRushAnswer_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
