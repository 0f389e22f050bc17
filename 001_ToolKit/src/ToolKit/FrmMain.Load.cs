/*
 * Runs when the main form loads. It starts the IPC service first and exits if another instance
 * owns it. It then gates incoming requests until the window is shown, fills language and parameter
 * controls, wires SDK events, timers and label handlers, and finally reconnects with the saved
 * port and base IDs.
 */
using System;
using KingLib;
using ProService;
using ToolKit.Properties;

namespace ToolKit
{
    public partial class FrmMain
    {
        /// <summary>
        /// The event starts unset and is set once, on Shown, and then stays set; until that
        /// happens, remoting threads handling requests wait on it.
        /// </summary>
        private readonly System.Threading.ManualResetEvent IsShown = new System.Threading.ManualResetEvent(false);

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // 插件每次请求失败都会再启动本程序：服务名已被占用时，已有实例在服务，本实例退出
            try
            {
                Sev = MyService.StartService(Program.ServiceName);
            }
            catch (Exception)
            {
                // Clearing RunBack makes Close really end this instance instead of only hiding it.
                Program.RunBack = false;
                Close();
                return;
            }
            // A request that comes while this instance is still starting (a StopServer, say) is answered once the window
            // has been shown, hidden when run in the background, as the handler expects it.
            Sev.OnGetData += (Param req, out Param res) => { IsShown.WaitOne(); Sev_OnGetData(req, out res); };
            Shown += (s, a) => IsShown.Set();

            // 后台运行时先不显示，Shown 中隐藏后恢复不透明
            if (Program.RunBack)
                Opacity = 0;

            // IsLoading brackets the setup of the language combo and key-parameter rows.
            IsLoading = true;
            cboLan.Items.AddRange(MyLanguage.GetLanNames());
            cboLan.Text = MyLanguage.LanCfg.SelectLanName;
            SetCboLanFont();
            AddKeyParRow(LanText.KeyInfoKeyID, "KeyID");
            AddKeyParRow(LanText.KeyInfoOffTime, "OffTime");
            InitLan();
            ShowVersion();
            UpdateLan();
            IsLoading = false;

            // SDK events are wired only after the controls they update have been filled.
            Program.SDK.OnBaseConnect += SDK_OnBaseConnect;
            Program.SDK.Pvs.BaseEvent += Pvs_BaseEvent;
            Program.SDK.Pvs.KeyEvent += Pvs_KeyEvent;
            tmrReadWriteKey.Tick += TmrReadWriteKey_Tick;
            tmrHelp.Interval = 300;
            tmrHelp.Tick += tmrHelp_Tick;
            tmrHelp.Start();
            // Stopping tmrHelp on Disposed keeps its Tick from running against a disposed form.
            Disposed += (s, a) => tmrHelp.Stop();
            numEdit.KeyDown += numEdit_KeyDown;
            numEdit.Leave += numEdit_Leave;
            lblBaseID.DoubleClick += lblBaseID_DoubleClick;
            lblBaseChannel.DoubleClick += lblBaseChannel_DoubleClick;
            lblKeypadZoneFrom.DoubleClick += lblKeypadZoneFrom_DoubleClick;
            lblKeypadZoneTo.DoubleClick += lblKeypadZoneTo_DoubleClick;
            notifyIcon.Visible = true;
            ShowHelp();

            // 恢复上次的串口和基站编号并连接
            cboComPort_Click(null, null);
            cboComPort.Text = Settings.Default.BaseConnectComPort;
            txtConnectBaseID.Text = Settings.Default.BaseConnectID;
            btnConnect_Click(null, null);
        }
    }
}
