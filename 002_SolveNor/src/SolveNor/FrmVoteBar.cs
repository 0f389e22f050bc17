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

        // Polls the Tool Kit for keypad presses while a vote runs (not in demo mode: Demo raises its own).
        private Timer tmrGetKeyPress = new Timer { Interval = 200 };

        public FrmVoteBar()
        {
            InitializeComponent();
            frmVoteDetail = new FrmVoteDetail();
            tsbVoteStart.Click += (s, e) => VoteBarChange(4);
            tsbVoteClear.Click += (s, e) => VoteClearNoMsg();
            tsbCorrectAnswer.Click += (s, e) => PPTOper.ShowCorrectAnswer(SlideShow, tsbCorrectAnswer.Checked);
            tsbVoteDetail.Click += (s, e) => VoteBarChange(9);
            tsbShowChart.Click += (s, e) => GlobalInfo.response.ShowPicture = !GlobalInfo.response.ShowPicture;
            // The vote detail only hides when closed; it goes with the bar at the end of the show.
            FormClosed += (s, e) => frmVoteDetail.CloseAndFree();
            tmrGetKeyPress.Tick += (s, e) => GlobalInfo.response.GetKeyPress();
            tmrDelayVoteStart.Tick += tmrDelayVoteStart_Tick;
        }

        private static Microsoft.Office.Interop.PowerPoint.Slide SlideShow
        {
            get { return Globals.TorteNixARSAddIn.PPTShow.SlideShow; }
        }

        // Shows the bar at the bottom of the screen.
        public void LoadFrom()
        {
            System.Drawing.Rectangle r = Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(r.Right - Width, r.Bottom - Height);
            RefreshDemoModeShow();
            Show();
        }

        // The bar for the slide just shown: stopped, the answer marks as the slide has them.
        public void InitState()
        {
            IsRunNextSlideEvent = false;
            tmrDelayVoteStart.Enabled = false;
            tsbVoteStart.Text = "Start";
            tsbVoteStart.Enabled = tsbVoteClear.Enabled = tsbVoteDetail.Enabled = true;
            tsbCorrectAnswer.Checked = PPTOper.GetShowCorrectAnswer(SlideShow);
            ShowVotedCount(GlobalInfo.response.ResponseDataList.Count);
            Show();
        }

        public void ActivateSlideShowWindow()
        {
            try { Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideShowWindow.Activate(); }
            catch { }
        }

        public void RefreshDemoModeShow()
        {
            tslDemo.Visible = GlobalInfo.sysConfig.DemoEnable;
        }

        public bool JudgeOpratorCanVote(bool showMsg)
        {
            return true;
        }

        // Starts the vote when stopped and stops it when running (callers test IsVoteStart first;
        // the vote detail's import passes false to start one).
        public void VoteStart(bool start)
        {
            Response res = GlobalInfo.response;
            if (!IsVoteStart)
            {
                IsVoteStart = true;
                IsAutoPageTimeOut = IsAutoPageAllVoted = false;
                // A random-code sign-in's seat map takes the slide's seats a page and turns its pages while the vote runs.
                frmVoteDetail.InitSignInMapRowCol();
                if (frmVoteDetail.AutoPageTime > 0 && frmVoteDetail.TmrAutoPage != null)
                {
                    frmVoteDetail.TmrAutoPage.Interval = frmVoteDetail.AutoPageTime * 1000;
                    frmVoteDetail.TmrAutoPage.Start();
                }
                tsbVoteStart.Text = "Stop";
                tsbVoteClear.Enabled = tsbRushAnswer.Enabled = false;
                if (!GlobalInfo.sysConfig.DemoEnable) res.StartMySDK();
                res.BusinessStatus = ResponseStatus.bsStart;
                tmrGetKeyPress.Enabled = !GlobalInfo.sysConfig.DemoEnable;
            }
            else
            {
                tmrGetKeyPress.Enabled = false;
                if (!GlobalInfo.sysConfig.DemoEnable)
                {
                    res.GetKeyPress();
                    res.StopMySDK();
                }
                IsVoteStart = false;
                if (frmVoteDetail.TmrAutoPage != null) frmVoteDetail.TmrAutoPage.Stop();
                frmVoteDetail.InitSignInMapRowCol();
                tsbVoteStart.Text = "Start";
                tsbVoteClear.Enabled = tsbRushAnswer.Enabled = true;
                frmVoteDetail.ReDrawMap(); // the code sign-in count is the map's, counted as it is drawn
                res.BusinessStatus = ResponseStatus.bsStop;
                res.SaveResponseData();
                res.SaveResponseInfo();
                ResponseDB.ShowTableNumberRank(SlideShow, false);
                ResponseDB.ShowTablePollRank(SlideShow);
                res.SetOrderOptionText(SlideShow, false);
                res.GetOrderResult(SlideShow);
                res.SetOrderOptionText(SlideShow, true);
            }
        }

        // 4 start/stop, 7 clear, 9 vote detail.
        public void VoteBarChange(int cmd)
        {
            switch (cmd)
            {
                case 4:
                    if (!IsVoteStart)
                    {
                        if (GlobalInfo.JudgeDogFailed()) { MessageBox.Show(GlobalInfo.DogFailedMsg); return; }
                        if (!JudgeOpratorCanVote(true)) return;
                    }
                    VoteStart(!IsVoteStart);
                    break;
                case 7:
                    VoteClearNoMsg();
                    break;
                case 9:
                    DetailShow = !DetailShow;
                    frmVoteDetail.Visible = DetailShow;
                    break;
            }
            ActivateSlideShowWindow();
        }

        // Clears the shown slide's votes: memory, tags, labels, chart and database rows.
        public void VoteClearNoMsg()
        {
            if (IsVoteStart) VoteStart(false);
            Response res = GlobalInfo.response;
            TagSet td = new TagSet { Tags = SlideShow.Tags };
            td.SetValue(TagKey.Responsed, 0);
            td.SetValue(TagKey.Slide_IsResponsed, 0);
            PPTOper.ReSetTimer(SlideShow);
            res.ClearResponse();
            res.SetOrderOptionText(SlideShow, false);
            res.RefreshLable();
            ResponseDB.DeleteResponseInfo(SlideShow.SlideID.ToString());
            ResponseDB.DeleteResponseTopic(SlideShow.SlideID.ToString());
            res.RefreshChart();
        }

        // Turns the page after DelayVoteStart seconds.
        public void response_NextSlideEvent()
        {
            IsRunNextSlideEvent = true;
            if (DelayVoteStart > 0) tmrDelayVoteStart.Enabled = true;
            else tmrDelayVoteStart_Tick(null, null);
        }

        private void tmrDelayVoteStart_Tick(object sender, EventArgs e)
        {
            if (--DelayVoteStart > 0) return;
            tmrDelayVoteStart.Enabled = false;
            IsRunNextSlideEvent = false;
            try { Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideShowWindow.View.Next(); }
            catch (Exception ex) { GeneralLib.SystemLog.WriterLog(ex, ""); }
        }

        public void ShowVotedCount(double count)
        {
            tslVotedCount.Text = count.ToString();
        }

        public static void ShowDebug(string msg)
        {
            GeneralLib.SystemLog.WriteDebug(msg);
        }

        // Opens the lucky draw among the keypads that answered on this slide, or closes it.
        public void tsbLuckyShow_Click(object sender, EventArgs e)
        {
            if (IsFrmRunLuckyShow) { frmLuckyShow.Close(); return; }
            frmLuckyShow = new FrmLuckyShow(GlobalInfo.response.ResponseDataList.Keys);
            frmLuckyShow.FormClosed += (s, a) => { IsFrmRunLuckyShow = false; ActivateSlideShowWindow(); };
            IsFrmRunLuckyShow = true;
            frmLuckyShow.Show(this);
        }

        // Opens the rush answer (the Tool Kit puts the keypads in rush mode, their presses go to the window), or ends it.
        public void tsbRushAnswer_Click(object sender, EventArgs e)
        {
            if (IsRunFrmRushAnswer) { frmRushAnswer.Close(); return; }
            frmRushAnswer = new FrmRushAnswer();
            frmRushAnswer.FormClosed += (s, a) =>
            {
                tmrGetKeyPress.Enabled = isRushAnswer = IsRunFrmRushAnswer = false;
                GlobalInfo.response.RushAnswerStop();
                tsbVoteStart.Enabled = true;
                ActivateSlideShowWindow();
            };
            IsRunFrmRushAnswer = isRushAnswer = true;
            tsbVoteStart.Enabled = false;
            GlobalInfo.response.RushAnswerStart();
            tmrGetKeyPress.Enabled = !GlobalInfo.sysConfig.DemoEnable;
            frmRushAnswer.Show(this);
        }
    }
}
