using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace SolveNor
{
    public sealed partial class TorteNixARSAddIn
    {
        public PPTEdit PPTEdit;
        public PPTShow PPTShow;
        public bool IsExitApp = false;
        public FrmVoteBar frmVoteBar { get { return PPTShow == null ? null : PPTShow.FrmVoteBar; } }
        // Hidden window for HotKeyServer (PowerPoint 15 and later).
        FrmGetMsg FrmGetMsg = new FrmGetMsg();
        // In-process keyboard hook (PowerPoint before 15).
        public HotKey HotKey = new HotKey();
        Timer tmrRunRemote = null;
        // Polls the Tool Kit's request (chair remote) presses while request mode is on (GlobalInfo.InitRemontControl). Until
        // a Tool Kit has answered EnableRequest (at the add-in's start one may have had to be started), a tick sends it
        // again once one answers.
        Timer tmrRequestPress = null;
        bool RequestMode = false;
        bool RequestModeAnswered = false;
        // Chair remote R51 codes mapped to 50R codes.
        Dictionary<string, string> Dic50R_R51 = null;

        public void PollRequestPress(bool enable, bool answered)
        {
            if (tmrRequestPress == null)
            {
                tmrRequestPress = new Timer { Interval = 300 };
                tmrRequestPress.Tick += tmrRequestPress_Tick;
            }
            RequestMode = enable;
            RequestModeAnswered = answered;
            tmrRequestPress.Enabled = enable;
        }

        private void tmrRequestPress_Tick(object sender, EventArgs e)
        {
            tmrRequestPress.Stop();
            try
            {
                if (IsExitApp) return;
                if (RequestModeAnswered) GetRequestPress();
                else if (ToolKitAnswers()) GlobalInfo.InitRemontControl();
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }
            tmrRequestPress.Enabled = RequestMode && !IsExitApp;
        }

        // Asked directly, not through ServerRequest: a Tool Kit that does not answer yet is not started once more.
        static bool ToolKitAnswers()
        {
            try { GlobalInfo.Servive.Request(new ProService.Param()); return true; }
            catch { return false; }
        }

        delegate bool EnumedWindow(IntPtr hWnd, ArrayList handles);

        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll")]
        static extern bool EnumWindows(EnumedWindow lpEnumFunc, ArrayList lParam);
        [DllImport("user32.dll")]
        static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
    }
}
