/*
 * Connects to base stations through Program.SDK, shows the selected base's ID, channel, buzzer
 * mode and keypad range, runs timed keypad-ID writing and keypad reading, and answers requests
 * from a local service by filling a Param reply. DicBaseConnectOK caches one BasePar per connected
 * base, DicBaseRadioButton maps base IDs to the radio buttons in pnlBaseRadioButton, and the
 * checked button decides which cached base the labels and status strip show. Connection events add
 * or drop cache entries and recolour buttons; base events write parsed values into the cached
 * BasePar and refresh the screen only for the selected base. DicSevRes queues values under a lock
 * until the next service reply takes them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProService;
using KingLib;
using System.IO.Ports;
using System.Runtime.InteropServices;
using JalveVio;
using ToolKit.Properties;

namespace ToolKit
{
	public partial class FrmMain : Form
	{
        /// <summary>
        /// Imports from user32 for setting and reading the foreground window; the comment between
        /// the attribute and the declaration does not separate them.
        /// </summary>
        [DllImport("user32.dll ")]
        //窗口名
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();


        /// <summary>
        /// Passed as the second argument to MyNumList.GetNumRange when the connection text is
        /// turned into base IDs, both when connecting and when building the radio buttons.
        /// </summary>
        public static int MaxBaseCount = 12;

        private MyService Sev = null;
        /// <summary>
        /// Values queued for the service; Sev_OnGetData copies them into its next reply and clears
        /// them, and StopVoteServer adds "VoteStop". Every reader and writer locks on this
        /// dictionary itself.
        /// </summary>
        private Dictionary<string, object> DicSevRes = new Dictionary<string, object>();
    
        /// <summary>
        /// Base ID to its radio button in pnlBaseRadioButton. Key 0 is the "?" placeholder used
        /// when the connection text gives no IDs.
        /// </summary>
        private Dictionary<int, RadioButton> DicBaseRadioButton = new Dictionary<int, RadioButton>();
        /// <summary>
        /// True when the connection text gave no base IDs; SetBaseRadioButtonState then rekeys the
        /// single placeholder button to whatever base ID it is called with.
        /// </summary>
        private bool IsAutoOneBase = false;

        public FrmMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When the program runs in the background the window is hidden right after it first
        /// appears; otherwise it is brought forward. Opacity is set to full in both cases.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            if (Program.RunBack)
                this.Hide();
            else
                Activate();
            Opacity = 1.0;

        }
        /// <summary>
        /// Passed to MyLanguage.InitLan together with the form.
        /// </summary>
        private List<Control> LstLanRemove = new List<Control>();

        /// <summary>
        /// Handles base replies for mode 3 (sInfo "channel,buzzer") and mode 4 (sInfo "min,max").
        /// Nothing happens for an ID missing from DicBaseConnectOK. Parsed values go straight into
        /// the cached BasePar through out arguments, so the cache updates even for unselected
        /// bases, while labels change only for the selected one. A failed int.TryParse still writes
        /// 0 into the field.
        /// </summary>
        void Pvs_BaseEvent(short ID, short iMode, string sInfo)
        {
            BasePar basePar = GetBaseVal(ID);
            string[] Ss;
            switch (iMode)
            {
                // Example: sInfo "26,1" sets BaseChannel 26 and BuzzerMode 1, which checks the Off
                // radio. After parsing, this case sends BaseCmd type 2 with "1" to the same base.
                case 3:
                    if (basePar != null)
                    {
                        if (IsSelectRadioBaseID(basePar.BaseID))
                        {
                            grpBaseID.Enabled = true;
                            lblBaseID.Text = basePar.BaseID.ToString();
                        }


                        //频点
                        Ss = sInfo.Split(',');
                        if(Ss.Length>0)
                        if (int.TryParse(Ss[0], out basePar.BaseChannel))
                        {
                            if (IsSelectRadioBaseID(basePar.BaseID))
                            {
                                grpBaseChannel.Enabled = true;
                                lblBaseChannel.Text = basePar.BaseChannel.ToString();
                                ShowTssBaseChannel();
                            }
                        }


                        //蜂鸣器模式
                        if (Ss.Length > 1)
                            if (int.TryParse(Ss[1], out basePar.BuzzerMode))
                            {
                                if (IsSelectRadioBaseID(basePar.BaseID))
                                {
                                    grpBuzzerMode.Enabled = true;

                                    // Raised around the radio change so BuzzerMode_CheckedChanged
                                    // returns early and the value just read is not sent back to
                                    // the base as a write. This line and the one after the radio
                                    // change are the only places IsReadPar is cleared.
                                    IsReadPar = true;
                                    if (basePar.BuzzerMode == 0)
                                        rbtBuzzerModeOn.Checked = true;
                                    else if (basePar.BuzzerMode == 1)
                                        rbtBuzzerModeOff.Checked = true;
                                    IsReadPar = false;

                                }
                            }


                        //基带信息
                        Program.SDK.Pvs.BaseCmd((short)basePar.BaseID, 2, "1");
                      
                    }
                    break;
                // Both bounds must parse; because of the short-circuit, if the first fails the
                // second is not tried and KeyIDMin is left at 0.
                case 4:
                    //键盘范围
                    if (basePar != null)
                    {
                        Ss = sInfo.Split(',');
                        if (Ss.Length>1)
                        if (int.TryParse(Ss[0], out basePar.KeyIDMin) && int.TryParse(Ss[1], out basePar.KeyIDMax))
                        {
                            if (IsSelectRadioBaseID(basePar.BaseID))
                            {
                                grpKeypadZone.Enabled = true;
                                lblKeypadZoneFrom.Text = basePar.KeyIDMin.ToString();
                                lblKeypadZoneTo.Text = basePar.KeyIDMax.ToString();
                                ShowTssKeypadZone();
                            }

                        }
                      
                    }
                    break;
                
            }
        
        }

        /// <summary>
        /// Handles a keypad reply; the keypad ID always goes to lblKeypadIDRead. In write mode the
        /// next ID to write is advanced, and in read mode the grid rows registered in DicKeyParRow
        /// are filled; other modes stop after the label.
        /// </summary>
        void Pvs_KeyEvent(short ID, short iMode, string sInfo)
        {
            lblKeypadIDRead.Text = ID.ToString();
            // Restarting the timer at 600 ms puts a gap after each answered write;
            // StartKeypadReadWrite(1) starts it at 200 ms, so once a keypad answers, writes repeat
            // at the slower rate.
            if (KeypadReadWriteMode == 1)
            {
                if (tmrReadWriteKey.Enabled)
                {
                    tmrReadWriteKey.Stop();
                    tmrReadWriteKey.Enabled = false;
                    tmrReadWriteKey.Interval = 600;
                    tmrReadWriteKey.Enabled = true;
                }  

                try
                {
                    // Example: keypad 15 answers, so the next ID offered is 16. Past the control's
                    // Maximum of 9999 the setter throws and the catch leaves the old value.
                    numKeypadIDSet.Value = ID + 1;                    
                }
                catch
                { 
                    
                }
            }
            else if (KeypadReadWriteMode == 2 )
            {
                int KeyID = ID;
                int off_time = 0;
                // sInfo holds comma-separated fields; the second one is taken as the off time and
                // stays 0 if it does not parse.
                string[] SS = sInfo.Split(',');
                if (DicKeyParRow.ContainsKey("KeyID"))
                    dgvKeypadInfo.Rows[DicKeyParRow["KeyID"]].Cells[1].Value = KeyID;
                
                if (SS.Length >= 2)
                {
                    int.TryParse(SS[1], out off_time);
                    
                    if (DicKeyParRow.ContainsKey("OffTime"))
                        dgvKeypadInfo.Rows[DicKeyParRow["OffTime"]].Cells[1].Value = off_time;
                }
            }
        }

        
        
        /// <summary>
        /// Applies the selected language to the form, its tray menu and, if it is open, the keypad
        /// test window.
        /// </summary>
        private void InitLan()
        {
            MyLanguage.InitLan(this, LstLanRemove, new LanText());
            MyLanguage.InitLan(menuMain, null, null);
            
            if (FmKeyTest != null && !FmKeyTest.IsDisposed)
                MyLanguage.InitLan(FmKeyTest, null, null);
        }
       
        /// <summary>
        /// Builds the reply to one service request. StopServer clears background running and, if
        /// the window is hidden, schedules Close and returns an empty reply. Otherwise the reply
        /// always carries BaseConnectOkIDs, then any queued DicSevRes values, then answers to the
        /// flags present in e.Pa, checked in a fixed order.
        /// </summary>
        private void Sev_OnGetData(Param e, out Param res)
        {
            res = new Param();
          
            if (e.Pa.ContainsKey("StopServer"))
            {
                // Clearing RunBack first lets FrmMain_FormClosing allow the close instead of
                // hiding the window again.
                Program.RunBack = false;

                //如果不在后台运行
                if (!this.Visible)
                {
                    // When stopped while hidden, the form closes on its own thread after this
                    // reply, and the rest of the request is not processed.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        Close();
                    });
                    return;
                }
            }
            
            if (e.Pa.ContainsKey("StartServer"))
            {
                Program.RunBack = true;
                
            }
            
            //初始化状态
            res.Pa.Add("BaseConnectOkIDs", Program.SDK.BaseConnectOkIDs());


            //处理需要传出去的参数
            lock (DicSevRes)
            if (DicSevRes.Count > 0)
            {
                // Copying and clearing under the same lock means each queued value goes out in
                // exactly one reply.
                foreach (KeyValuePair<string, object> SS in DicSevRes)
                    res.Pa.Add(SS.Key, SS.Value);
                DicSevRes.Clear();
            }

            //显示应用程序
            if (e.Pa.ContainsKey("ShowToolKit"))
            {
                // Invoke waits until ShowForm has run on the form's thread before the reply
                // continues.
                this.Invoke((MethodInvoker)delegate
                {
                    ShowForm();
                });
            }


            //----------------------主机请求-------------
            if (e.Pa.ContainsKey("GetRequestPress"))
            { 
                // Added only when non-empty, so a reply without this key means no requests were
                // pressed.
                Dictionary<string, string> requestPress = Program.SDK.GetRequestPress();
                if (requestPress.Count > 0)
                    res.Pa.Add("GetRequestPress", MyService.SerializeObj(requestPress));
            }


            //-极速抢答--
            if (e.Pa.ContainsKey("EnableRequest"))
            { 
                // Only the string "1" enables; any other value, including a missing conversion
                // result, disables.
                Program.SDK.EnableRequest(Convert.ToString(e.Pa["EnableRequest"]) == "1");
            }

            //-开始投票--
            if (e.Pa.ContainsKey("StartVote"))
            {
                // Runs synchronously so the vote commands are already sent when the reply is
                // returned.
                this.Invoke((MethodInvoker)delegate
                {
                    OnSevStartVote(e);
                });
            }

            //获取键盘按键
            if (e.Pa.ContainsKey("GetKeyPress"))
            {
                Dictionary<string, KeyData> keyPress = Program.SDK.GetKeyPress();
                if (keyPress.Count > 0)
                    res.Pa.Add("GetKeyPress", MyService.SerializeObj(keyPress));                
            }
        }

        /// <summary>
        /// Maps the StartVote name to a VoteStartType and a VoteMode command. Parameters are read
        /// with (int) casts, so they must be boxed ints and present, or a cast or missing-key
        /// exception is thrown. An unknown name does nothing. "Stop" only clears VoteStart and does
        /// not queue "VoteStop".
        /// </summary>
        private void OnSevStartVote(Param e)
        {
            bool IsStartVote = false;
            switch (Convert.ToString(e.Pa["StartVote"]))
            {
                case "SignIn":
                    IsStartVote = true;
                    int SignInMode = (int)e.Pa["SignInMode"];
                    Program.SDK.VoteStartType = VoteType.SignIn;
                    if (SignInMode == 1)
                        Program.SDK.Pvs.VoteMode(6, "1,0,0,9");//编组-签到
                    else
                        Program.SDK.Pvs.VoteMode(1, "1,0,0,0");

                    break;

                case "Choices":
                    IsStartVote = true;
                    Program.SDK.VoteStartType = VoteType.Choices;
                    //单选和多选
                    int OptionsMode = (int)e.Pa["OptionsMode"];
                    // Example: OptionsMode 1, ChoicesCount 4, ChoicesLimit 2 gives VoteMode(5,
                    // "2,4,2,0"); OptionsMode 0 would start the string with 1.
                    int VoteModeType = OptionsMode == 0 ? 1 : 2;

                    int ChoicesCount = (int)e.Pa["ChoicesCount"];
                    int ChoicesLimit = (int)e.Pa["ChoicesLimit"];

                    Program.SDK.Pvs.VoteMode(5, VoteModeType + "," + ChoicesCount + "," + ChoicesLimit + ",0");

                    break;

                case "Sequence":
                    IsStartVote = true;
                    Program.SDK.VoteStartType = VoteType.Sequence;
                    //排序和片选
                    OptionsMode = (int)e.Pa["OptionsMode"];
                    // Example: OptionsMode 0, OrderCount 5, OrderLimit 3 gives VoteMode(5,
                    // "3,5,3,0").
                    VoteModeType = OptionsMode == 0 ? 3 : 4;

                    int OrderCount = (int)e.Pa["OrderCount"];
                    int OrderLimit = (int)e.Pa["OrderLimit"];

                    Program.SDK.Pvs.VoteMode(5, VoteModeType + "," + OrderCount + "," + OrderLimit + ",0");
                    break;

                case "Number":
                case "Election": //多人投票：数字键输入候选人编号
                    IsStartVote = true;
                    Program.SDK.VoteStartType = VoteType.Number;
                    Program.SDK.Pvs.VoteMode(6, "1,0,0,9"); //数字短信

                    break;
                case "Cloze":
                    IsStartVote = true;
                    // Cloze uses the same vote type and command as Number.
                    Program.SDK.VoteStartType = VoteType.Number;
                    Program.SDK.Pvs.VoteMode(6, "1,0,0,9");//数字短信
                    break;

                case "TrueFalse": //判断：两项单选
                case "Vote": //投票：VoteMode 0 两项，1 三项，单选
                    IsStartVote = true;
                    Program.SDK.VoteStartType = VoteType.Choices;
                    // VoteMode 1 gives "1,3,1,0"; an absent key or any other value gives
                    // "1,2,1,0".
                    Program.SDK.Pvs.VoteMode(5, "1," + (e.Pa.ContainsKey("VoteMode") && (int)e.Pa["VoteMode"] == 1 ? 3 : 2) + ",1,0");
                    break;

                case "RushAnswer":
                    IsStartVote = true;
                    Program.SDK.VoteStartType = VoteType.RushAnswer;
                    Program.SDK.Pvs.VoteMode(6, "6,0,0,0");//抢答

                    break;


                case "Stop":
                    Program.SDK.VoteStart = false;// 停止投票
                    break;
            }

            if (IsStartVote)
            {
                // StopCmd runs first: it ends any earlier vote (queueing "VoteStop"), the keypad
                // test and keypad read/write before the new vote is marked started.
                StopCmd();//关闭命令的执行
                Program.SDK.VoteStartMode = 1;
                //设置修改方式
                if (e.Pa.ContainsKey("VoteModifyMode"))
                    Program.SDK.VoteModifyMode = (int)e.Pa["VoteModifyMode"];
                //设置记名方式
                if (e.Pa.ContainsKey("VoteSecrecyMode"))
                    Program.SDK.VoteSecrecyMode = (int)e.Pa["VoteSecrecyMode"];

                
                Program.SDK.VoteStart = true;
            }
        }
        
        /// <summary>
        /// TryGetFont receives the current font and a list of candidate names; the language label
        /// then shares the resulting font with the combo box.
        /// </summary>
        private void SetCboLanFont()
        {
            cboLan.Font = Program.TryGetFont(cboLan.Font, new string[] { "Arial Unicode MS", "MS PGothic", "Calibri" });
            lblLan.Font = cboLan.Font;
        }

        /// <summary>
        /// Rebuilds the base buttons from the ID text. Example: IDs 3,1,2 become buttons 1, 2, 3 at
        /// Left 0, 48 and 96. No IDs gives one "?" button keyed 0 and turns on auto mode. Every new
        /// button starts in the disconnected colour.
        /// </summary>
        private void InitBaseRadioButton(string BaseIDs)
        {
            //初始化列表
            List<int> lstID = MyNumList.GetNumRange(BaseIDs, MaxBaseCount);
            if (lstID.Count > 0)
            {
                lstID = lstID.OrderBy(o => o).ToList();
                IsAutoOneBase = false;
            } 
            else
            {
                lstID.Add(0);
                IsAutoOneBase = true;
            }

            //清除旧控件
            foreach (KeyValuePair<int, RadioButton> ss in DicBaseRadioButton)
            {
                // The handler is detached before removal and disposal so the old buttons cannot
                // raise CheckedChanged into this form.
                ss.Value.CheckedChanged -= new System.EventHandler(this.BaseRadioButton_CheckedChanged);
                pnlBaseRadioButton.Controls.Remove(ss.Value);
                ss.Value.Dispose();
                // Each button owns the Font created for it below, so that font is disposed along
                // with it.
                ss.Value.Font.Dispose();
            }
            DicBaseRadioButton.Clear();

           
            //增加新的按钮
            int i = 1;
            foreach (int id in lstID)
            {
                RadioButton rbt = new RadioButton();
                pnlBaseRadioButton.Controls.Add(rbt);
                if (id > 0)
                    rbt.Text = id.ToString();
                else
                    rbt.Text = "?";

                rbt.Tag = id;
                rbt.AutoSize = true;
                rbt.CheckAlign = ContentAlignment.MiddleLeft;
                rbt.Font = new Font(rbt.Font.Name, 12, FontStyle.Bold);
                // Under Mono an auto-sized RadioButton keeps its default width (104 px) and covers
                // the next button, so each is made as wide as its text.
                rbt.ForeColor = Color.FromArgb(0, 125, 0);
                // Under Mono an auto-sized RadioButton keeps its default width (104 px) and covers the next
                // button, so each is made as wide as its text.
                rbt.Width = rbt.PreferredSize.Width;

                DicBaseRadioButton.Add(id, rbt);
                
                
                rbt.Top = lblBaseConnState.Top-4;
                // Buttons are placed a fixed 48 px apart from the panel's left edge, whatever
                // their text width.
                rbt.Left = 48 * (i-1);
                rbt.Visible = true;
                
                rbt.CheckedChanged += new System.EventHandler(this.BaseRadioButton_CheckedChanged);

                SetBaseRadioButtonState(id, false);
                i++;
            }
           

        }

        /// <summary>
        /// 设置基站断开或连接的状态
        /// </summary>
        private void SetBaseRadioButtonState(int BaseID,bool IsConnect)
        {
            //如果单基站，而BaseID＝0，应该是自动识别的情况
            if (IsAutoOneBase && DicBaseRadioButton.Count == 1)
            {
                // In auto mode the lone button takes the reported ID as its key, text and Tag.
                // Example: base 5 connects, so key 0 and "?" become key 5 and "5"; a later call
                // with 0 turns it back into "?".
                KeyValuePair<int, RadioButton> first = DicBaseRadioButton.First();
                DicBaseRadioButton.Remove(first.Key);
                DicBaseRadioButton.Add(BaseID, first.Value);
                
                first.Value.Text = BaseID > 0 ? BaseID.ToString() : "?";
                first.Value.Width = first.Value.PreferredSize.Width;
                first.Value.Tag = BaseID;
            }


            // IDs without a button are ignored; connected is green, disconnected red.
            if (DicBaseRadioButton.ContainsKey(BaseID))
            {
                DicBaseRadioButton[BaseID].ForeColor = IsConnect ? Color.Green : Color.Red;
            }
        }
        /// <summary>
        /// 如果原来没有选择中的话，自动选择一个基站的按钮
        /// </summary>
        private void SelectBaseRadioButton()
        {
            // With a button already checked, its handler is run again to refresh the display.
            // Otherwise the first enabled button in dictionary order is checked, which raises
            // CheckedChanged itself. When none is enabled, First throws and the catch leaves
            // nothing selected.
            if (DicBaseRadioButton.Count < 1)
                return;

            foreach (KeyValuePair<int, RadioButton> rbt in DicBaseRadioButton)
            {
                if (rbt.Value.Checked)
                {
                    BaseRadioButton_CheckedChanged(rbt.Value, null);
                    return;
                }
            }
           //选择第一个有效的按钮
            try
            {
                KeyValuePair<int, RadioButton> SelEn = DicBaseRadioButton.First(o => o.Value.Enabled);
                SelEn.Value.Checked = true;
            }
            catch
            { 
            }
           
        }


        /// <summary>
        /// IsLoading makes the language combo ignore changes. IsReadPar makes the buzzer radios
        /// ignore changes made by code.
        /// </summary>
        private bool IsLoading = false;
        private bool IsReadPar = false;

        /// <summary>
        /// Only the button becoming checked does work; the one being unchecked also raises this
        /// event and is skipped.
        /// </summary>
        private void BaseRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rbtChk = sender as RadioButton;
            if (rbtChk.Checked)
            {
                int BaseID = (int)rbtChk.Tag;

                // The checked button is rbtChk, so ShowBase is the cached entry for BaseID
                // whenever that base is in DicBaseConnectOK.
                BasePar ShowBase = GetBaseValShow();
                if (DicBaseConnectOK.ContainsKey(BaseID))
                {
                    // Left set until a mode-3 base event with a buzzer field for the selected base
                    // clears it, so buzzer clicks are ignored until the base's values have been
                    // read back.
                    IsReadPar = true; //初始化的时候不能修改了
                    Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 1, "1");
                    //读取基站

                }

                if (IsDisConnect)
                    ShowTssBaseConnect(0);
                else if (DicBaseConnectOK.ContainsKey(BaseID))
                    ShowTssBaseConnect(1);
                else
                    ShowTssBaseConnect(-1);

                // Passing the status text just written keeps it, while the panels are cleared and
                // disabled until fresh base events fill them.
                ClearBaseInfo(tssBaseConnect.Text, false);
            }
        }
       
        private void ShowVersion()
        {
            this.Text = Application.ProductName + "  V" + Application.ProductVersion;
        
        }

        

        /// <summary>
        /// Stores the chosen language, saves it, then reapplies texts, the title and the status
        /// strip and grid labels.
        /// </summary>
        private void cboLan_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading)
                return;
            KingLib.MyLanguage.LanCfg.SelectLanName = cboLan.Text;
            MyLanguage.SaveLanCfg();
            InitLan();
            ShowVersion();
            UpdateLan();
        }

       
     
        
        private void BuildLan()
        { 
        }

        /// <summary>
        /// Stops running commands, closes the service and waits 100 ms through Program.Delay.
        /// </summary>
        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            StopCmd();

            ProService.MyService.CloseService();//关闭服务器；
            Program.Delay(100);
           
        }


        /// <summary>
        /// 判断选择的基站号是否是本基站
        /// </summary>
        /// <returns></returns>
        private bool IsSelectRadioBaseID(int BaseID)
        {
            // True only when the base has a button and that button is checked.
            return DicBaseRadioButton.ContainsKey(BaseID) && DicBaseRadioButton[BaseID].Checked;
        }

        /// <summary>
        /// Handles connection changes. State 1 with a positive ID caches the base, turns it green,
        /// makes sure a button is selected and shows the base if selected. Other states drop every
        /// base (state -3 or a manual disconnect) or just this one, then update the status and stop
        /// running work.
        /// </summary>
        private void SDK_OnBaseConnect(BasePar par)
        {
            if (par.BaseState == 1)
            {
                if (par.BaseID > 0)
                {
                    // Only the first BasePar for an ID is kept; later ones with the same ID do not
                    // replace it, so base events keep writing into the first object.
                    if (!DicBaseConnectOK.ContainsKey(par.BaseID))
                        DicBaseConnectOK.Add(par.BaseID, par);
           
                    SetBaseRadioButtonState(par.BaseID, true);

                    SelectBaseRadioButton();


                    if (IsSelectRadioBaseID(par.BaseID))
                    {
                        grpBaseID.Enabled = true;
                        lblBaseID.Text = par.BaseID.ToString();
                        ShowTssBaseConnect(1);
                    }

                    tssBaseConnect.Text += "  ";
                }
            }
            else 
            {
                // In auto mode the call with 0 resets the placeholder button to "?" before
                // colouring it.
                if (par.BaseState == -3 || IsDisConnect)
                {
                    DicBaseConnectOK.Clear();
                    if (IsAutoOneBase)
                    {
                        SetBaseRadioButtonState(0, false);
                    }
                    else
                    {
                        List<int> keys = DicBaseRadioButton.Keys.ToList();
                        foreach (int key in keys)
                        { 
                            SetBaseRadioButtonState(key, false);
                        }
                    }
                }
                else if (par.BaseID > 0) 
                {
                    if (DicBaseConnectOK.ContainsKey(par.BaseID))
                        DicBaseConnectOK.Remove(par.BaseID);
                    SetBaseRadioButtonState(par.BaseID, false);
                }


                if (IsDisConnect)
                {
                    ClearBaseInfo(LanText.ConnectIsColse, false);
                    ShowTssBaseConnect(0);
                    StopCmd();
                }
                else
                {
                    if (IsSelectRadioBaseID(par.BaseID))
                    {
                        ShowTssBaseConnect(-1);
                        ClearBaseInfo(LanText.ConnectIsLost, false);
                    }
                    // When no base is left, running read/write or keypad test is stopped, and
                    // StopCmd shows the message only if one of them was running.
                    if (DicBaseConnectOK.Count < 1)
                    {
                        ShowTssBaseConnect(-1);
                        StopCmd(LanText.ConnectIsColse);
                    }   
                }
            }
        }


        /// <summary>
        /// Acts only while a vote is running; the empty "VoteStop" value tells the service in its
        /// next reply that the vote ended.
        /// </summary>
        public void StopVoteServer()
        {
            if (Program.SDK.VoteStart)
            {
                Program.SDK.VoteStart = false;
                lock (DicSevRes) DicSevRes["VoteStop"] = ""; //投票已经结束
            }
        }
        /// <summary>
        /// Stops the vote and keypad read/write but, unlike StopCmd, leaves the keypad test window
        /// running.
        /// </summary>
        public void StopMainCmd()
        {
            StopVoteServer();
            if (tmrReadWriteKey.Enabled)
                StartKeypadReadWrite(0);
        
        }

        /// <summary>
        /// Whether to show the message is decided before StopTest and StartKeypadReadWrite(0) run,
        /// because both clear the flags being read. A message is shown only when one is given and a
        /// test or read/write was actually running.
        /// </summary>
        public void StopCmd(string connectErrMsg = "")
        {
            bool IsMsg = false;

            
            StopVoteServer();

            //键盘测试停止
            bool tmpIsStartTest = false;
            if (FmKeyTest != null && !FmKeyTest.IsDisposed)
            {
                tmpIsStartTest = FmKeyTest.IsStartTest ;
                FmKeyTest.StopTest();
            
            }


            if (connectErrMsg.Length > 0)
                IsMsg = tmrReadWriteKey.Enabled || tmpIsStartTest;


            if (tmrReadWriteKey.Enabled)
                StartKeypadReadWrite(0);
            
            

            if (IsMsg)
                MessageBox.Show(connectErrMsg);
        }
        /// <summary>
        /// 检测是否连接基站，如果不连接则弹出警告窗口
        /// </summary>
        /// <returns></returns>
        public bool IsNotConnetMsg(bool showMsg = true, bool beAllBase = false)
        {
            // Returns true when not connected. With beAllBase it means no base is in
            // DicBaseConnectOK; otherwise grpBaseID being disabled stands for the selected base
            // having no data. A true result also stops running commands.
            bool Res = false;
            if (beAllBase)
                Res = DicBaseConnectOK.Count < 1;
            else
                Res = !grpBaseID.Enabled;
            if (Res)
            {

                StopCmd();

                if (showMsg)
                    MessageBox.Show(LanText.MsgBaseNotConnect);
            }
          
            return Res;
        }
      
        /// <summary>
        /// 控件更改语言
        /// </summary>
        private void UpdateLan()
        {
            // Redraws the status strip in the new language from the last saved state; channel and
            // keypad range are shown only while connected.
            ShowTssBaseConnect(ConnectState);
            if (ConnectState == 1)
            {
                ShowTssBaseChannel();
                ShowTssKeypadZone();
            
            }
            //键盘参数
            string colName ="colKeyParName";
            
            int Row;
            foreach (KeyValuePair<string, int> ss in DicKeyParRow)
            {
                Row = ss.Value;
                if (ss.Key == "KeyID")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoKeyID;
                if (ss.Key == "HSerial")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoHSerial;        
                if (ss.Key == "OffTime")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoOffTime;
                if (ss.Key == "HModel")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoHModel;
                if (ss.Key == "HVer")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoHVer;
                if (ss.Key == "SVer")
                    dgvKeypadInfo.Rows[Row].Cells[colName].Value = LanText.KeyInfoSVer;
                
            }
        
            
        }
        /// <summary>
        /// Last state passed to ShowTssBaseConnect: 2 connecting, 1 connected, -1 lost; any other
        /// value shows the closed text.
        /// </summary>
        private int ConnectState = 0;
        private void ShowTssBaseConnect(int state)
        {
            ConnectState = state;
            if (state == 2)
            {
                tssBaseConnect.Text = LanText.BaseIsConnecting;//"正在连接...";
                tssBaseConnect.ForeColor = Color.Blue;
            }
            else if (state == 1)
            {
                // State 1 without cached data for the selected base falls back to the
                // lost-connection text.
                BasePar ShowBase = GetBaseValShow();
                if (ShowBase != null)
                {
                    tssBaseConnect.Text = LanText.TxtHeadBase + ShowBase.BaseID + LanText.TxtFootIsConnect;// +"已连接";
                    tssBaseConnect.ForeColor = Color.Green;
                }
                else
                {
                    tssBaseConnect.Text = LanText.ConnectIsLost;//"连接已断开";
                    tssBaseConnect.ForeColor = Color.Red;
                }
            }
            else if (state == -1)
            {
                tssBaseConnect.Text = LanText.ConnectIsLost;//"连接已断开";
                tssBaseConnect.ForeColor = Color.Red;
            }
            else
            {
                tssBaseConnect.Text = LanText.ConnectIsColse;// "连接已关闭";
                tssBaseConnect.ForeColor = Color.Red;
            }
            
        }

        private void ShowTssBaseChannel()
        {
            // Without a selected connected base only the channel prefix is shown.
            BasePar ShowBase = GetBaseValShow();
            if (ShowBase != null)
                tssBaseChannel.Text = LanText.tssBaseChannel + ShowBase.BaseChannel;
            else
                tssBaseChannel.Text = LanText.tssBaseChannel;
           
        }


        private void ShowTssKeypadZone()
        {
            BasePar ShowBase = GetBaseValShow();
            // Example: KeyIDMin 1 and KeyIDMax 400 give the prefix followed by "1-400".
            if (ShowBase != null)
                tssKeypadZone.Text = LanText.tssKeypadZone + ShowBase.KeyIDMin + "-" + ShowBase.KeyIDMax;
            else
                tssKeypadZone.Text = LanText.tssKeypadZone;
      
        }
        

        /// <summary>
        /// 获取选择的基站按钮的基站编号，没有选择时为 0
        /// </summary>
        /// <returns></returns>
        private int GetSelectBaseID()
        {
            // Returns the key of the first checked button; the placeholder key 0 and "nothing
            // checked" both give 0.
            int SelBaseID = 0;
            foreach (KeyValuePair<int, RadioButton> ss in DicBaseRadioButton)
            {
                if (ss.Value.Checked)
                {
                    SelBaseID = ss.Key;
                    break;
                }

            }
            return SelBaseID;
        }

        /// <summary>
        /// 根据选择的基站标签，获取最后一次收到的基站信息
        /// </summary>
        private BasePar GetBaseValShow()
        {
            // Null when nothing is selected, when the "?" placeholder is selected, or when the
            // selected base is not connected.
            BasePar Res = null;
            int SelBaseID = GetSelectBaseID();
            if (SelBaseID > 0)
            {
                if (DicBaseConnectOK.ContainsKey(SelBaseID))
                    Res = DicBaseConnectOK[SelBaseID];
            }

            return Res;
        }

        /// <summary>
        /// 根据基站编号，获取对应的收到是基站信息
        /// </summary>
        /// <param name="BaseID"></param>
        /// <returns></returns>
        private BasePar GetBaseVal(int BaseID)
        {

            BasePar Res = null;
            if (DicBaseConnectOK.ContainsKey(BaseID))
                Res = DicBaseConnectOK[BaseID];

            return Res;
        }
        

        /// <summary>
        /// Connected bases keyed by ID; the BasePar objects are the ones base events write channel,
        /// buzzer mode and keypad range into.
        /// </summary>
        private Dictionary<int, BasePar> DicBaseConnectOK = new Dictionary<int, BasePar>();
   

        private void ClearBaseInfo(string connectInfo = "", bool notClear = false)
        {
            // notClear false blanks the value labels. The status text, the disabled groups and the
            // hidden editor are applied either way; the groups are enabled again only by incoming
            // base data.
            if (!notClear)
            {
                lblBaseID.Text = "";
                lblBaseChannel.Text = "";
                lblKeypadZoneFrom.Text = lblKeypadZoneTo.Text = "";
                tssBaseChannel.Text = "";
                tssKeypadZone.Text = "";
            }
            tssBaseConnect.Text = connectInfo;
            
            grpBaseID.Enabled = false;
            grpBaseChannel.Enabled = false;
            grpBuzzerMode.Enabled = false;
            grpKeypadZone.Enabled = false;
            
            
            numEdit.Visible = false;

            ClearRadioCheck(grpBuzzerMode);
        }

        private void ClearRadioCheck(Control ctlParent)
        {
            // Only direct children are visited, so radios nested deeper in the container stay as
            // they are.
            foreach (Control Ctl in ctlParent.Controls)
            {
                if (Ctl is RadioButton)
                    (Ctl as RadioButton).Checked = false;
            }
        }


      



        /// <summary>
        /// 标识是否操作过程中手动断开，如果不是手动断开需要提示
        /// </summary>
        private bool IsDisConnect = false;
        /// <summary>
        /// Maps a keypad parameter key such as "KeyID" or "OffTime" to its grid row; readers skip
        /// keys that were never added.
        /// </summary>
        private Dictionary<string, int> DicKeyParRow = new Dictionary<string, int>();
        private void AddKeyParRow(string parText, string parName, string parVal = "")
        {
            // Rows.Add returns the new row's index; adding the same parName twice throws from
            // Dictionary.Add.
            int Row = dgvKeypadInfo.Rows.Add(new object[] { parText, parVal});
            DicKeyParRow.Add(parName, Row);
        
        }
        private Timer tmrHelp = new Timer();
        private void ShowHelp(string msg = "")
        {
            // Null or empty falls back to the general mouse-over hint.
            if (string.IsNullOrEmpty(msg))
                msg = LanText.HelpMouseMove;
            lblHelp.Text = msg;
        }
        /// <summary>
        /// 判断鼠标是否在控件内
        /// </summary>
        /// <param name="p"></param>
        /// <param name="ctr"></param>
        /// <returns></returns>
        public static bool IsMouseInControl(Point p, Control ctr)
        {
            // Edges count as inside, and p must be in the coordinates of ctr's parent. Example:
            // Left 43 and Width 761 give Right 804, so X 804 is inside.
            return p.X >= ctr.Left && p.X <= ctr.Right && p.Y >= ctr.Top && p.Y <= ctr.Bottom;
        }

        private void tmrHelp_Tick(object sender, EventArgs e)
        {
            // The base strip is a child of the form, so form coordinates are used; the group boxes
            // below belong to the tab pages, so the point is converted again per page.
            Point p = this.PointToClient(Control.MousePosition);
            if (IsMouseInControl(p, pnlBaseRadioButton))
            {
                ShowHelp(LanText.HelpBaseRadioButton);
            }
            else
            {
                if (tabMain.SelectedTab.Name == tabBase.Name)
                {
                    p = tabBase.PointToClient(Control.MousePosition);
                    if (IsMouseInControl(p, grpBaseConnect))
                        ShowHelp(LanText.HelpBaseConnect);
                    else if (IsMouseInControl(p, grpBaseID))
                        ShowHelp(LanText.HelpBaseID);
                    else if (IsMouseInControl(p, grpBaseChannel))
                        ShowHelp(LanText.HelpBaseChannel);
                    else if (IsMouseInControl(p, grpBuzzerMode))
                        ShowHelp(LanText.HelpBuzzerMode);
                    else if (IsMouseInControl(p, grpKeypadZone))
                        ShowHelp(LanText.HelpKeypadZone);

                    else
                        ShowHelp("");
                }
                else if (tabMain.SelectedTab.Name == tabKeypad.Name)
                {
                    p = tabKeypad.PointToClient(Control.MousePosition);
                    if (IsMouseInControl(p, grpKeypadIDWrite))
                        ShowHelp(LanText.HelpKeypadIDWrite);
                    else if (IsMouseInControl(p, grpKeypadInfo))
                        ShowHelp(LanText.HelpKeypadInfo);
                    else if (IsMouseInControl(p, grpKeypadPowerOff))
                        ShowHelp(LanText.HelpKeypadPowerOff);
                    else
                        ShowHelp("");
                }
                else if (tabMain.SelectedTab.Name == tabKeypadTest.Name)
                {

                    ShowHelp(LanText.HelpKeypadTest);
                
                }
            }
        }

        private void numEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {

                // Enter commits the value the same way as leaving the editor.
                numEdit_Leave(null, null);
            }
        }

        /// <summary>
        /// Sends the edited value to the selected base, reusing its cached fields for the rest of
        /// the command. Example: base 1 with buzzer 0, channel edited to 30, gives BaseCmd type 1
        /// "2,1,30,0". Range edits use type 2 "2,min,max". The labels are not changed here, and the
        /// editor is hidden even when nothing is sent.
        /// </summary>
        private void numEdit_Leave(object sender, EventArgs e)
        {
            if (numEdit.Parent == null)
                return;

            // A disabled group means the base has no current data, so nothing is sent.
            if (!numEdit.Parent.Enabled)
                return;

            BasePar ShowBase = GetBaseValShow();
            if (ShowBase != null)
            {
                Label lSelect = numEdit.Tag as Label;
                if (lSelect.Name == lblBaseID.Name)
                {  
                    Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 1, "2," + numEdit.Value + "," + ShowBase.BaseChannel + ","+ShowBase.BuzzerMode);
                }
                else if (lSelect.Name == lblBaseChannel.Name)
                {
                    if (ShowBase.BaseID > 0)
                        Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 1, "2," + ShowBase.BaseID + "," + numEdit.Value + "," + ShowBase.BuzzerMode);
                }
                else if (lSelect.Name == lblKeypadZoneFrom.Name)
                {
                    if (ShowBase.BaseID > 0)
                        Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 2, "2," + numEdit.Value + "," + ShowBase.KeyIDMax);
                }
                else if (lSelect.Name == lblKeypadZoneTo.Name)
                {
                    if (ShowBase.BaseID > 0)
                        Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 2, "2," + ShowBase.KeyIDMin + "," + numEdit.Value);
                }
            }

            numEdit.Visible = false;
        }

        private void ShowEditNum(GroupBox objGbx, Label lblShow, int maxVal)
        {
            // The label is stored in Tag so numEdit_Leave knows which value was edited.
            numEdit.Tag = lblShow;
            //编号输入框操作
            numEdit.Parent = objGbx;
            if (lblShow.Dock == DockStyle.Fill)
                {
                    // Example: a filled label 70 px high and an editor 39 px high give Top
                    // (70-39)/2+20 = 15+20 = 35 with integer division.
                    numEdit.Top = (lblShow.Height - numEdit.Height) / 2 + 20;
                    numEdit.Left = lblShow.Left;
                    numEdit.Width = lblShow.Width;
                }
                else
                {
                    numEdit.Location = lblShow.Location;
                    numEdit.Size = lblShow.Size;
                }

          
            numEdit.Visible = true;
            numEdit.BringToFront();
            // Maximum is set before Value so values up to maxVal are accepted; NumericUpDown also
            // pulls a current Value above the new Maximum down to it.
            numEdit.Maximum = maxVal;
            try
            {
                // An empty, non-numeric or out-of-range label throws and is ignored, keeping the
                // editor's previous value.
                numEdit.Value = int.Parse(lblShow.Text);
            }
            catch
            { 
            }
            numEdit.Focus();
            // Selecting the digits lets typing replace the whole number.
            numEdit.Select(0, numEdit.Value.ToString().Length);
        }

        private void lblBaseID_DoubleClick(object sender, EventArgs e)
        {
            // Base IDs go up to 32.
            ShowEditNum(grpBaseID, lblBaseID, 32);
        }

        private void lblBaseChannel_DoubleClick(object sender, EventArgs e)
        {
            // Channels go up to 80.
            ShowEditNum(grpBaseChannel, lblBaseChannel,80);
        }

       

        private void lblKeypadZoneFrom_DoubleClick(object sender, EventArgs e)
        {
            ShowEditNum(grpKeypadZone, lblKeypadZoneFrom, 9999);
        }

        private void lblKeypadZoneTo_DoubleClick(object sender, EventArgs e)
        {
            ShowEditNum(grpKeypadZone, lblKeypadZoneTo, 9999);
        }

        /// <summary>
        /// Stops running work, rebuilds the base buttons from the ID text, shows "connecting",
        /// starts the SDK connection with the raw port and ID text, and saves both as settings for
        /// the next start.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            StopCmd();  

            string BaseIDs = txtConnectBaseID.Text.Trim();
            //初始化基站切换列表
            List<int> numRange = MyNumList.GetNumRange(txtConnectBaseID.Text, MaxBaseCount);
            BaseIDs = string.Join(",", numRange);
            InitBaseRadioButton(BaseIDs);

            ShowTssBaseConnect(2);
            ClearBaseInfo(LanText.BaseIsConnecting, false);// "正在连接...");
            Program.SDK.BaseConnect(cboComPort.Text, txtConnectBaseID.Text);

            IsDisConnect = false;


            Settings.Default.BaseConnectComPort = cboComPort.Text;
            Settings.Default.BaseConnectID = txtConnectBaseID.Text;
            Settings.Default.Save();

        }

      
        private void btnDisConnect_Click(object sender, EventArgs e)
        {
            // Set before BaseDisConnect so connection events raised by it take the
            // manual-disconnect branch in SDK_OnBaseConnect.
            IsDisConnect = true;
            Program.SDK.BaseDisConnect();

            ClearBaseInfo(LanText.ConnectIsColse, false);// "连接已关闭");

            //移除所有的基站
            List<int> keys = DicBaseRadioButton.Keys.ToList(); 
            foreach (int key in keys)
            {
                SetBaseRadioButtonState(key, false);
            }
            
        }

        private void btnKeypadIDUp_Click(object sender, EventArgs e)
        {
            // UpButton and DownButton step by the control's Increment and stay within its Minimum
            // and Maximum.
            numKeypadIDSet.UpButton();
        }

        private void btnKeypadIDDown_Click(object sender, EventArgs e)
        {
            numKeypadIDSet.DownButton();
        }

        /// <summary>
        /// Sends one write: e.g. new ID 16 and off time 10 give KeyCmd(0, 1, "2,16,10"). The read
        /// label is cleared only for a single write, not while the timer repeats.
        /// </summary>
        private void btnKeypadWrite_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true, true))
                return;

            if (!tmrReadWriteKey.Enabled)
            {
                lblKeypadIDRead.Text = "";
            }

            Program.SDK.Pvs.KeyCmd(0, 1, "2," + numKeypadIDSet.Value + "," + numOffTimeSet.Value);

        }


        /// <summary>
        /// One tick is one write or one read attempt, depending on the mode.
        /// </summary>
        void TmrReadWriteKey_Tick(object sender, EventArgs e)
        {
            if (KeypadReadWriteMode == 1)
                btnKeypadWrite_Click(null, null);
            else if (KeypadReadWriteMode == 2)
                btnKeypadRead_Click(null, null);
        
        }

        /// <summary>
        /// 0 idle, 1 writing keypad IDs, 2 reading keypad info.
        /// </summary>
        private int KeypadReadWriteMode = 0; //0,1,2
        /// <summary>
        /// Repeats the current keypad command: 200 ms for writes (600 ms once a keypad has
        /// answered) and 300 ms for reads.
        /// </summary>
        private Timer tmrReadWriteKey = new Timer();


        /// <summary>
        /// Created on first use from the test tab and created again if it has been disposed.
        /// </summary>
        private FrmKeypadTest FmKeyTest = null;
        /// <summary>
        /// The timer is stopped first so a mode change never overlaps the old one. A non-zero mode
        /// also ends any vote and keypad test. In mode 1 only "stop writing" is enabled, in mode 2
        /// only "stop reading", and in mode 0 both start buttons are enabled and both stop buttons
        /// disabled.
        /// </summary>
        private void StartKeypadReadWrite(int mode)
        {
            tmrReadWriteKey.Stop();
            tmrReadWriteKey.Enabled = false;
   

            KeypadReadWriteMode = mode;

            if (mode > 0)
            {
                StopVoteServer();
                if (FmKeyTest != null && !FmKeyTest.IsDisposed)
                    FmKeyTest.StopTest();
            }

            if (mode == 1)
            {
                tmrReadWriteKey.Interval = 200;
                // Enabling starts the timer, so the first write happens one interval later.
                tmrReadWriteKey.Enabled = true;

                btnKeypadWriteStop.Enabled = true;
                btnKeypadWriteStart.Enabled = !btnKeypadWriteStop.Enabled;
                btnKeypadReadStart.Enabled = btnKeypadWriteStart.Enabled;
                btnKeypadReadStop.Enabled = btnKeypadWriteStart.Enabled;
            }
            else if (mode == 2)
            {
                tmrReadWriteKey.Interval = 300;
                tmrReadWriteKey.Enabled = true;

                btnKeypadReadStop.Enabled = true;
                btnKeypadReadStart.Enabled = !btnKeypadReadStop.Enabled;
                btnKeypadWriteStart.Enabled = btnKeypadReadStart.Enabled;
                btnKeypadWriteStop.Enabled = btnKeypadReadStart.Enabled;             
            }
            else
            {
                btnKeypadWriteStart.Enabled = true;
                btnKeypadWriteStop.Enabled = !btnKeypadWriteStart.Enabled;
                btnKeypadReadStart.Enabled = btnKeypadWriteStart.Enabled;
                btnKeypadReadStop.Enabled = !btnKeypadReadStart.Enabled;

            }


            
        }

        private void btnKeypadWriteStart_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true, true))
                return;

            StartKeypadReadWrite(1);
            btnKeypadWriteStop.Focus();
        }

        private void btnKeypadWriteStop_Click(object sender, EventArgs e)
        {
            StartKeypadReadWrite(0);
            btnKeypadWriteStart.Focus();
        }

        private void ClearKeypadInfo()
        { 
            // Only the value column is blanked; the parameter names stay.
            foreach (DataGridViewRow dgvRow in dgvKeypadInfo.Rows)
                dgvRow.Cells[1].Value = "";
        }
        private void btnKeypadRead_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true, true))
                return;

            // While the timer repeats reads the old values stay until new ones arrive; a single
            // read blanks them first.
            if(!tmrReadWriteKey.Enabled)
                ClearKeypadInfo();

            Program.SDK.Pvs.KeyCmd(0, 1, "1");
        }

        private void btnKeypadReadStart_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true, true))
                return;
            ClearKeypadInfo();
            StartKeypadReadWrite(2);
            btnKeypadReadStop.Focus();
        }
        private void btnKeypadReadStop_Click(object sender, EventArgs e)
        {
            StartKeypadReadWrite(0);
            btnKeypadReadStart.Focus();
        }

        private void btnKeypadPowerOff_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true, true))
                return;
            // Sends the power-off command five times, 50 ms apart through Program.Delay, about 250
            // ms in all.
            for (int i = 1; i <= 5; i++)
            { 
                Program.SDK.Pvs.KeyCmd(0, 2, "1,1");
                Program.Delay(50);
            }
        }

        private void btnSetMatchCode_Click(object sender, EventArgs e)
        {
            if (IsNotConnetMsg(true)) 
            { 
 
            }
        }

        /// <summary>
        /// Index of the last tab other than the keypad test tab, used to step back when the test
        /// opens in its own window.
        /// </summary>
        private int PreSelTab = 0;

        private void tabMain_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (tabMain.SelectedTab == tabKeypadTest)
            {
                if (FmKeyTest == null || FmKeyTest.IsDisposed)
                    FmKeyTest = new FrmKeypadTest();
                // Setting the index back re-enters this handler through the else branch, which
                // stores the same index again.
                tabMain.SelectedIndex = PreSelTab;
                FmKeyTest.Show();
                FmKeyTest.Activate();
            }
            else
                PreSelTab = tabMain.SelectedIndex;
        }


        private void DisabledSetBasicFeature()
        {
            // Disables the buzzer choice after a change is sent; it is enabled again when a mode-3
            // base event delivers the buzzer value for the selected base.
            grpBuzzerMode.Enabled = false;
        }

        private void BuzzerMode_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios share this handler, and it runs for the one being unchecked as well as
            // the one being checked.
            if (IsReadPar)  //初始化的时候不能修改了
                return;

            BasePar ShowBase = GetBaseValShow();
            if (ShowBase != null)
            {
                int buzMode = 0;
                if(rbtBuzzerModeOff.Checked)
                    buzMode=1;
                else if (rbtBuzzerModeOn.Checked)
                    buzMode=0;
                  
                // Example: base 2 on channel 26 with Off checked gives BaseCmd type 1 "2,2,26,1".
                Program.SDK.Pvs.BaseCmd((short)ShowBase.BaseID, 1, "2," + ShowBase.BaseID + "," + ShowBase.BaseChannel + "," + buzMode);
                DisabledSetBasicFeature();
            }
        }

        private void lblBaseConnState_Resize(object sender, EventArgs e)
        {
            // Keeps the base button strip 3 px to the right of the label when its auto-sized width
            // changes, for example after a language change.
            pnlBaseRadioButton.Left = lblBaseConnState.Right + 3;
        }

        private void ShowForm()
        {
            ShowInTaskbar = true;
            Show();

            // Restores the window from minimized, since minimizing hides it in FrmMain_Resize.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
        }

        private void notifyIcon_DoubleClick(object sender, EventArgs e)
        {
            ShowForm();
        
        }

        private void menuMain_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Name == showToolStripMenuItem.Name)
            {
                ShowForm();
            }

            if (e.ClickedItem.Name == exitToolStripMenuItem.Name)
            {
                // RunBack is cleared first so FrmMain_FormClosing lets the close go through.
                Program.RunBack = false;
                Close();
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In background mode, closing only hides the window and the process keeps running.
            if (Program.RunBack)
            {
                this.Hide();
                e.Cancel = true;
            }
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            // Minimizing hides the window; the tray icon or its menu brings it back through
            // ShowForm.
            if (FormWindowState.Minimized == this.WindowState)
            {
                this.Hide();
            }

        }

        /// <summary>
        /// Rebuilds the port list on each click. Each port is briefly opened and closed; open
        /// failures are ignored and the port is still listed. The previous choice is kept if that
        /// port still exists.
        /// </summary>
        private void cboComPort_Click(object sender, EventArgs e)
        {
            string ss = cboComPort.Text;
            cboComPort.Items.Clear();
            string[] ports = SerialPort.GetPortNames();

            foreach (string port in ports)
            {
                SerialPort sp = new SerialPort(port);
                try
                {
                    sp.Open();
                }
                catch { }
                sp.Close();
                cboComPort.Items.Add(port);
            }

            if (ports.Contains(ss))
                cboComPort.Text = ss;
        }
	}
}
