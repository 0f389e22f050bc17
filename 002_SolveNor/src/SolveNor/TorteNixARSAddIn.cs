using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GeneralLib;
using ProService;
using Microsoft.Win32;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System.Drawing;
namespace SolveNor
{
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObjectAttribute(0)]
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public sealed partial class TorteNixARSAddIn : Microsoft.Office.Tools.AddInBase
    {
        public void AddinStartupInit()
        {
            try
            {
                SystemLog.WriteDebug("AddinStartupInit");
                PPTEdit = new PPTEdit(Application);
                PPTShow = new PPTShow(Application);
                GlobalInfo.InitRemontControl();
                SystemLog.WriteDebug("InitSound");
                GlobalInfo.DXSoundPlay = new PLSound();
                if (!GlobalInfo.DXSoundPlay.InitSound(new Form()))
                    return;
                SystemLog.WriteDebug("InitSound End & Start LoadSound");
                GlobalInfo.DXSoundPlay.LoadSound("Back", GlobalInfo.SOUND_DIR + GlobalInfo.sysConfig.BackgSoundPath);
                GlobalInfo.DXSoundPlay.LoadSound("Vote", GlobalInfo.SOUND_DIR + GlobalInfo.sysConfig.PressSoundPath, 10);
                SystemLog.WriteDebug("AddinStartupInit End");
            }
            catch (Exception e)
            {
                SystemLog.WriterLog(e, "");
            }            
        }
        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            Control.CheckForIllegalCrossThreadCalls = false;
            
            SystemLog.WriteDebug("ThisAddIn_Startup");

            try
            {
                if (Globals.TorteNixARSAddIn.GetPPTVersion() >= 15)
                {
                    SystemLog.WriteDebug("Run HotKeyServer");
                    FrmGetMsg.Show();
                    Process.Start(GlobalInfo.GetAppWorkDir() + "HotKeyServer.exe");
                    SystemLog.WriteDebug("Run HotKeyServer End");
                }
            }
            catch { }

            SystemLog.WriteDebug("ThisAddIn_Startup End");
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        {
            #region

            try
            {
                SystemLog.WriteDebug("------------------");
                SystemLog.WriteDebug("ThisAddIn_Shutdown");
            }
            catch { }
            try
            {
                Globals.Ribbons.rbTorteNixARS.tmrCheckActivePres.Stop();
                Globals.Ribbons.rbTorteNixARS.tmrRefreshRibbon.Stop();
                if (tmrRequestPress != null) tmrRequestPress.Stop();
                TimerCount.Delay(50);
            }
            catch { }
            try
            {
                GlobalInfo.ServerRequest(new Param { Pa = { { "StopServer", "" } } });
                SystemLog.WriteDebug("StopServer End");
                TimerCount.Delay(50);
            }
            catch { }
            IsExitApp = true;
            try
            {
                GlobalInfo.baseConnect.DisConnect();
                SystemLog.WriteDebug("DisConnect End");
            }
            catch { }
            try
            {
                SystemLog.WriteDebug("DeletTempDB");
                GlobalInfo.DBOperation.CloseConn();
                List<Microsoft.Office.Interop.PowerPoint.Presentation> TmpPres = new List<Microsoft.Office.Interop.PowerPoint.Presentation>();
                foreach (Microsoft.Office.Interop.PowerPoint.Presentation p in Globals.TorteNixARSAddIn.Application.Presentations)
                {
                    TmpPres.Add(p);
                }
                foreach (KeyValuePair<Microsoft.Office.Interop.PowerPoint.Presentation, string> kp in Globals.TorteNixARSAddIn.PPTEdit.DicNPres)
                {
                    if (!TmpPres.Contains(kp.Key))
                    {
                        string tmpStr = GlobalInfo.DB_PATH + kp.Value;
                        if (File.Exists(tmpStr)) File.Delete(tmpStr);
                    }
                }
                SystemLog.WriteDebug("DeletTempDB End");
            }
            catch { }
            try
            {
                if (Globals.TorteNixARSAddIn.GetPPTVersion() >= 15)
                {
                    SystemLog.WriteDebug("ExitHotKey");
                    SendMsg.SendMsgKey("ExitHotKey");
                    // …±µÙ»»º¸Ω¯≥Ã
                    if ((FrmGetMsg != null) && (!FrmGetMsg.IsDisposed)) FrmGetMsg.Close();
                    SystemLog.WriteDebug("ExitHotKey End");
                }
            }
            catch { }
            try
            {
                Process[] ProHotKeyServers = Process.GetProcessesByName("HotKeyServer");
                foreach (Process p in ProHotKeyServers)
                {
                    p.Kill();
                }
            }
            catch { }
            try
            {
                SystemLog.WriteDebug("AddinDisable");

                RegistryKey rkL = null;
                try
                {
                    rkL = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE").OpenSubKey("TorteNix ARS").OpenSubKey(GlobalInfo.GetAppName());
                }
                catch { }

                string LoadType = "0";
                if (rkL != null)
                {
                    LoadType = rkL.GetValue("LoadType", LoadType).ToString();
                }
                LoadType = GlobalInfo.sysConfig.AddType.ToString();

                if (LoadType == "1")
                {
                    RegistryKey rk = Microsoft.Win32.Registry.CurrentUser
                        .OpenSubKey("Software", true)
                        .OpenSubKey("Microsoft", true)
                        .OpenSubKey("Office", true)
                        .OpenSubKey("PowerPoint", true)
                        .OpenSubKey("Addins", true)
                        .OpenSubKey(GlobalInfo.GetAppName(), true);
                    rk.SetValue("LoadBehavior", 2);
                }
                SystemLog.WriteDebug("AddinDisable End");
            }
            catch { }

            try
            {
                FrmPvsServer.FreeMyPvs();
            }
            catch { }
            try
            {
                if (GlobalInfo.OEMLogo == OEMLogos.oemJalbeVia)
                {
                    SystemLog.WriteDebug("JalbeViaSoftDog LogOff");
                    try
                    {
                        if (GlobalInfo.JalbeViaSoftDog != null)
                        {
                            if (GlobalInfo.ShowDebug) MessageBox.Show("JalbeViaSoftDog.LogOff Called");
                        }
                    }
                    catch (Exception e1)
                    {
                        SystemLog.WriterLog(e1, "");
                    }
                    SystemLog.WriteDebug("JalbeViaSoftDog LogOff End");
                }
            }
            catch { }
            try
            {
                SystemLog.WriteDebug("ThisAddIn_Shutdown End");
                SystemLog.WriteDebug("------------------");
                SystemLog.WriteDebug("------------------");
            }
            catch { }
            try
            {
                GC.Collect();
            }
            catch { }

            try
            {
                if (Application.Presentations.Count < 1)
                {
                    if (Application.Visible == Microsoft.Office.Core.MsoTriState.msoFalse)
                    {
                        Application.Quit();
                        Marshal.ReleaseComObject(Application);
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        Stopwatch stopWatch = Stopwatch.StartNew();
                        while (Process.GetProcessesByName("POWERPNT").Length > 0)
                        {
                            try
                            {
                                Process.GetCurrentProcess().Kill();
                            }
                            catch { }
                            global::System.Windows.Forms.Application.DoEvents();
                            if (stopWatch.ElapsedMilliseconds > 1000)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string str = ex.ToString();
            }
            #endregion
        }
        public bool IsFocusPowerPoint()
        {
            return GetForegroundWindow() == GetPPTFormHandle();
        }
        public IntPtr GetPPTFormHandle()
        {
            string frameClassName = "";
            string version = ConvertOper.DoNumberString(this.Application.Version);
            switch ((int)Convert.ToDouble(version))
            {
                case 14:
                case 15:
                case 16:
                    frameClassName = "PPTFrameClass";
                    break;
                default:
                    frameClassName = "PP" + ((int)Convert.ToDouble(version)).ToString() + "FrameClass";
                    break;
            }

            return FindWindow(frameClassName, null);
        }
        public IntPtr GetPPTSlideShowHandle()
        {
            string version = ConvertOper.DoNumberString(this.Application.Version);
            int VerInt = (int)Convert.ToDouble(version);
            return FindWindow("screenClass", null); ;
        }
        public static bool SetPPTSlideShowParent(Form frm)
        {
            bool result = false;
            try
            {
                IntPtr ParentHd = Globals.TorteNixARSAddIn.GetPPTSlideShowHandle();
                if (ParentHd == IntPtr.Zero) return result;
                SetParent(frm.Handle, ParentHd);
                frm.FormBorderStyle = FormBorderStyle.Sizable;
                result = true;
            }
            catch (Exception err)
            {
                SystemLog.WriterLog(err, false, "");
                result = false;
            }
            return result;
        }
        #region »›“◊¡–—°∏¸À∫Ø ˝
        public static ArrayList GetWindows()
        {
            ArrayList windowHandles = new ArrayList();
            EnumedWindow callBackPtr = GetWindowHandle;
            EnumWindows(callBackPtr, windowHandles);
            return windowHandles;
        }
        private static bool GetWindowHandle(IntPtr windowHandle, ArrayList windowHandles)
        {
            windowHandles.Add(windowHandle);
            return true;
        }
        public List<IntPtr> GetPPTSlideShowHandles()
        {
            List<IntPtr> list = new List<IntPtr>();
            ArrayList windows = GetWindows();
            foreach (IntPtr ptr in windows)
            {
                if (IsWindowVisible(ptr))
                {
                    StringBuilder s = new StringBuilder(256);
                    GetClassName(ptr, s, s.Capacity);
                    if (s.ToString() == "screenClass") list.Add(ptr);
                }
            }
            return list;
        }
        #endregion
        public int GetPPTVersion()
        {
            int result = 0;
            try
            {
                result = (int)Convert.ToDouble(ConvertOper.DoNumberString(this.Application.Version));
            }
            catch { }
            return result;
        }
        public void ActivePres()
        {
            try
            {
                Globals.TorteNixARSAddIn.Application.Activate();
            }
            catch { }
        }
        public void GetRequestPress()
        {
            Param p = GlobalInfo.ServerRequest(new Param { Pa = { { "GetRequestPress", "" } } });
            if (p.Pa.ContainsKey("GetRequestPress"))
            {
                Dictionary<string, string> ChoiceBtn = MyService.DeserializeObj<Dictionary<string, string>>(p.Pa["GetRequestPress"].ToString());
                foreach (KeyValuePair<string, string> kp in ChoiceBtn)
                {
                    ARSRequest_ChairControlSN("", kp.Key, 1, kp.Value);
                }
            }
        }
        // —°≈‰∞¥º¸
        private void ARSRequest_ChairControlSN(string BaseTag, string KeySN, int ReqType, string ReqInfo)
        {
            Microsoft.Office.Interop.PowerPoint.SlideShowWindow AcWindow = null;
            try
            {
                AcWindow = Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.SlideShowWindow;
            }
            catch { }
            bool AcPre = (AcWindow != null);
            bool SimulateExam = false;
            if (AcPre)
            {
                if (
                    (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.None)
                    || (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.Image)
                    || (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.ScoreRankChart)
                    || (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.ScoreRankGroupChart)
                    || (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.OperatorSlide)
                    ) SimulateExam = true;
            }
            if (GlobalInfo.sysConfig.RemontControl == "R51")
            {
                if (ReqInfo == "2")
                {
                    if (AcPre)
                    {
                        //Q&A ø™ ºº∞±¶¡”≤ªÃÏªÿ¥∞”¶
                        if (frmVoteBar.IsRunFrmRushAnswer) return;
                        //ÀÊª˙µ„√˚÷–ÃÿΩ±Õº∆¨≤ª ÃÏªÿ¥∞
                        if (frmVoteBar.IsFrmRunLuckyShow) return;
                        if (frmVoteBar.IsVoteStart) return;
                        if (SimulateExam) return;
                        if (!frmVoteBar.tsbVoteStart.Enabled) return;
                        frmVoteBar.VoteBarChange(4);
                    }
                    return;
                }
                else if (ReqInfo == "3")
                {
                    if (AcPre)
                    {
                        if (frmVoteBar.IsVoteStart)
                        {
                            //“—æ≠ ⁄»®Õ£÷Ãƒ⁄»›≤ª ⁄»®√Ë ˆ
                            if (SimulateExam) return;
                            if (!frmVoteBar.tsbVoteStart.Enabled) return;
                            frmVoteBar.VoteBarChange(4);
                        }
                        if (frmVoteBar.IsFrmRunLuckyShow)
                        {
                            if (frmVoteBar.frmLuckyShow.tmrRoll.Enabled)
                                frmVoteBar.frmLuckyShow.tmrRoll.Enabled = false;
                        }
                    }
                    return;
                }
                else if (ReqInfo == "5") // A=69
                {
                    if (AcPre)
                    {
                        if (frmVoteBar.IsVoteStart) return;
                        if (frmVoteBar.IsRunFrmRushAnswer) return;
                        if (frmVoteBar.IsFrmRunLuckyShow)
                        {
                            if (frmVoteBar.frmLuckyShow.tmrRoll.Enabled) return;
                            frmVoteBar.frmLuckyShow.tmrRoll.Enabled = true;
                        }
                        else
                        {
                            InitTmrRunRemote();
                            tmrRunRemote.Tag = "10";
                            tmrRunRemote.Start();
                        }
                    }
                    return;
                }
                else if (ReqInfo == "11") // 8=109
                {
                    if (AcPre)
                    {
                        if (frmVoteBar.tsbCorrectAnswer.Enabled) frmVoteBar.tsbCorrectAnswer.Checked = !frmVoteBar.tsbCorrectAnswer.Checked;
                    }
                    return;
                }
                else
                {
                    if (Dic50R_R51 == null) Dic50R_R51 = new Dictionary<string, string>();
                    if (Dic50R_R51.Count < 1)
                    {
                        Dic50R_R51.Add("10", "11"); //  ”∆µΩ‚Œˆ, ”∞œÒΩ‚Œˆ
                        Dic50R_R51.Add("6", "12"); //±Ì¥Ô
                        Dic50R_R51.Add("1", "1"); // ÷¬Æø™ ºÕ∂∆±
                        Dic50R_R51.Add("4", "2"); // ÷¬Æ ”Õ∆±Ω·ÀÔ
                        Dic50R_R51.Add("12", "6"); // ÷¬Æ«Âø’Õ∆±Ω·π˚
                        Dic50R_R51.Add("8", "7"); // ÷¬Æ»Àø⁄Õ≥º∆
                        Dic50R_R51.Add("7", "8"); // ÷¬Æ≤Èø¥ÕÍƒ≥ÕÊº“µƒÕÍ≥…«Èøˆ
                        Dic50R_R51.Add("9", "9"); // ÷¬Æ≤ﬂ¬‘ÕÊº“≈≈√˚
                    }
                    if (!Dic50R_R51.TryGetValue(ReqInfo, out ReqInfo)) return;
                }
            }

            switch (ReqInfo)
            {
                case "11":
                    if (AcPre)
                    {
                        if (frmVoteBar.IsRunFrmRushAnswer)
                        {
                            frmVoteBar.frmRushAnswer.Close();
                            return;
                        }
                        if (frmVoteBar.IsFrmRunLuckyShow)
                        {
                            frmVoteBar.frmLuckyShow.Close();
                            return;
                        }
                        if (frmVoteBar.DetailShow) frmVoteBar.VoteBarChange(9);
                        else AcWindow.View.Exit();
                    }
                    break;
                case "10":
                    if (!AcPre) return;
                    if (frmVoteBar.IsRunFrmRushAnswer) return;
                    if (frmVoteBar.IsFrmRunLuckyShow)
                    {
                        frmVoteBar.frmLuckyShow.PressSpace();
                        return;
                    }
                    InitTmrRunRemote();
                    tmrRunRemote.Tag = ReqInfo;
                    tmrRunRemote.Start();
                    break;
                case "12":
                    if (!AcPre) return;
                    if (frmVoteBar.IsVoteStart) return;
                    if (frmVoteBar.IsRunFrmRushAnswer) return;
                    if (frmVoteBar.IsFrmRunLuckyShow) return;
                    InitTmrRunRemote();
                    tmrRunRemote.Tag = ReqInfo;
                    tmrRunRemote.Start();
                    break;
                default:
                    if (AcPre)
                    {
                        if (frmVoteBar.IsRunFrmRushAnswer) return;
                        if (frmVoteBar.IsFrmRunLuckyShow) return;
                    }
                    break;
            }

            switch (ReqInfo)
            {
                case "1":
                    if (AcPre) return;
                    if (!IsFocusPowerPoint()) ActivePres();
                    SendKeys.Send("+{F5}");
                    break;
                case "2"://¡–±Ìº¸ Up=38
                    if (AcPre)
                    {
                        if (frmVoteBar.IsVoteStart) frmVoteBar.VoteStart(false);
                        else AcWindow.View.Previous();
                    }
                    else
                    {
                        SendKeys.Send("{UP}");
                    }
                    break;
                case "3": //º¸≈Ã F5
                    if (AcPre) return;
                    if (!IsFocusPowerPoint()) ActivePres();
                    SendKeys.Send("{F5}");
                    break;
                case "4":
                    if (AcPre)
                    {
                        //“—æ≠ ⁄»®Õ£÷Ãƒ⁄»›≤ª ⁄»®√Ë ˆ
                        if (SimulateExam) return;
                        if (!frmVoteBar.tsbVoteStart.Enabled) return;
                        frmVoteBar.VoteBarChange(4);
                    }
                    else
                        SendKeys.Send("{LEFT}");
                    break;
                case "5": //ºÏ≤ÈÕÍ≥…«Èøˆ
                    if (AcPre)
                    {
                        if (frmVoteBar.tsbCorrectAnswer.Enabled) frmVoteBar.tsbCorrectAnswer.Checked = !frmVoteBar.tsbCorrectAnswer.Checked;
                    }
                    else
                        SendKeys.Send("{DOWN}");
                    break;
                case "6":
                    if (AcPre)
                    {
                        if (SimulateExam) return;
                        if (!frmVoteBar.tsbVoteClear.Enabled) return;
                        frmVoteBar.VoteClearNoMsg();
                    }
                    else
                        SendKeys.Send("{RIGHT}");
                    break;
                case "7":
                    if (AcPre)
                    {
                        if (SimulateExam) return;
                        frmVoteBar.VoteBarChange(7);
                    }
                    break;
                case "8":
                    if (AcPre)
                    {
                        if (frmVoteBar.IsVoteStart) frmVoteBar.VoteStart(false);
                        else AcWindow.View.Next();
                    }
                    else
                        SendKeys.Send("{DOWN}");
                    break;
                case "9":// ÷¬Æø™ ºÕ∂∆±«Èøˆ
                    if (AcPre)
                    {
                        if (SimulateExam) return;
                        if (!frmVoteBar.tsbVoteDetail.Enabled) return;
                        frmVoteBar.VoteBarChange(9);
                    }
                    break;
                default:
                    break;
            }
        }
        private void ARSRequest_ChairControl(string BaseTag, int KeyID, int ReqType, string ReqInfo)
        {
            ARSRequest_ChairControlSN(BaseTag, KeyID.ToString(), ReqType, ReqInfo);
        }
        // ¥¶¿Ìø™ ºº∞≥Ã–Úø™ ºº§ªÓ ± ÷¬Æø™ ºº§ªÓ ø…ƒ‹µº÷¬µΩ ¥ÀÕ¨“ª ±º‰ ˝æ›ø‚¡¨“≤≤ª¥Ê‘⁄ ø∫…±‰ ˝≤ª«Â¿Ì
        private void InitTmrRunRemote()
        {
            if (tmrRunRemote == null)
            {
                tmrRunRemote = new Timer();
                tmrRunRemote.Interval = 1;
                tmrRunRemote.Tick += new EventHandler(tmrRunRemote_Tick);
            }
        }
        private void tmrRunRemote_Tick(object sender, EventArgs e)
        {
            tmrRunRemote.Stop();
            if (IsExitApp) return;
            switch (tmrRunRemote.Tag.ToString())
            {
                case "10":
                    if (!frmVoteBar.tsbLuckyShow.Enabled) return;
                    frmVoteBar.tsbLuckyShow_Click(frmVoteBar.tsbLuckyShow, null);
                    break;
                case "12":
                    if (frmVoteBar.tsbRushAnswer.Enabled)
                        frmVoteBar.tsbRushAnswer_Click(frmVoteBar.tsbRushAnswer, null);
                    break;
                default:
                    break;
            }
        }

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }

        #region ∆‰À˚…Ë÷√
        public void ShowCanVoteSet(string cboValue)
        {
            TagSet ts = new TagSet();
            ts.Tags = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit.Tags;
            switch (cboValue)
            {
                case "cvAll":
                    ts.SetValue(TagKey.ResponsePara_CanVote, cboValue);
                    break;
                case "cvPerson":
                    FrmCanVoteVoterGroup frmVVG = new FrmCanVoteVoterGroup();
                    frmVVG.ShowDialog();
                    if (frmVVG.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        ts.SetValue(TagKey.ResponsePara_CanVote, cboValue);
                    }
                    frmVVG.Dispose();
                    break;
                case "cvTopic":
                    FrmCanVoteSlideResult frmCVTR = new FrmCanVoteSlideResult();
                    frmCVTR.ShowDialog();
                    if (frmCVTR.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        ts.SetValue(TagKey.ResponsePara_CanVote, cboValue);
                    }
                    frmCVTR.Dispose();
                    break;
                default:
                    break;
            }
        }

        #endregion

        #region VSTO generated code

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.PowerPoint.Application>(typeof(Microsoft.Office.Interop.PowerPoint.Application), "Application");
            Globals.TorteNixARSAddIn = this;
            global::System.Windows.Forms.Application.EnableVisualStyles();
            this.InitializeCachedData();
            this.InitializeControls();
            this.InitializeComponents();
            this.InitializeData();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void InitializeDataBindings()
        {
            this.BeginInitialization();
            this.BindToData();
            this.EndInitialization();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeCachedData()
        {
            if (this.DataHost == null)
            {
                return;
            }
            if (((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).IsCacheInitialized)
            {
                ((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).FillCachedData(this);
            }
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeData()
        {
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BindToData()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StartCaching(string MemberName)
        {
            ((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).StartCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private void StopCaching(string MemberName)
        {
            ((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).StopCaching(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool IsCached(string MemberName)
        {
            return ((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).IsCached(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void BeginInitialization()
        {
            this.BeginInit();
            this.CustomTaskPanes.BeginInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void EndInitialization()
        {
            this.CustomTaskPanes.EndInit();
            this.EndInit();
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeControls()
        {
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection(null, null, "CustomTaskPanes", "CustomTaskPanes", this);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private void InitializeComponents()
        {
        }

        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        private bool NeedsFill(string MemberName)
        {
            return ((Microsoft.Office.Tools.ICachedDataProvider)this.DataHost).NeedsFill(this, MemberName);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "12.0.0.0")]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected override void OnShutdown()
        {
            ((IDisposable)this.CustomTaskPanes).Dispose();
            base.OnShutdown();
        }

        #endregion
    }
}
