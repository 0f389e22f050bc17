/*
 * Shows a per-keypad detail map of responses to the current slide. Each respondent is a Unit in
 * Map, and its state (submitted, not pressed, duplicate sign-in code, or an option color) is
 * encoded by which brush object the unit holds; the map is drawn to a bitmap that becomes picMap's
 * background. InitMap rebuilds the whole map from the global response data and the roster,
 * ChangeData updates one unit per incoming response, and ReDrawMap draws only while MapDataChanged
 * is set. In roster-based random-UID sign-in, the MySeat grid covers the form and MySeatUpdate
 * fills it with one cell per sign-in code, paged by a timer. Closing normally only hides the form,
 * and the window position can be saved to and restored from the system config file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GeneralLib;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace SolveNor
{
    public partial class FrmVoteDetail : Form
    {
        /// <summary>
        /// State brushes are compared by reference, not by color: GetMapStateCount,
        /// GetSignInSameCount and MySeatUpdate test Map[i].Brush == BrushVoted and so on. Replacing
        /// one of these fields after units were built would make those units fall out of every
        /// count.
        /// </summary>
        private Brush BrushOnline;
        private Brush BrushOffline;
        private Brush BrushELV;
        public Brush BrushVoted;
        private Brush BrushNoPress;
        private Brush BrushSameCode;
        /// <summary>
        /// Created on the first InitMap at picMap's client size, then cleared and refilled by later
        /// InitMap calls. Resize creates it if it is still null; most other members assume InitMap
        /// has already run.
        /// </summary>
        public Units Map;
        private Size SizePre;
        private Point PointPre;
        private bool _closeIsHide;
        private bool _mapDataChanged;
        private int _voterCount;
        private bool IsFull = false;
        /// <summary>
        /// Set while InitMap rewrites cboShowData items, so cboShowData_SelectedIndexChanged
        /// returns early instead of calling InitMap again from inside InitMap.
        /// </summary>
        private bool isSetCboShowData = false;
        /// <summary>
        /// Set by SetShowRosterCol and InitMap while they change cboShowRoster, so the change
        /// handler does not reopen the column picker or redraw in the middle of the update.
        /// </summary>
        private bool isSetShowRoster = false;

        /// <summary>
        /// While true, FormClosing cancels the close and hides the form instead. The constructor
        /// sets it true; only CloseAndFree clears it before closing for real.
        /// </summary>
        public bool CloseIsHide
        {
            get { return _closeIsHide; }
            set { _closeIsHide = value; }
        }
        /// <summary>
        /// Ten option brushes: index 0..9 matches option letters A..J or digits 1..9 then 0 in
        /// GetBrushVoted, and indexes 0..2 are the vote colors. InitMap disposes them and rebuilds
        /// them from the slide's tags.
        /// </summary>
        private List<Brush> LstBrushColor = new List<Brush>();
        /// <summary>
        /// False while InitializeComponent runs, because the designer's size changes raise Resize
        /// before the brushes and the roster exist; FrmVoteDetail_Resize returns at once while it
        /// is false.
        /// </summary>
        private bool IsInitialized = false;
        /// <summary>
        /// A slide given from outside; GetDetailSlide prefers it over the slide being shown or
        /// edited.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Slide SlideOut = null;
        /// <summary>
        /// Cells per MySeat page, set by InitSignInMapRowCol: 20, 30, or the map count capped at
        /// 130.
        /// </summary>
        public int NumOnePage = 0;
        /// <summary>
        /// Read from the slide's SignIn_AutoPageTime tag in InitSignInMap; reset to 0 at the start
        /// of each InitSignInMap.
        /// </summary>
        public int AutoPageTime = 0;
        public bool OnlyShowNotSignInOK = false;
        /// <summary>
        /// Created once in InitSignInMap. Each tick moves MySeat one page forward, and FormClosed
        /// stops it.
        /// </summary>
        public Timer TmrAutoPage = null;
        /// <summary>
        /// Loaded in the constructor. Cells[0] holds the keypad ID, Cells[SignInCodeIndex] the
        /// sign-in code, and Cells[1] the text MySeatUpdate shows above the code.
        /// </summary>
        public RosterList Roster = new RosterList();
        /// <summary>
        /// Color given to signed-in MySeat cells; ChangeData compares MySeat's updated colors with
        /// it to decide whether to turn the page.
        /// </summary>
        private Color ColorSignInOK = Color.Green;
        /// <summary>
        /// Refreshed by ShowMapStateCount in sign-in mode with the number of units holding
        /// BrushVoted.
        /// </summary>
        public int SignInOkCount = 0;
        /// <summary>
        /// ABCD形式
        /// </summary>
        private bool IsABCD = false;
        /// <summary>
        /// 签到模式 0--无签到 1--签到码签到 2--随机UID签到
        /// </summary>
        public int SignInMode = 0;
        /// <summary>
        /// 签到码列索引 在RosterList中的列索引
        /// </summary>
        public int SignInCodeIndex = 0;
        /// <summary>
        /// Snapshot of Roster.RosterEnabled taken in the constructor; IsCodeSignIn requires it, so
        /// every code sign-in path depends on a roster being loaded.
        /// </summary>
        public bool RosterEnabled = false;
        /// <summary>
        /// FormClosed writes the window position only when this is true and no slideshow is
        /// running.
        /// </summary>
        public bool SavePos = false;
        /// <summary>
        /// True while either drop-down list is open.
        /// </summary>
        public bool IsShowDropList
        {
            get
            {
                return cboShowData.DroppedDown || cboShowRoster.DroppedDown;
            }
        }

        #region 无边框设置
        /// <summary>
        /// Standard Windows message values. WndProc looks only for WM_SYSCOMMAND carrying
        /// SC_MINIMIZE; MoveForm uses WM_NCLBUTTONDOWN with HTCAPTION.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        // Mouse move  
        private const int WM_NCLBUTTONDOWN = 0x00A1;
        private const int HTCAPTION = 0x02;
        /// <summary>
        /// Captured by WndProc just before the window minimizes, so the state to return to (normal
        /// or maximized) is still known afterwards.
        /// </summary>
        public FormWindowState NowWindowState = FormWindowState.Normal;

        [DllImport("user32", EntryPoint = "ReleaseCapture")]
        private static extern bool ReleaseCapture();

        /// <summary>
        /// The window handle is declared as int, so callers pass Handle.ToInt32().
        /// </summary>
        [DllImport("user32", EntryPoint = "SendMessage")]
        private static extern int SendMessage(int hWnd, // handle to window  
            int Msg, // message  
            int wParam, // first message parameter  
            int lParam // second message parameter  
        );
        #endregion
        /// <summary>
        /// Step order matters here. IsInitialized stays false across InitializeComponent so Resize
        /// is ignored. Language texts are applied only after the controls exist. The ten option
        /// brushes come from the tags of the slide GetDetailSlide returns, so that slide has to be
        /// available at construction time.
        /// </summary>
        public FrmVoteDetail(Microsoft.Office.Interop.PowerPoint.Slide slideOut = null)
        {
            SlideOut = slideOut;
            IsInitialized = false;
            InitializeComponent();
            IsInitialized = true;
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            chkShowNoSignInOK.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmVoteDetail", "chkShowNoSignInOK", "只显示未签到");
            mySeat1.InitFontSize(25);
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            TagSet tmpSlideTags = new TagSet(tmpDetailSlide.Tags);
            for (int iColor = 0; iColor < 10; iColor++)
                LstBrushColor.Add(new SolidBrush(FrmChartSet.GetTagSetColor(tmpSlideTags, iColor)));
            // Panels take picMap's background so the area around the drawn bitmap blends in.
            pnlMapBack.BackColor = picMap.BackColor;
            pnlState.BackColor = picMap.BackColor;
            // State brushes copy colors set in the designer: BrushVoted from picVoted (green),
            // BrushNoPress from picNoPress (black), BrushSameCode from lblSameCode (red). Changing
            // those designer colors changes the map colors.
            BrushOnline = new SolidBrush(lblOnlineColor.BackColor);
            BrushOffline = new SolidBrush(lblOfflineColor.ForeColor);
            BrushELV = new SolidBrush(lblWeakColor.ForeColor);
            BrushVoted = new SolidBrush(picVoted.BackColor);
            BrushNoPress = new SolidBrush(picNoPress.BackColor);
            BrushSameCode = new SolidBrush(lblSameCode.BackColor);
            CloseIsHide = true;
            // Removes the designer's image so only the BackgroundImage that SetBitmap assigns is
            // visible.
            picMap.Image = null;
            Roster.LoadRoster();
            RosterEnabled = Roster.RosterEnabled;

            // MouseWheel is subscribed in code. Wheel scrolling moves the panel, so the visible
            // units must be drawn again.
            pnlMapBack.MouseWheel += new MouseEventHandler(pnlMapBack_MouseWheel);
        }


        void pnlMapBack_MouseWheel(object sender, MouseEventArgs e)
        {
            // Redraws only if MapDataChanged is set, because ReDrawMap returns early otherwise.
            ReDrawMap();
        }
        /// <summary>
        /// Fills the roster combo, restores its selection, picks the initial data view, then places
        /// the window. In a slideshow it becomes a strip above the vote bar; otherwise the saved
        /// position is used.
        /// </summary>
        private void FrmVoteDetail_Load(object sender, EventArgs e)
        {
            btnFullScreen.Text = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "FullScreen", "全屏显示");
            cboShowRoster.Items.Clear();
            cboShowRoster.Enabled = GlobalInfo.response.EnableList;
            // One item per roster column. In code sign-in mode, column 0 is listed under the
            // sign-code caption instead of its own column name.
            for (int iCol = 0; iCol < Roster.Columns.Count; iCol++)
            {
                if (IsCodeSignIn())
                {
                    if (iCol == 0)
                    {
                        cboShowRoster.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "SignCode", "签到码"));
                        continue;
                    }
                }
                cboShowRoster.Items.Add(Roster.Columns[iCol].ColumnName);
            }
            // The custom item is added only when the roster has columns, and it must stay last:
            // cboShowRoster_SelectedIndexChanged and InitMapName treat the last index as the
            // custom multi-column choice.
            if (Roster.Columns.Count > 0)
            {
                string custom = GlobalInfo.SysLanguage.LPT.ReadString("FrmShowCol", "CustomCol", "Custom..");
                cboShowRoster.Items.Add(custom);
            }
            // Runs under the isSetShowRoster guard, so restoring the selection does not open the
            // column picker.
            SetShowRosterCol();
            Microsoft.Office.Interop.PowerPoint.Slide tmpSlide = GetDetailSlide();
            ResponseType responseType = PPTOper.GetSlideType(tmpSlide);
            // Index 3 is the group-by-result view, used for vote slides under one OEM logo value.
            if (responseType == ResponseType.Vote && GlobalInfo.OEMLogo == OEMLogos.oemRENRIREL)
                cboShowData.SelectedIndex = 3;
            else
                cboShowData.SelectedIndex = 0;
            chkShowData.Text = lblShowData.Text;

            // A full-width strip 300 px high that sits above the vote bar. Example: screen height
            // 1080 and vote bar height 60 give a top of 1080 - 300 - 60 = 720.
            if (IsPlayPPT)
            {
                Size = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, 300);
                Location = new Point(0, Screen.PrimaryScreen.Bounds.Height - Height - Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.Height);
            }
            else
            {
                // Stored as "left,top,width,height", for example "100,50,800,600". With fewer than
                // four parts nothing changes. A part TryParse cannot read becomes 0. The location
                // is always applied, but the size only when both width and height are positive.
                string pStr = INIControl.GetInstances(GlobalInfo.SYSTEM_CONFIG_PATH).ReadString("System", "ShowDetailPos", "");
                string[] posstrs = pStr.Split(',');
                if (posstrs.Length >= 4)
                {
                    try
                    {
                        int pLeft = 0, pTop = 0, pWidth = 0, pHeight = 0;
                        int.TryParse(posstrs[0], out pLeft);
                        int.TryParse(posstrs[1], out pTop);
                        int.TryParse(posstrs[2], out pWidth);
                        int.TryParse(posstrs[3], out pHeight);
                        Location = new Point(pLeft, pTop);
                        if (pWidth > 0 && pHeight > 0)
                            Size = new System.Drawing.Size(pWidth, pHeight);
                    }
                    catch
                    { }
                }
            }

        }
        /// <summary>
        /// 是否在播放PPT 若播放PPT则记录播放时的PPT对象
        ///  还是编辑状态
        /// </summary>
        public static bool IsPlayPPT
        {
            get
            {
                // Any exception while reading the active presentation's slideshow window is
                // swallowed and reported as false.
                bool rc = false;
                try
                {

                    rc = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideShowWindow != null;
                }
                catch
                { }
                return rc;
            }
        }
        /// <summary>
        /// 获取明细对应的幻灯片 外部指定的优先 其次是播放中的 最后是编辑中的
        /// </summary>
        private Microsoft.Office.Interop.PowerPoint.Slide GetDetailSlide()
        {
            // Not cached: each call looks again, so callers follow the slide as it changes between
            // calls.
            Microsoft.Office.Interop.PowerPoint.Slide tmpSlide = null;
            if (SlideOut != null)
                tmpSlide = SlideOut;
            else if (IsPlayPPT)
                tmpSlide = Globals.TorteNixARSAddIn.PPTShow.SlideShow;
            else
                tmpSlide = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
            return tmpSlide;
        }
        public void InitSignInMode()
        {
            // Must run before InitMap, as the inline note says. It reads the sign-in mode tag,
            // lets the response object prepare roster sign-in codes, and in code sign-in mode
            // syncs ResponseDataList with the roster and counts voters.
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            TagSet tagSet = new TagSet(tmpDetailSlide.Tags);
            //初始化“全班级随机UID签到模式”跟踪 必需先执行 这样后面创建名单时才有签到码可用
            if (tagSet.GetValue(TagKey.SignIn_Mode).ToInt > 0)
                GlobalInfo.response.InitRosterSignInCode(tmpDetailSlide);
            SignInMode = tagSet.GetValue(TagKey.SignIn_Mode).ToInt;

            if (IsCodeSignIn())
            {
                //随机UID签到后回应数据变换把它加入名单数据表
                //因为是临时名单所以已签到人不应放在人员名单文档中
                //但因为界面上要用到人员签到码和随机UID的对应关系所以要把它加入名单数据表中  
                //所以使用临时的名单数据表为好，只在本次授课时使用
                bool isTempRoster = true;
                if (isTempRoster)
                {
                    // Collects every roster ID, including empty ones, to decide later which
                    // response entries still belong to the roster.
                    List<string> IDs = new List<string>();
                    for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                    {
                        IDs.Add(Roster.Rows[iRow].Cells[0]);
                        //为什么要记录 因为要在面上显示签到码和UID的对应关系 在小组回应时需要用到
                        string keyValue = Roster.Rows[iRow].Cells[SignInCodeIndex];
                        string keyID = Roster.Rows[iRow].Cells[0];
                        // Rows with an empty ID get no response entry. Existing entries keep their
                        // object, and only their KeyValue is replaced with the row's sign-in code.
                        if (keyID.Length > 0)
                        {
                            if (GlobalInfo.response.ResponseDataList.Contains(keyID))
                                GlobalInfo.response.ResponseDataList[keyID].KeyValue = keyValue;
                            else
                            {
                                ResponsePar rData = new ResponsePar();
                                rData.KeyID = keyID;
                                rData.KeyValue = keyValue;
                                GlobalInfo.response.ResponseDataList.Add(keyID, rData);
                            }
                        }
                    }
                    //在回应数据中删除已退出的
                    for (int iRow = GlobalInfo.response.ResponseDataList.Count - 1; iRow >= 0;
                        iRow--)
                    {
                        // Walks backwards so removing an entry does not shift the indexes that are
                        // still to be visited.
                        string keyID = GlobalInfo.response.ResponseDataList[iRow].KeyID;
                        if (!IDs.Contains(keyID))
                            GlobalInfo.response.ResponseDataList.Remove(keyID);
                    }
                }

                // VoterCount is the number of distinct non-empty codes. Example: codes "A1", "A1",
                // "B2", "" give 2.
                List<string> LstSignCode = new List<string>();
                for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                {
                    string keyValue = Roster.Rows[iRow].Cells[SignInCodeIndex];
                    if (keyValue.Length > 0)
                    {
                        if (!LstSignCode.Contains(keyValue))
                            LstSignCode.Add(keyValue);
                    }

                }
                VoterCount = LstSignCode.Count;
            }

        }

        /// <summary>
        /// 是否是-全班级随机UID匿名签到
        /// </summary>
        /// <returns></returns>
        private bool IsRandomUIDSignIn()
        {
            // True only for a sign-in slide in mode 2 with a roster loaded.
            return IsCodeSignIn(true);
        }
        #region 签到状态图
        /// <summary>
        /// 初始化--签到状态图
        /// </summary>
        public void InitSignInMap()
        {
            // The timer and page handler are created only once, so repeated calls do not stack
            // Tick handlers. MySeat is moved onto the form over the whole client area, shown only
            // in random-UID mode, and the checkbox is moved onto it near the top-right corner.
            if (TmrAutoPage == null)
            {
                TmrAutoPage = new Timer();
                TmrAutoPage.Tick += new EventHandler(TmrAutoPage_Tick);
                mySeat1.OnPageClick = new DePageClick(mySeat1_OnPageClick);
            }
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            TagSet tagSet = new TagSet(tmpDetailSlide.Tags);

            bool isRandomUIDSignIn = IsRandomUIDSignIn();
            mySeat1.Clear();
            mySeat1.Visible = isRandomUIDSignIn;
            mySeat1.Parent = this;
            mySeat1.Location = ClientRectangle.Location;
            mySeat1.Size = ClientSize;
            mySeat1.BringToFront();
            chkShowNoSignInOK.Parent = mySeat1;
            chkShowNoSignInOK.Anchor = ( AnchorStyles.Top | AnchorStyles.Right);
            // The checkbox sits 210 px in from MySeat's right edge. Example: width 1000 and
            // checkbox width 96 give x = 1000 - 210 - 96 = 694.
            chkShowNoSignInOK.Location = new Point(mySeat1.ClientSize.Width - 210 - chkShowNoSignInOK.Width, 38);
            chkShowNoSignInOK.BringToFront();
            AutoPageTime = 0;
            // Goes full screen only for sign-in shows with a roster, and not under the excluded
            // OEM logo value.
            if (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.SignIn &&
                GlobalInfo.OEMLogo != OEMLogos.oemLorlaZo)
            {
                if (RosterEnabled)
                    ShowFull();
            }

            if (isRandomUIDSignIn)
            {
                // Adds three caption and count label pairs in green, red and black.
                // ShowMapStateCount later fills the counts by position through ShowLabel, so the
                // order signed, duplicate, not signed must match there.
                AutoPageTime = tagSet.GetValue(TagKey.SignIn_AutoPageTime).ToInt;
                //未签到数量 存档且签到人数变化时要重新计算
                mySeat1.AddLabel(Color.Green, lblVoted.Tag);
                mySeat1.AddLabel(Color.Green, 0);
                //签到码重复数量
                string tmpVotedStr = lblVoted.Tag + "";
                string tmpSameCodeStr = lblSameCode.Tag + "";
                string tmpRightChar=tmpVotedStr.Substring(tmpVotedStr.Length-1, 1);
                if (tmpSameCodeStr.Substring(tmpSameCodeStr.Length - 1, 1) != tmpRightChar)
                    tmpSameCodeStr = tmpSameCodeStr + tmpRightChar;
                mySeat1.AddLabel(Color.Red, tmpSameCodeStr);
                mySeat1.AddLabel(Color.Red, 0);

                mySeat1.AddLabel(Color.Black, lblNoPress.Tag + "");
                mySeat1.AddLabel(Color.Black, 0);
                mySeat1.Refresh();
                InitSignInMapRowCol(false);
            }

        }

        /// <summary>
        /// Switching Enabled off and on restarts the timer's interval, so a manual page turn gets a
        /// full interval before the next automatic one.
        /// </summary>
        private void mySeat1_OnPageClick(bool beNext)
        {
            if (TmrAutoPage.Enabled)
            {
                TmrAutoPage.Enabled = false;
                TmrAutoPage.Enabled = true;
            }
        }

        /// <summary>
        /// Paging past the last page is left to MySeat's PageNo setter.
        /// </summary>
        private void TmrAutoPage_Tick(object sender, EventArgs e)
        {
            mySeat1.PageNo += 1;
        }

        /// <summary>
        /// 根据人数计算行,列数
        /// </summary>
        public void InitSignInMapRowCol(bool beJudge = true)
        {
            // The page layout comes from the SignIn_NumOnePage tag only while a vote is running;
            // otherwise mode 0 picks rows and columns automatically. Mode 1 is 20 cells (5 by 4)
            // and mode 2 is 30 cells (6 by 5).
            if (beJudge)
            {
                if (!IsRandomUIDSignIn())
                    return;
            }
            int ShowLabelMethod = 0;
            if (Globals.TorteNixARSAddIn.frmVoteBar.IsVoteStart)
            {
                Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
                TagSet tagSet = new TagSet(tmpDetailSlide.Tags);
                ShowLabelMethod = tagSet.GetValue(TagKey.SignIn_NumOnePage).ToInt;
            }
            if (ShowLabelMethod == 1)
            {
                NumOnePage = 20;
                mySeat1.InitRowCol(5, 4);
            }
            else if (ShowLabelMethod == 2)
            {
                NumOnePage = 30;
                mySeat1.InitRowCol(6, 5);
            }
            else
            {
                // An empty map still gets one column: the count 0 gives iCol 0, which is raised to
                // 1, and iRow 0/1 = 0, so the call is InitRowCol(1, 0).
                NumOnePage = Map.Count;
                if (NumOnePage > 130)
                    NumOnePage = 130;
                // Columns are the rounded-up square root, capped at 10. Rows are count / columns,
                // plus one row when that leaves a remainder. For example, 30 gives 6 x 5, 7
                // gives 3 x 3, and 130 gives 10 x 13.
                int iCol = (int)Math.Pow(NumOnePage, 0.5d);
                if (iCol * iCol < NumOnePage)
                    iCol++;
                if (iCol > 10)
                    iCol = 10;
                if (iCol < 1)
                    iCol = 1;
                int iRow = NumOnePage / iCol;
                if (iCol * iRow < NumOnePage)
                    iRow++;
                mySeat1.InitRowCol(iCol, iRow);
            }
            // The new grid shape is filled again from the current roster and map.
            MySeatUpdate();
        }

        #endregion
        /// <summary>
        /// Set after each change to the map data and read by ReDrawMap. The setter is private, so
        /// only this form flags changes.
        /// </summary>
        public bool MapDataChanged
        {
            get { return _mapDataChanged; }
            private set { _mapDataChanged = value; }
        }
        /// <summary>
        /// 设置不同笔迹创建的键盘不同颜色
        /// </summary>
        /// <param name="data">数据</param>
        /// <param name="nameMode">1--名字 2--键盘编号</param>
        /// <returns></returns>
        private Brush GetBrushVoted(string data, int nameMode)
        {
            // Gives a unit an option color only for single-choice Choice slides (OptionLimit 1)
            // and for Group, Judge, Vote and Grade slides, and only when nameMode is 1 and the
            // data is one character. Anything else keeps BrushVoted.
            Brush newBrush = BrushVoted;
            bool isColor = false;
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            ResponseType tmpResponseType = PPTOper.GetSlideType(tmpDetailSlide);
            TagSet tmpTagSet = new TagSet(tmpDetailSlide.Tags);
            switch (tmpResponseType)
            {
                case ResponseType.Choice:
                    int OptionLimit = tmpTagSet.GetValue(TagKey.Choice_OptionLimit).ToInt;
                    isColor = OptionLimit == 1;
                    break;
                case ResponseType.Group:
                case ResponseType.Judge:
                case ResponseType.Vote:
                case ResponseType.Grade:
                    isColor = true;
                    break;
            }
            if (isColor)
            {
                if (nameMode != 1) //不是按键值方式
                    isColor = false;
                if (data.Length > 1)//是多项选择
                    isColor = false;
            }
            if (isColor)
            {
                // Letters are tried first, then digits, so "C" and "3" both map to index 2, and
                // "0" maps to index 9.
                string tmpStrLib = "ABCDEFGHIJ";
                int FindIndex = tmpStrLib.IndexOf(data);
                if (FindIndex < 0)
                {
                    tmpStrLib = "1234567890";
                    FindIndex = tmpStrLib.IndexOf(data);
                }
                if (FindIndex >= 0)
                    newBrush = LstBrushColor[FindIndex];
            }
            return newBrush;
        }
        /// <summary>
        /// 收到数据 改变 签到状态图里的 按键信息
        /// </summary>
        /// <param name="ObjResponsePar"></param>
        public void ChangeData(ResponsePar ObjResponsePar)
        {
            // For code sign-in, one response can change whether a code is shared by several
            // keypads, so the whole map is rebuilt without drawing instead of one unit being
            // patched.
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            ResponseType responseType = PPTOper.GetSlideType(tmpDetailSlide);
            TagSet tagSet = new TagSet(tmpDetailSlide.Tags);

            if (IsCodeSignIn())
            {
                InitMap(false);
                // The seat-grid refresh and automatic page turns run only for this keypad type.
                if (SystemConfig.KeypadType == "M30")
                {
                    MySeatUpdate();
                    if (OnlyShowNotSignInOK)
                    {
                        if (TmrAutoPage.Enabled)
                        {
                            TmrAutoPage.Enabled = false;
                            TmrAutoPage.Enabled = true;
                        }
                    }
                    if (Globals.TorteNixARSAddIn.frmVoteBar.IsVoteStart)
                    {
                        if (mySeat1.PageMax > 0)
                        {
                            // Turns the page when MySeat reports the signed-in color as its only
                            // updated color and not every unit has signed in yet, then restarts
                            // the timer's countdown.
                            if (mySeat1.LstUpdateColor.Count == 1 &&
                                mySeat1.LstUpdateColor[0] == ColorSignInOK &&
                                GetMapStateCount(BrushVoted) < Map.Count
                                )
                            {
                                mySeat1.PageNo += 1;
                                if (TmrAutoPage.Enabled)
                                {
                                    TmrAutoPage.Enabled = false;
                                    TmrAutoPage.Enabled = true;
                                }
                            }
                        }
                    }
                }
                MapDataChanged = true;
                return;
            }
            Unit tmpUnit = null;
            string keyID = ObjResponsePar.KeyID.ToString();
            // If the keypad has no unit yet and some units still have no ID, one of them is given
            // this ID and added again so the collection can find it under the new key. If neither
            // applies, the response is not shown.
            if (Map.Contains(keyID))
            {
                tmpUnit = Map[keyID];
            }
            else
            {
                if (Map.CountNoID > 0)
                {
                    tmpUnit = Map[""];
                    Map.RemoveAt(Map.CountHaveID);
                    tmpUnit.ID = keyID;
                    tmpUnit.Name = "";
                    Map.Add(tmpUnit);
                    tmpUnit = Map[keyID];
                }
            }
            if (tmpUnit == null) return;
            // Poll answers are rebuilt from the stored response with empty parts dropped. Example:
            // "A,,C" becomes "A,C," and then "A,C" after the trailing comma is trimmed below.
            if (responseType == ResponseType.Poll)
            {
                tmpUnit.Data = "";
                string[] findStrs = GlobalInfo.response.ResponseDataList[keyID].KeyValue.Split(',');
                foreach (string tmpStr in findStrs)
                    if (!string.IsNullOrEmpty(tmpStr))
                        tmpUnit.Data = tmpUnit.Data + tmpStr + ",";
            }
            else
                tmpUnit.Data = (ObjResponsePar.KeyValue) ?? "";

            // IsABCD comes from the option-mode tag read in InitMap, and turns numeric answers
            // into letters.
            if (IsABCD)
                tmpUnit.Data = PPTOper.FormatNumABC(tmpUnit.Data);
            tmpUnit.Data = PublicFunction.TrimEndStr(tmpUnit.Data, ",");
            // Sign-in and group slides always use nameMode 1; other types read it from the slide.
            // InitMap repeats this rule, so the two must stay in step.
            int nameMode = 1;
            switch (responseType)
            {
                case ResponseType.SignIn:
                case ResponseType.Group:
                    nameMode = 1;
                    break;
                default:
                    nameMode = tagSet.GetValue(TagKey.ResponsePara_NameMode).ToInt;
                    break;
            }
            // Raw key values are drawn only in the "show key value" view (index 2) with nameMode
            // 1.
            Map.IsShowData = (cboShowData.SelectedIndex == 2 && nameMode == 1);
            if (tmpUnit.Data.Length > 0)
            {
                if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo)
                {
                    tmpUnit.Brush = GetBrushVoted(tmpUnit.Data, nameMode);
                }
                else if (responseType == ResponseType.Vote)
                {
                    if (responseType == ResponseType.Vote &&
                        nameMode == 1)
                    {
                        // For vote slides with nameMode 1, "1"/"A", "2"/"B" and "3"/"C" take the
                        // first three option colors; any other non-empty value is BrushVoted.
                        switch (tmpUnit.Data)
                        {
                            case "1":
                            case "A":
                                tmpUnit.Brush = LstBrushColor[0];
                                break;
                            case "2":
                            case "B":
                                tmpUnit.Brush = LstBrushColor[1];
                                break;
                            case "3":
                            case "C":
                                tmpUnit.Brush = LstBrushColor[2];
                                break;
                            default:
                                tmpUnit.Brush = BrushVoted;
                                break;
                        }
                    }
                    else
                    {
                        tmpUnit.Brush = BrushVoted;
                    }

                }
                else
                {
                    tmpUnit.Brush = BrushVoted;
                }


            }
            else
                tmpUnit.Brush = BrushNoPress;


            // Index 0 leaves the name blank, and an index past the roster columns (the custom
            // item) also blanks it. InitMapName below fills custom names for all units.
            if (cboShowRoster.SelectedIndex > 0)
            {
                for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                {
                    string rKeyID = Roster.Rows[iRow].Cells[0] ?? "";
                    if (rKeyID == keyID)
                    {
                        if (cboShowRoster.SelectedIndex < Roster.Columns.Count)
                            tmpUnit.Name = Roster.Rows[iRow].Cells[cboShowRoster.SelectedIndex] ?? "";
                        else
                            tmpUnit.Name = "";
                        break;
                    }
                }
            }
            else
            {

                tmpUnit.Name = "";
            }
            InitMapName();
            // Under this OEM logo value and a vote slide, a full InitMap regroups and redraws the
            // map. The flag is then cleared so a later ReDrawMap does not draw the same data
            // again.
            if (responseType == ResponseType.Vote && GlobalInfo.OEMLogo == OEMLogos.oemRENRIREL)
            {
                InitMap();
                MapDataChanged = false;
                return;
            }
            MapDataChanged = true;
        }

        /// <summary>
        /// 初始化前做处理
        /// </summary>
        public void ChangeDataInitMap()
        {
            // Filters, sorts and lays out the current map without rebuilding it. Filtering comes
            // first so the layout counts only the units that remain.
            InitMapShowNoPress();
            if (!IsCodeSignIn())
            {
                if (cboShowData.SelectedIndex == 3)
                    Map.SortByValue();
                else
                    Map.Sort();
            }
            InitMapLayoutAtuo();

        }

        /// <summary>
        /// Only in the "not submitted" view (index 1): removes every unit that has data, walking
        /// backwards so removals do not skip units. Errors are logged, not thrown.
        /// </summary>
        private void InitMapShowNoPress()
        {
            try
            {
                if (cboShowData.SelectedIndex != 1) return;
                for (int i = Map.Count - 1; i >= 0; i--)
                {
                    if (Map[i].Data.Length <= 0)
                        continue;
                    Map.RemoveAt(i);
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex);
            }
        }
        /// <summary>
        /// 清除--签到状态图中数据
        /// </summary>
        public void ClearMapData()
        {
            // Rebuilding from the response data also resets every unit's state, and the seat grid
            // is refilled only in random-UID mode.
            InitMap();
            if (IsRandomUIDSignIn())
                MySeatUpdate();
        }
        /// <summary>
        /// One cell per roster row whose sign-in code is in the map, so rows sharing a code each
        /// get a cell. Each cell shows the Cells[1] text above the code, colored by the unit's
        /// brush: green when signed, red when duplicate, otherwise black. With the checkbox ticked,
        /// signed cells are hidden.
        /// </summary>
        public void MySeatUpdate()
        {
            mySeat1.LstCell.Clear();
            for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
            {
                string keyValue = Roster.Rows[iRow].Cells[SignInCodeIndex];
                if (Map.Contains(keyValue))
                {
                    string tmpName = Roster.Rows[iRow].Cells[1];
                    CellInfo tmpCell = new CellInfo();
                    tmpCell.Value = tmpName + "\r\n" + keyValue;
                    tmpCell.Visible = true;
                    if ((Map[keyValue].Brush) == BrushVoted)
                        tmpCell.Color = ColorSignInOK;
                    else if ((Map[keyValue].Brush) == BrushSameCode)
                        tmpCell.Color = Color.Red;
                    else
                        tmpCell.Color = Color.Black;
                    mySeat1.LstCell.Add(tmpCell);
                }
            }
            if (chkShowNoSignInOK.Checked)
            {
                foreach (CellInfo tmpCell in mySeat1.LstCell)
                {
                    if (tmpCell.Color == ColorSignInOK)
                        tmpCell.Visible = false;
                }
            }
            mySeat1.UpdateShow();

        }

        /// <summary>
        /// The total used for the status counts: distinct sign-in codes, the hardware person count,
        /// or the number of authorized keypads, depending on the mode InitMap finds.
        /// </summary>
        public int VoterCount
        {
            get { return _voterCount; }
            set { _voterCount = value; }
        }
        /// <summary>
        /// Rebuilds the map from scratch. It sets the option mode and brushes, adjusts both combos,
        /// picks label captions, then creates units from sign-in codes or keypad IDs and colors
        /// each one. Names, filtering, sorting and layout follow, and the map is drawn when
        /// beRefreshMap is true. Any exception is logged.
        /// </summary>
        public void InitMap(bool beRefreshMap=true)
        {
            try
            {
                Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
                ResponseType responseType = PPTOper.GetSlideType(tmpDetailSlide);
                TagSet tagSet = new TagSet(tmpDetailSlide.Tags);

                // The map's size is fixed the first time it is created; later calls only clear it.
                if (Map == null) Map = new Units(picMap.ClientSize.Width, picMap.ClientSize.Height);
                else
                    Map.Clear();
                Map.BackColor = picMap.BackColor;
                switch (responseType)
                {
                    case ResponseType.Group:
                    case ResponseType.Choice:
                    case ResponseType.Judge:
                    case ResponseType.Vote:
                    case ResponseType.Grade:
                        IsABCD = tagSet.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 1;
                        break;
                    case ResponseType.Order:
                    case ResponseType.Text:
                    default:
                        IsABCD = false;
                        break;
                }
                // Map was cleared above, so no unit still holds one of the brushes being disposed.
                foreach (Brush oldBrush in LstBrushColor)
                    oldBrush.Dispose();
                LstBrushColor.Clear();
                for (int iColor = 0; iColor < 10; iColor++)
                    LstBrushColor.Add(new SolidBrush(FrmChartSet.GetTagSetColor(tagSet, iColor)));
                // True for vote slides under one OEM logo value. It shows the report button and
                // the vote tally label; the import button is shown only under another OEM logo
                // value.
                bool isNotLorlaZo = responseType == ResponseType.Vote && GlobalInfo.OEMLogo == OEMLogos.oemRENRIREL;
                btnReportVote.Visible = lblVoteCount.Visible = isNotLorlaZo;
                btnImportData.Visible= (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo);
                //设置显示数据下拉菜单选项 将原界面上的 显示数据 复选框的数据放到了下拉菜单中
                bool isSignInCode = IsCodeSignIn(false);
                // Item 2 is cast to ComboItem and renamed under the guard: keypad number or SN in
                // code sign-in mode, key value otherwise.
                isSetCboShowData = true;
                ComboItem cmbItem = (ComboItem)cboShowData.Items[2];
                string tmpText0 = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "ShowKeypadNo", "显示键盘编号");
                if (GlobalInfo.EnabledSN)
                    tmpText0 = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "ShowSN", "显示SN");
                if (isSignInCode)
                    cmbItem.Name = tmpText0;
                else
                    cmbItem.Name = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "cboShowData_Text_2", "显示按键值");
                cboShowData.Items[2] = cmbItem;
                // The fourth "group by result" item is added once when the flag is set and removed
                // otherwise. If the removal leaves no selection, index 0 is selected.
                if (isNotLorlaZo)
                {
                    if (cboShowData.Items.Count < 4)
                    {
                        string tmpText = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "cboShowData_Text_3", "按结果分组");
                        ComboItem cmbItem2 = new ComboItem(3, tmpText, "");
                        cboShowData.Items.Add(cmbItem2);
                    }
                }
                else
                {
                    if (cboShowData.Items.Count >= 4)
                    {
                        cboShowData.Items.RemoveAt(3);
                        if (cboShowData.SelectedIndex == -1)
                            cboShowData.SelectedIndex = 0;
                    }
                }
                isSetCboShowData = false;
                //设置名单下拉菜单选项 将原界面上的 显示数据 复选框的数据放到了下拉菜单中
                isSetShowRoster = true;
                // Item 0 can be a ComboItem or a plain string, and it is replaced with the same
                // kind. With no roster columns there is no item 0 to rename.
                if (cboShowRoster.Items.Count == 0 || Roster.Columns.Count == 0)
                {
                }
                else if (cboShowRoster.Items[0].GetType().Name == "ComboItem")
                {
                    if (isSignInCode)
                        cmbItem.Name = "";
                    else
                        cmbItem.Name = Roster.Columns[0].ColumnName;
                    cboShowRoster.Items[0] = cmbItem;
                }
                else
                {
                    if (isSignInCode)
                        cboShowRoster.Items[0] = "";
                    else
                        cboShowRoster.Items[0] = Roster.Columns[0].ColumnName;
                }
                isSetShowRoster = false;
                int nameMode = 1;
                switch (responseType)
                {
                    case ResponseType.SignIn:
                    case ResponseType.Group:
                        nameMode = 1;
                        break;
                    default:
                        nameMode = tagSet.GetValue(TagKey.ResponsePara_NameMode).ToInt;
                        break;
                }
                // Same rule as in ChangeData: raw values are shown only in view 2 with nameMode 1.
                Map.IsShowData = (cboShowData.SelectedIndex == 2 && nameMode == 1);
                Map.DicShowDataShow.Clear();
                // Maps the raw answers "A"/"1", "B"/"2" and "C"/"3" to words for drawing.
                if (responseType == ResponseType.Vote && GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo)
                {
                    //低端模式 数据发送端发送数据包时只发选择结果A~F 
                    //图示要求显示
                    Map.DicShowDataShow.Add("A", "Yes");
                    Map.DicShowDataShow.Add("B", "No");
                    Map.DicShowDataShow.Add("C", "Abstain");
                    Map.DicShowDataShow.Add("1", "Yes");
                    Map.DicShowDataShow.Add("2", "No");
                    Map.DicShowDataShow.Add("3", "Abstain");

                }
                Map.IsCenterName = GlobalInfo.OEMLogo == OEMLogos.oemRENRIREL;
                // The Tag holds the caption and ShowMapStateCount appends the number.
                // lblSameCode.Tag is set only for sign-in slides, and InitSignInMap reads it.
                switch (responseType)
                {
                    case ResponseType.None:
                    case ResponseType.Slide:
                        lblTotal.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblTotal_Participate", "参与人数：");
                        lblVoted.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblVoted_Response", "已提交：");
                        lblNoPress.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblNoPress_UnResponse", "未提交：");
                        break;
                    case ResponseType.SignIn:
                        lblTotal.Tag =  GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblTotal_Due", "应到人数：");
                        lblVoted.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblVoted_Arrive", "已到：");
                        lblNoPress.Tag =  GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblVoted_UnArrive", "未到：");
                        lblSameCode.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblSameCode", "签到码重复");
                        break;
                    default:
                        lblTotal.Tag= GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblTotal_Participate", "参与人数：");
                        lblVoted.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblVoted_Response", "已提交：");
                        lblNoPress.Tag = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "lblNoPress_UnResponse", "未提交：");
                        break;
                }
                lblSameCode.Visible = (responseType == ResponseType.SignIn &&
                            SignInMode > 0);
                // During a slideshow, a slide without a response gets an empty map drawn and the
                // form hidden, returning before any units are built. Otherwise visibility follows
                // the vote bar's DetailShow.
                if (IsPlayPPT)
                {
                    switch (responseType)
                    {
                        case ResponseType.None:
                        case ResponseType.Slide:  //正在播放图片
                            MapDataChanged = true;
                            ReDrawMap();
                            Hide();
                            return;
                        default:
                            Visible = Globals.TorteNixARSAddIn.frmVoteBar.DetailShow;
                            break;
                    }

                }
                // One unit per distinct sign-in code. Each response whose KeyValue is a code adds
                // its keypad ID to that unit's comma-separated Data.
                List<string> LstSignCode = new List<string>();
                if (IsCodeSignIn())//回应类型不是按键 列出所有签到码的签到状态
                {
                    for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                    {
                        string keyValue = Roster.Rows[iRow].Cells[SignInCodeIndex];
                        if (keyValue.Length > 0)
                        {
                            if (!LstSignCode.Contains(keyValue))
                                LstSignCode.Add(keyValue);
                        }
                    }
                    VoterCount = LstSignCode.Count;
                    for (int Count = 0; Count < VoterCount; Count++)
                    {
                        Unit tmpUnit = new Unit();
                        tmpUnit.ID = LstSignCode[Count];
                        tmpUnit.Data ="";
                        Map.Add(tmpUnit);
                    }
                    for (int Count = 0; Count <  GlobalInfo.response.ResponseDataList.Count; Count++)
                    {
                        string keyValue = GlobalInfo.response.ResponseDataList[Count].KeyValue;
                        if (Map.Contains(keyValue))
                        {
                            string tmpKeyID = GlobalInfo.response.ResponseDataList[Count].KeyID.ToString();
                            // Both sides are wrapped in commas so "12" is not found inside "112".
                            // Example: Data "5,12" with ID 12 checks ",5,12," for ",12," and skips
                            // the repeat.
                            if (("," + Map[keyValue].Data + ",").IndexOf("," + tmpKeyID + ",") < 0)  //去掉重复的
                            {
                                if (Map[keyValue].Data.Length > 0)
                                    Map[keyValue].Data = Map[keyValue].Data + ",";
                                Map[keyValue].Data = Map[keyValue].Data + tmpKeyID;
                            }
                        }
                    }
                    // Several IDs under one code become BrushSameCode, one becomes BrushVoted, and
                    // none becomes BrushNoPress. Example: code C7 answered by keypads 3 and 9
                    // gives "3,9", a duplicate.
                    for (int Count = 0; Count < Map.Count; Count++)
                    {
                        Unit tmpUnit = Map[Count];
                        if (tmpUnit.Data.Length  > 0)
                        {
                            if (tmpUnit.Data.IndexOf(",")>=0)
                                tmpUnit.Brush = BrushSameCode;
                            else
                                tmpUnit.Brush = BrushVoted;
                        }
                        else
                            tmpUnit.Brush = BrushNoPress;
                    }

                }
                else
                {

                    // With all persons, VoterCount is the hardware person count. IDs come from
                    // KeyIDSort when the list is disabled and its length matches, else from the
                    // response data keys. Otherwise the authorized keypads give both the count and
                    // the IDs.
                    if (GlobalInfo.response.IsAllPerson)
                    {
                        VoterCount = GlobalInfo.hardwareManage.PersonNum;
                        bool isSortDone = false;
                        if (!GlobalInfo.response.EnableList)
                        {
                            string[] keyIDs = PublicFunction.KeyIDSort();
                            if (keyIDs.Length == VoterCount)
                            {
                                isSortDone = true;
                                LstSignCode = keyIDs.ToList();
                            }
                        }
                        if (!isSortDone)
                        {

                            string[] keyIDs = new string[GlobalInfo.response.ResponseDataList.Count];
                            GlobalInfo.response.ResponseDataList.Keys.CopyTo(keyIDs, 0);
                            LstSignCode = keyIDs.ToList();
                        }
                    }
                    else
                    {
                        VoterCount = GlobalInfo.response.AuthorKeypadList.Count;
                        LstSignCode = GlobalInfo.response.AuthorKeypadList.Keys.ToList();
                    }
                    // A unit is created for every index below VoterCount, even when there are
                    // fewer IDs. The extra units have no ID and empty data, and these are the
                    // units ChangeData can later assign to an unseen keypad.
                    for (int Count = 0; Count < VoterCount; Count++)
                    {
                        Unit tmpUnit = new Unit();
                        if (Count < LstSignCode.Count)
                        {
                            tmpUnit.ID = LstSignCode[Count];
                        }
                        string keyID = (tmpUnit.ID) ?? "";
                        if (GlobalInfo.response.ResponseDataList.Contains(keyID))
                        {
                            if (responseType == ResponseType.Poll)
                            {
                                tmpUnit.Data = "";
                                string[] findStrs = GlobalInfo.response.ResponseDataList[keyID].KeyValue.Split(',');
                                foreach (string tmpStr in findStrs)
                                    if (!string.IsNullOrEmpty(tmpStr))
                                        tmpUnit.Data = tmpUnit.Data + tmpStr + ",";
                            }
                            else
                                tmpUnit.Data = (GlobalInfo.response.ResponseDataList[keyID].KeyValue) ?? "";
                            if (IsABCD)
                                tmpUnit.Data = PPTOper.FormatNumABC(tmpUnit.Data);
                            tmpUnit.Data = PublicFunction.TrimEndStr(tmpUnit.Data, ",");
                        }
                        else
                        {
                            tmpUnit.Data = "";
                        }
                        if (tmpUnit.Data.Length > 0)
                        {
                            if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo)
                            {
                                tmpUnit.Brush = GetBrushVoted(tmpUnit.Data, nameMode);
                            }
                            else if (responseType == ResponseType.Vote &&
                                nameMode == 1)
                            {
                                switch (tmpUnit.Data)
                                {
                                    case "1":
                                    case "A":
                                        tmpUnit.Brush = LstBrushColor[0];
                                        break;
                                    case "2":
                                    case "B":
                                        tmpUnit.Brush = LstBrushColor[1];
                                        break;
                                    case "3":
                                    case "C":
                                        tmpUnit.Brush = LstBrushColor[2];
                                        break;
                                    default:
                                        tmpUnit.Brush = BrushVoted;
                                        break;
                                }
                            }
                            else
                            {
                                tmpUnit.Brush = BrushVoted;
                            }
                        }
                        else
                            tmpUnit.Brush = BrushNoPress;

                        Map.Add(tmpUnit);

                    }
                }
                // Names, the "not submitted" filter, sorting and layout come after all units
                // exist. Code sign-in keeps the distinct-code order instead of sorting.
                InitMapName();
                InitMapShowNoPress();
                if (!IsCodeSignIn())
                {
                    if (cboShowData.SelectedIndex == 3)
                        Map.SortByValue();
                    else
                        Map.Sort();
                }
                InitMapLayoutAtuo();
                MapDataChanged = true;
                if(beRefreshMap) ReDrawMap();
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex);
            }
        }

        /// <summary>
        /// SignInMode is set by InitSignInMode, so before that call this returns false. The
        /// random-UID variant requires mode 2 instead of any positive mode.
        /// </summary>
        public bool IsCodeSignIn(bool isRandomUID = false)
        {
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            ResponseType responseType = PPTOper.GetSlideType(tmpDetailSlide);
            bool isSignInCode = false;
            if (isRandomUID)
                isSignInCode = (responseType == ResponseType.SignIn &&
                    SignInMode == 2 && RosterEnabled);
            else
                isSignInCode = (responseType == ResponseType.SignIn &&
                    SignInMode > 0 && RosterEnabled);
            return isSignInCode;
        }

        /// <summary>
        /// 初始化--名单数据标号
        /// </summary>
        private void InitMapName()
        {
            // Builds unit captions from roster columns. The custom item (last index) takes its
            // columns from ShowMapColList in list order, joined with a space or, for one OEM logo
            // value, a line break. Code sign-in matches rows by sign-in code, other slides by
            // keypad ID. Index 0 or no roster clears every name.
            if (Map == null) return;
            try
            {
                List<int> LstSelectCol = new List<int>();
                if (cboShowRoster.Items.Count > 0 && cboShowRoster.SelectedIndex == cboShowRoster.Items.Count - 1)
                {
                    //这个标识表示是 自定义显示 这个要用
                    foreach (string tmpS in GlobalInfo.response.ShowMapColList)
                        for (int iCol = 0; iCol < Roster.Columns.Count; iCol++)
                        {
                            if (Roster.Columns[iCol].ColumnName == tmpS)
                                LstSelectCol.Add(iCol);
                        }
                }
                string Dl = " ";
                if (GlobalInfo.OEMLogo == OEMLogos.oemRENRIREL)
                    Dl = "\r\n";
                if (IsCodeSignIn())//回应类型不是按键 列出所有签到码的签到状态
                {
                    Map.DrawID = false;
                    if (cboShowRoster.SelectedIndex > 0 && Roster.RosterEnabled)//有名单文件时
                    {
                        for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                        {

                            string keyValue = Roster.Rows[iRow].Cells[SignInCodeIndex];
                            if (Map.Contains(keyValue))
                            {
                                if (LstSelectCol.Count > 0)
                                {
                                    string tmpStr = "";
                                    // The name is assigned inside the loop, so the last pass
                                    // leaves the full join. Example: columns holding "N1" and "C2"
                                    // with a space separator give " N1  C2", since each part is
                                    // prefixed with a space.
                                    foreach (int tmpIndex in LstSelectCol)
                                    {
                                        int tmpColIndex = tmpIndex;
                                        if (tmpStr.Length > 0)
                                            tmpStr = tmpStr + Dl;
                                        tmpStr = tmpStr + " " + (Roster.Rows[iRow].Cells[tmpColIndex]);
                                        Map[keyValue].Name = tmpStr;
                                    }
                                }
                                else
                                {
                                    // The code is the default name. When the last index is
                                    // selected with no custom columns, Cells[1] is used. The name
                                    // is blanked when the chosen column holds the code itself, so
                                    // the code is not shown twice.
                                    Map[keyValue].Name = keyValue;
                                    //解决签到码签到中 切换名单选项 无效问题
                                    if (cboShowRoster.SelectedIndex >= cboShowRoster.Items.Count - 1)
                                    {
                                        Map[keyValue].Name = Roster.Rows[iRow].Cells[1];
                                    }
                                    else
                                    {
                                        if (Roster.Rows[iRow].Cells[cboShowRoster.SelectedIndex] == keyValue)
                                            Map[keyValue].Name = "";
                                        else
                                        {
                                            if (cboShowRoster.SelectedIndex < Roster.Columns.Count)
                                                Map[keyValue].Name = Roster.Rows[iRow].Cells[cboShowRoster.SelectedIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else//无名单文件时
                    {
                        for (int iCol = 0; iCol < Map.Count; iCol++)
                        {
                            Map[iCol].Name = "";
                        }
                    }
                }
                else
                {
                    Map.DrawID = true;
                    // IDs are drawn only when no custom columns are chosen; the assignment above
                    // is overridden straight away.
                    Map.DrawID = LstSelectCol.Count < 1;
                    if (cboShowRoster.SelectedIndex > 0 && Roster.RosterEnabled)//有Roster文件时
                    {
                        for (int iRow = 0; iRow < Roster.Rows.Count; iRow++)
                        {
                            string keyID = Roster.Rows[iRow].Cells[0] ?? "";
                            if (Map.Contains(keyID))
                            {
                                if (LstSelectCol.Count > 0)
                                {
                                    string tmpStr = "";
                                    foreach (int tmpIndex in LstSelectCol)
                                    {
                                        int iCol = tmpIndex;
                                        if (tmpStr.Length > 0)
                                            tmpStr = tmpStr + Dl;
                                        tmpStr = tmpStr + Roster.Rows[iRow].Cells[iCol];
                                        Map[keyID].Name = tmpStr;
                                    }
                                }
                                else
                                {
                                    if (cboShowRoster.SelectedIndex < Roster.Columns.Count)
                                        Map[keyID].Name = Roster.Rows[iRow].Cells[cboShowRoster.SelectedIndex];
                                }
                            }
                        }
                    }
                    else//无Roster文件时
                    {
                        for (int iCol = 0; iCol < Map.Count; iCol++)
                        {
                            Map[iCol].Name = "";
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                SystemLog.WriterLog(ex);
            }
        }
        /// <summary>
        /// 退出窗口 从下级窗口调用
        /// </summary>
        public void CloseAndFree()
        {
            // Clearing the flag first lets FormClosing allow a real close instead of hiding.
            CloseIsHide = false;
            Close();

        }

        private void btnOK_Click(object sender, EventArgs e)
        {

            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Restores the roster selection from the response settings: the last (custom) item when a
        /// column list exists, otherwise by matching the saved column name as Text. The guard keeps
        /// the change handler from opening the column picker again when the last item is selected.
        /// </summary>
        private void SetShowRosterCol()
        {
            isSetShowRoster = true;
            try
            {
                if (GlobalInfo.response.ShowMapColList.Count > 0)
                {
                    if (cboShowRoster.Items.Count > 0)
                        cboShowRoster.SelectedIndex = cboShowRoster.Items.Count - 1;

                }
                else
                {
                    try
                    {
                        cboShowRoster.Text = GlobalInfo.response.ShowMapCol;
                    }
                    catch { }
                }
            }
            catch (Exception)
            {
                if (cboShowRoster.Items.Count > 0)
                    cboShowRoster.SelectedIndex = 0;
            }
            isSetShowRoster = false;


        }

        private void picMap_DoubleClick(object sender, EventArgs e)
        {
            FullScreenChange();
        }

        private void pnlState_DoubleClick(object sender, EventArgs e)
        {
            FullScreenChange();
        }
        /// <summary>
        /// 外部来设置窗口全屏
        /// </summary>
        public void ShowFull()
        {
            // Shows the form if hidden, centers and maximizes it, and tells the vote bar the
            // detail is visible.
            if (!Visible)
                Show();
            ControlOper.CenterForm(this,true);
            WindowState = FormWindowState.Maximized;
             btnFullScreen.Text = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "NormalScreen", "退出全屏");
             if (Globals.TorteNixARSAddIn.frmVoteBar != null) 
                 Globals.TorteNixARSAddIn.frmVoteBar.DetailShow = true;
        }
        /// <summary>
        /// Only Normal takes the maximize branch, so a minimized window goes to Normal. In a
        /// slideshow, the restored window is centered horizontally above the vote bar.
        /// </summary>
        public void FullScreenChange()
        {
            if (WindowState == FormWindowState.Normal)
            {
                ControlOper.CenterForm(this, true);
                WindowState = FormWindowState.Maximized;
                btnFullScreen.Text = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "NormalScreen", "退出全屏");
                
            }
            else
            {
                WindowState = FormWindowState.Normal;
                if (IsPlayPPT)
                    Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2,
                        Screen.PrimaryScreen.Bounds.Height - Height - Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.Height);
                btnFullScreen.Text = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "FullScreen", "全屏显示");
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancels the close and hides instead while CloseIsHide is set; this also covers Escape,
        /// the exit button and the close in ShowMapStateCount.
        /// </summary>
        private void FrmVoteDetail_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseIsHide)
            {
                e.Cancel = true;
                Hide();
                if(Globals.TorteNixARSAddIn.frmVoteBar!=null) Globals.TorteNixARSAddIn.frmVoteBar.DetailShow = false;

                return;
            }
        }
        /// <summary>
        /// The position is written as "left,top,width,height", the same format FrmVoteDetail_Load
        /// reads. Write errors are swallowed, and the paging timer is stopped.
        /// </summary>
        private void FrmVoteDetail_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!IsPlayPPT && SavePos)
                {
                    string tmpStr = Left + "," + Top + "," + Width + "," + Height;
                    INIControl.GetInstances(GlobalInfo.SYSTEM_CONFIG_PATH).WriteValue("System", "ShowDetailPos", tmpStr);
                }
            }
            catch { }
            if (TmrAutoPage != null) 
                TmrAutoPage.Stop();
        }

        /// <summary>
        /// 最小化时记录当前窗口状态
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Records the window state only for a minimize command; every message is still passed
            // on to the base handler.
            if (m.Msg == WM_SYSCOMMAND)
            {
                if (m.WParam.ToInt32() == SC_MINIMIZE)
                {
                    NowWindowState = WindowState;
                }
            }
            base.WndProc(ref m);
        }

        private void btnFullScreen_Click(object sender, EventArgs e)
        {
            FullScreenChange();
        }

        #region  绘图效果
        private void InitMapLayoutAtuo_old()
        {
            if (Map == null) return;
            try
            {
                int unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 2500;
                if (cboShowData.SelectedIndex == 2)
                    unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 2000;
                else
                {
                    if (Map.Count > 500)
                        unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 1000;
                    else
                        unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 2000;

                }
                if (unitCount < 5)
                    unitCount = 5;
                Map.MaxColCount = 0;
                Map.InitUnitsLayoutAtuo(unitCount, picMap.ClientSize.Width, pnlMapBack.ClientSize.Height, picMap, 0);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex);
            }

        }
        /// <summary>
        /// Picks how many units should fit from the drawing area. Example: width 1000 and panel
        /// height 500 give 500000/5000 = 100 in the key-value view, 500000/2500 = 200 for more than
        /// 400 units, else 500000/3000 = 166. The first value is always replaced by one of these
        /// branches, and there are at least 5 units.
        /// </summary>
        private void InitMapLayoutAtuo()
        {
            if (Map == null) return;
            try
            {
                int unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 3500;
                if (cboShowData.SelectedIndex == 2)
                {
                    unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 5000;
                }
                else
                {
                    if (Map.Count > 400)
                        unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 2500;
                    else
                        unitCount = picMap.ClientSize.Width * pnlMapBack.ClientSize.Height / 3000;

                }
                if (unitCount < 5)
                    unitCount = 5;
                Map.MaxColCount = 0;
                Map.InitUnitsLayoutAtuo(unitCount, picMap.ClientSize.Width, pnlMapBack.ClientSize.Height, picMap, 0);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex);
            }

        }

        #endregion

        /// <summary>
        /// Ignored until the constructor has finished. It creates the map if needed, lays it out
        /// for the new size, and redraws.
        /// </summary>
        private void FrmVoteDetail_Resize(object sender, EventArgs e)
        {
            if (!IsInitialized) return;
            if (Map == null)
            {
                InitMap();
            }
            InitMapLayoutAtuo();
            MapDataChanged = true;
            ReDrawMap();

        }
        /// <summary>
        /// 重绘位图并显示 路线：map ==> Bitmap ==>  picmap（BackgroundImage）
        /// </summary>
        public void ReDrawMap()
        {
            // Does nothing unless data changed or picMap is gone. Counts are refreshed first, then
            // only the units visible in the scrolled panel are drawn. The flag is not cleared
            // here, so later calls keep redrawing until something clears it.
            if (!MapDataChanged) return;
            if (picMap.IsDisposed) return;
            ShowMapStateCount();
            Map.DrawVisibleUnits(picMap, pnlMapBack);
            SetBitmap();

        }
        /// <summary>
        /// Errors while assigning the bitmap are logged instead of thrown.
        /// </summary>
        private void SetBitmap()
        {
            try
            {
                if (picMap.IsDisposed) return;
                picMap.BackgroundImage = Map.Bitmap;
            }
            catch (Exception ex)
            {

                SystemLog.WriterLog (ex);
            }
        }
        #region 状态栏信息
        public void ShowMapStateCount()
        {
            // Fills the status labels from the map. Each label's Tag is the caption set in
            // InitMap, and the number is appended to it.
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            ResponseType responseType = PPTOper.GetSlideType(tmpDetailSlide);
            switch (responseType)
            {
                case ResponseType.None:
                case ResponseType.Slide:
                    lblTotal.Text = lblTotal.Tag + "0";
                    lblVoted.Text = lblVoted.Tag + "0";
                    lblNoPress.Text = lblNoPress.Tag + "0";
                    break;
                case ResponseType.SignIn:
                    // In sign-in mode, units with BrushVoted count as arrived, and the rest of
                    // VoterCount, duplicates included, count as not arrived. Example: 40 codes, 30
                    // voted and 2 duplicate give 10 not arrived.
                    int tmpVoterCount = VoterCount;
                    int tmpVotedCount = GetMapStateCount(BrushVoted);
                    int tmpNoPressCount = tmpVoterCount - tmpVotedCount;
                    SignInOkCount = tmpVotedCount;
                    lblTotal.Text = lblTotal.Tag + tmpVoterCount.ToString();
                    lblVoted.Text = lblVoted.Tag + tmpVotedCount.ToString();
                    lblNoPress.Text = lblNoPress.Tag + tmpNoPressCount.ToString();
                    if (IsRandomUIDSignIn())
                    {
                        int tmpSameCount = GetSignInSameCount();
                        mySeat1.ShowLabel(null, tmpVotedCount, null, tmpSameCount, null, tmpNoPressCount);
                        // When every code has signed in, the visible form is closed, which
                        // normally hides it because of CloseIsHide.
                        if (tmpVotedCount == VoterCount)
                        {
                            if (Visible)
                                Close();
                        }
                    }
                    break;
                default:
                    // Other types count BrushNoPress units and derive the submitted count.
                    // Example: 50 voters with 8 not pressed give 42 submitted.
                    tmpVoterCount = VoterCount;
                    tmpNoPressCount = GetMapStateCount(BrushNoPress);
                    tmpVotedCount = tmpVoterCount - tmpNoPressCount;
                    lblTotal.Text = lblTotal.Tag + tmpVoterCount.ToString();
                    lblVoted.Text = lblVoted.Tag + tmpVotedCount.ToString();
                    lblNoPress.Text = lblNoPress.Tag + tmpNoPressCount.ToString();
                    break;
            }
            if (responseType == ResponseType.Vote)
            {
                // Answers are normalized to digits, so "A" and "1" both count under "1" (yes), "2"
                // under no and "3" under abstain.
                Dictionary<string, int> tmpCount = GetMapVoteCount();
                int iYes = 0, iNo = 0, iAbs = 0;
                if (tmpCount.ContainsKey("1")) iYes = tmpCount["1"];
                if (tmpCount.ContainsKey("2")) iNo = tmpCount["2"];
                if (tmpCount.ContainsKey("3")) iAbs = tmpCount["3"];
                string tmpModeYes = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "LBYes", "赞成：");
                string tmpModeNo = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "LBNo", "反对：");
                string tmpModeAbstain = GlobalInfo.SysLanguage.LPT.ReadString(this.Name, "LBAbs", "弃权：");
                lblVoteCount.Text = tmpModeYes + iYes + "  " + tmpModeNo + iNo + "  " + tmpModeAbstain + iAbs;
            }
        }
        /// <summary>
        /// 根据指定的状态从统计产的键盘个数
        /// </summary>
        /// <param name="BrushType">状态   BrushVoted,BrushNoPress,BrushELV,BrushOffline, BrushOnline, BrushActiveKey, BrushErrorOrAbandon, BrushAnonymity</param>
        /// <returns></returns>
        public int GetMapStateCount(Brush BrushType)
        {
            // Compares brush references, so only units given exactly this brush object are
            // counted.
            int tmpCount = 0;
            for (int i = 0; i < Map.Count; i++)
            {
                if (Map[i].Brush == BrushType) tmpCount++;
            }
            return tmpCount;
        }

        private int GetSignInSameCount()
        {
            // Counts keypads, not codes: a duplicate unit with Data "3,9" adds 2.
            int tmpCount = 0;
            for (int i = 0; i < Map.Count; i++)
            {
                if (Map[i].Brush == BrushSameCode)
                {
                    string[] tmpNos = Map[i].Data.Split(',');
                    tmpCount += tmpNos.Length;
                }
            }
            return tmpCount;
        }

        /// <summary>
        /// 赞成，反对，弃权数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, int> GetMapVoteCount()
        {
            // Every unit is counted under its normalized data, including the empty value for units
            // that did not answer.
            Dictionary<string, int> tmpDic = new Dictionary<string, int>();
            for (int i = 0; i < Map.Count; i++)
            {
                string tmpData = Map[i].Data;
                tmpData = PPTOper.FormartABCNum(tmpData);
                if (tmpDic.ContainsKey(tmpData))
                {
                    tmpDic[tmpData] = tmpDic[tmpData] + 1;
                }
                else
                    tmpDic.Add(tmpData, 1);
            }
            return tmpDic;
        }

        /// <summary>
        /// 赞成，反对，弃权数
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<string>> GetMapVoteCountName()
        {
            // Groups unit captions by normalized answer, using the ID when a unit has no name;
            // btnReportVote_Click builds its columns from this.
            Dictionary<string, List<string>> tmpDic = new Dictionary<string, List<string>>();
            for (int i = 0; i < Map.Count; i++)
            {
                string tmpData = Map[i].Data;
                tmpData = PPTOper.FormartABCNum(tmpData);
                string tmpName = Map[i].Name;
                if (string.IsNullOrEmpty(tmpName)) tmpName = Map[i].ID;
                if (tmpDic.ContainsKey(tmpData))
                    tmpDic[tmpData].Add(tmpName);
                else
                    tmpDic.Add(tmpData, new List<string> { tmpName });
            }
            return tmpDic;
        }
        #endregion

        private void FrmVoteDetail_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so Escape reaches the form from any child control, and Close then
            // goes through FormClosing.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    return;
            }
        }

        private void MoveForm(Control ctl)
        {
            // Releasing the mouse capture and then sending a caption click makes Windows drag the
            // window as if its title bar had been pressed.
            ReleaseCapture();
            SendMessage(ctl.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }



        private void picMap_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void picMap_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void picMap_Click(object sender, EventArgs e)
        {
        }

        private void cboShowData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while InitMap rewrites the items. Otherwise it rebuilds the map and moves
            // focus to the panel so wheel scrolling reaches the map.
            if (isSetCboShowData) return;
            InitMap();
            pnlMapBack.Select();
        }

        private void cboShowRoster_SelectedIndexChanged(object sender, EventArgs e)
        {
            //在Changed事件中设置SelectedIndex属性而触发的Changed事件忽略
            if (isSetShowRoster) return;
            // The last item opens the column picker: two or more columns are saved as a list,
            // exactly one as a single column, and none changes nothing. SetShowRosterCol then
            // reselects. Any other item saves its text and clears the custom list.
            if (cboShowRoster.Items.Count > 0)
            {
                if (cboShowRoster.SelectedIndex == cboShowRoster.Items.Count - 1)
                {
                    FrmShowCol tmpFrmShowCol = new FrmShowCol();
                    tmpFrmShowCol.ShowDialog();
                    if (tmpFrmShowCol.LstShowCol.Count > 1)
                        GlobalInfo.response.ShowMapColList = tmpFrmShowCol.LstShowCol;
                    else if (tmpFrmShowCol.LstShowCol.Count == 1)
                        GlobalInfo.response.ShowMapCol = tmpFrmShowCol.LstShowCol[0];
                    SetShowRosterCol();
                }
                else
                {
                    GlobalInfo.response.ShowMapCol = cboShowRoster.Text;
                    GlobalInfo.response.ShowMapColList = new List<string>();
                }
            }
            InitMapName();
            MapDataChanged = true;
            ReDrawMap();
            pnlMapBack.Select();
        }
        private void chkShowData_CheckedChanged(object sender, EventArgs e)
        {
            // The hidden checkbox mirrors the combo: checked selects view 2, unchecked view 0, and
            // the combo's handler then rebuilds the map.
            if (chkShowData.Checked)
            {
                if (cboShowData.SelectedIndex != 2)
                    cboShowData.SelectedIndex = 2;
            }
            else
            {
                if (cboShowData.SelectedIndex != 0)
                    cboShowData.SelectedIndex = 0;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Hidden debug button that shows the fonts of the form and of the main labels.
            MessageBox.Show(Name + "  " + Font.ToString() + "\r\n"
                + lblTotal.Name + "  " + lblTotal.Font.ToString() + "\r\n"
                + lblVoted.Name + "  " + lblVoted.Font.ToString() + "\r\n"
                + lblNoPress.Name + "  " + lblNoPress.Font.ToString() + "\r\n"
                + chkShowData.Name + "  " + chkShowData.Font.ToString() + "\r\n");
        }

        private void pnlMapBack_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling changes which units are visible, so the visible part is drawn again.
            ReDrawMap();
        }



        private void btnReportVote_Click(object sender, EventArgs e)
        {
            // Exports the vote result to a new Excel sheet: a header row "option:count" for the
            // three options, then the names under each option, one per row.
            Microsoft.Office.Interop.PowerPoint.Slide tmpDetailSlide = GetDetailSlide();
            ResponseType responseType = PPTOper.GetSlideType(tmpDetailSlide);
            TagSet tagSet = new TagSet(tmpDetailSlide.Tags);
            if (responseType != ResponseType.Vote) return;
            Dictionary<string, List<string>> tmpDic = GetMapVoteCountName();
            int count1 = 0, count2 = 0, count3 = 0;
            if (tmpDic.ContainsKey("1")) count1 = tmpDic["1"].Count;
            if (tmpDic.ContainsKey("2")) count2 = tmpDic["2"].Count;
            if (tmpDic.ContainsKey("3")) count3 = tmpDic["3"].Count;
            // MaxCount is the largest group with a non-empty answer, which sets the number of
            // rows. Example: groups of 5, 2 and 7 give 7 name rows plus the header, 8 in all.
            int MaxCount = 0;
            foreach (KeyValuePair<string, List<string>> item in tmpDic)
            { if (!string.IsNullOrEmpty(item.Key) && item.Value.Count > MaxCount) MaxCount = item.Value.Count; }


            ExcelOper excelOper = new ExcelOper();
            excelOper.NewExcel();
            Microsoft.Office.Interop.Excel.Worksheet worksheet = excelOper.GetSheetByNum(1);
            worksheet.Name = btnReportVote.Text;
            object[,] data = new object[MaxCount + 1, 3];
            // Option captions come from the slide, falling back to the default three captions for
            // a vote.
            string[] strValues = PPTOper.GetOptionTextBySlide(tmpDetailSlide);
            if (strValues == null)
                strValues = PPTOper.GetOptionText(responseType, 3);
            data[0, 0] = strValues[0] + ":" + count1;
            data[0, 1] = strValues[1] + ":" + count2;
            data[0, 2] = strValues[2] + ":" + count3;
            for (int iRow = 0; iRow < MaxCount; iRow++)
            {
                int Row1 = iRow + 1;
                for (int iCol = 1; iCol <= 3; iCol++)
                {
                    string colStr = iCol.ToString();
                    if (tmpDic.ContainsKey(colStr))
                    {
                        // Cells below the end of a shorter group stay null. Line breaks in
                        // multi-column names are replaced by spaces so each name stays on one row.
                        if (!(Row1 > tmpDic[colStr].Count))
                        {

                            string tmpStr = tmpDic[colStr][iRow].Replace("\r\n", " ");
                            data[Row1, iCol - 1] = tmpStr;
                        }
                    }
                }
            }
            ExcelOper.ExportArrayToSheet(worksheet, data, 1, 1);

            Microsoft.Office.Interop.Excel.Range tmpRange = null;
            // Header cells take the slide's option colors in order, and all three columns are set
            // to width 30.
            for (int j = 1; j <= 3; j++)
            {
                tmpRange = ExcelOper.GetRange(worksheet, 1, j, 1, j);
                ExcelOper.SetRangeTextColor(tmpRange, FrmChartSet.GetTagSetColor(tagSet, j - 1));
                tmpRange = ExcelOper.GetRange(worksheet, 1, j, MaxCount + 1, j);
                tmpRange.ColumnWidth = 30;
            }
            Color tmpColor1 = Color.FromArgb(184, 204, 228);
            Color tmpColor2 = Color.FromArgb(219, 229, 241);
            // Body rows alternate between two fills, with even sheet rows taking the first color,
            // starting at row 2 under the header.
            for (int i = 2; i <= MaxCount + 1; i++)
            {
                tmpRange = ExcelOper.GetRange(worksheet, i, 1, i, 3);
                if (i % 2 == 0)
                    ExcelOper.SetRangeColor(tmpRange, tmpColor1.ToArgb());
                else
                    ExcelOper.SetRangeColor(tmpRange, tmpColor2.ToArgb());
            }
            tmpRange = ExcelOper.GetRange(worksheet, 1, 1, MaxCount + 1, 3);
            ExcelOper.SetRangeTextFont(tmpRange, "", true);
            tmpRange = ExcelOper.GetRange(worksheet, 1, 1, 1, 3);
            tmpRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter;
            excelOper.ShowExcel(false);
        }

        #region 导入文件
        //LorlaZo语音回应数据导入入口
        private void btnImportData_Click(object sender, EventArgs e)
        {
            // Reads the first sheet of the chosen workbook and closes it in finally even when
            // reading fails. Rows after the first, with both the ID and the value cells non-empty,
            // go through the same response handler as live data. The vote is then started or the
            // data saved and refreshed, and the map and chart are rebuilt. Errors are logged.
            try
            {
                OpenFileDialog tmpOpenDialog = new OpenFileDialog();
                tmpOpenDialog.Filter = "Excel(*.xls;*.xlsx)|*.xls;*.xlsx";
                if (tmpOpenDialog.ShowDialog() != DialogResult.OK) return;
                string pstrPath = tmpOpenDialog.FileName;
                ExcelOper tmpExcel = new ExcelOper();
                tmpExcel.OpenExcel(pstrPath);
                string[,] tmpData;
                try { tmpData = tmpExcel.ImportToSheetBySheetNum(1); }
                finally { tmpExcel.CloseExcel(); }
                //计算导入的行列
                int row = tmpData.GetLength(0);
                int col = tmpData.GetLength(1);
                // Fewer than two columns imports nothing, but the save, refresh and redraw steps
                // below still run.
                if (col >= 2) //返回的数据列数小于2时不是所需的数据格式，不导入
                {
                    for (int i = 1; i < row; i++)
                    {
                        if (!string.IsNullOrEmpty(tmpData[i, 0]) && !string.IsNullOrEmpty(tmpData[i, 1]))
                        {
                            ResponsePar tmpObjResponsePar = new ResponsePar();
                            tmpObjResponsePar.KeyID = tmpData[i, 0]; //用Tag表：对应9026A的DeviceID 
                            tmpObjResponsePar.KeyValue = tmpData[i, 1]; //用Tag表：对应9026A的KeyValue（数据信息）
                            tmpObjResponsePar.Speed = 0;
                            GlobalInfo.response.Busines_ResponseEventHander(tmpObjResponsePar);
                        }
                    } //提取表格内容放到数组里
                }
                // Importing before the vote starts starts it. Otherwise the imported data is saved
                // and the refresh tick is run by hand.
                if (Globals.TorteNixARSAddIn.PPTShow.IsShowSlide && Globals.TorteNixARSAddIn.frmVoteBar!=null)
                {
                    if (!Globals.TorteNixARSAddIn.frmVoteBar.IsVoteStart )
                    {
                        //在概要数据处于未开始状态下导入数据 回应统计数据保存 开始概要回应数据
                        Globals.TorteNixARSAddIn.frmVoteBar.VoteStart(false);
                    }
                    else
                    {
                        GlobalInfo.response.SaveResponseData();
                        GlobalInfo.response.tmrRefresh_Tick(null, null);
                    }
                }
                else
                {
                    GlobalInfo.response.SaveResponseData();
                    GlobalInfo.response.tmrRefresh_Tick(null, null);
                }
                InitMap();
                GlobalInfo.response.RefreshChart();

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex);
            }

        }


        #endregion

        private void chkShowNoSignInOK_CheckedChanged(object sender, EventArgs e)
        {
            // The "only not signed in" filter applies to the seat grid, which is shown only in
            // random-UID mode.
            if (IsRandomUIDSignIn())
            {
                MySeatUpdate();
            }
        }

    }



}
