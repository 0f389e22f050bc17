/*
 * Tracks the connection state of up to 32 bases in an ordered dictionary keyed by base ID string,
 * and starts connections through one of two SDK paths chosen by GlobalInfo.GetSdkType(). Type 0
 * writes a comma-separated IP list into baseConnection.BaseIP, and type 1 opens the PVS server
 * connection. Status reports come from baseConnection's baseOnLine event, handed off to a pool
 * thread, or from the PVS connect callback. Both map the raw integer through GetBaseConnectStatus,
 * update BasePara entries and raise ConnectEvent, ConnectStatusEvent or ReadBaseInfoEvent. A 100
 * ms timer re-enters tmrConnectBaseRun, which disables the timer and calls Connect. The ConnecOne
 * flag switches Connect between scanning all IDs and targeting only bases already identified.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;

namespace SolveNor
{
    public partial class BaseConnect
    {
        /// <summary>
        /// Stored as an int in connectType; Connect compares against cmConnOne (value 2) to decide
        /// whether IPs of connected bases go into the IP list in multi-base mode.
        /// </summary>
        public enum ConnectModel
        {
            cmConnAll = 1,
            cmConnOne,
        }

        /// <summary>
        /// Bounds the capacity of baseList, the 1..32 ID scan list, the number of repeated IPs in
        /// scanBaseIPs, and the report count that ends a multi-base scan.
        /// </summary>
        public const int cMaxBaseCount = 32;

        /// <summary>
        /// Used by the SDK type 0 path: Connect assigns its BaseIP, and its baseOnLine event feeds
        /// BaseOnLine.
        /// </summary>
        public TorteNix.BaseConnection baseConnection = new TorteNix.BaseConnection();
        /// <summary>
        /// Elapsed fires on a thread-pool thread; tmrConnectBaseRun disables the timer first, so
        /// each enable yields one connect pass.
        /// </summary>
        private System.Timers.Timer tmrConnectBase = null;
        private int connectType = 1;
        /// <summary>
        /// Insertion-ordered, so the int indexer's position 0 is the first base added; Connect and
        /// BaseOnLine rely on this[0] for the single-base IP.
        /// </summary>
        private OrderedDictionary baseList = null;
        private string singleBaseIP = "";
        private int singleBaseID = 1;
        /// <summary>
        /// Default scan order 1 through 32; the SingleBaseID setter rebuilds it with the chosen ID
        /// moved to the front.
        /// </summary>
        private string scanBaseIDs = "1,2,3,4,5,6,7,8,9,10,11,12,13,14,15,16,17,18,19,20,21,22,23,24,25,26,27,28,29,30,31,32";
        /// <summary>
        /// Stays empty until SingleBaseID... rather SingleBaseIP is assigned, which fills it with
        /// that IP repeated 32 times to pair with scanBaseIDs.
        /// </summary>
        private string scanBaseIPs = "";
        /// <summary>
        /// When true, Connect returns at once without building lists or touching either SDK.
        /// </summary>
        public bool DisConnectFlag = false;
        public int BaseNum = 0;
        public bool NeedReadBaseInfo = true;
        /// <summary>
        /// Backing field for IsResponse, whose setter raises ResponseStateEvent only when the value
        /// changes.
        /// </summary>
        private bool isResponse = false;
        /// <summary>
        /// Windows Forms timer whose Tick handler disables it before running the connect pass,
        /// making it one-shot.
        /// </summary>
        private Timer TmrConn = null;

        /// <summary>
        /// Plain backing fields for the configuration properties below; of these, the connection
        /// logic in this code reads only multiBase.
        /// </summary>
        private int multiBase;
        private int keyIDMin;
        private int keyIDMax;
        private int rfPower;
        private int keyReportMode;
        private int keyOffTime;
        private int commitMode;
        private int backLightMode;
        private int buzzerMode;


        // 构造函数初始化
        public BaseConnect()
        {
            // 连接基站的定时器
            tmrConnectBase = new System.Timers.Timer();
            // The timer is not started here; BaseOnLine and the ReConnect setter enable it once a
            // (re)scan is needed.
            tmrConnectBase.Interval = 100;
            tmrConnectBase.Elapsed += new System.Timers.ElapsedEventHandler(tmrConnectBase_Elapsed);
            // Begins in scan mode; changing ConnectType later forces a disconnect and reconnect.
            connectType = (int)BaseConnect.ConnectModel.cmConnAll;
            // Capacity hint only; entries beyond 32 can still be added.
            baseList = new OrderedDictionary(cMaxBaseCount);
            LoadBaseList();
            // Raw status reports from the type 0 SDK arrive here and are passed on to BaseOnLine
            // asynchronously.
            baseConnection.baseOnLine += new TorteNix.BaseOnLineEventHandler(baseConnection_baseOnLine);

            // 注册PVS系统的回调函数
            FrmPvsServer.GetFrmPvs().OnBaseConnectEvent += new OnPvsBaseConnectEvent(myPVS_BaseConnectEvent);
            // The PVS form is a shared instance, so each constructed BaseConnect adds its own
            // handlers to the same events.
            FrmPvsServer.GetFrmPvs().OnBaseEvent += new OnPvsBaseEvent(myPVS_BaseEvent);
            FrmPvsServer.GetFrmPvs().OnCommErrEx += new OnPvsCommErrEx(myPVS_CommErrEx);
            FrmPvsServer.GetFrmPvs().OnCommErrSys += new OnPvsCommErrSys(myPVS_CommErrSys);
        }

    
        /// <summary>
        /// Handles PVS status reports. ID 0 applies the status to every listed base, and a non-zero
        /// ID creates its entry when missing, so this path grows baseList. Any exception is logged
        /// rather than propagated.
        /// </summary>
        private void myPVS_BaseConnectEvent(int ID, int iStatus)
        {
            try
            {
                BasePara.ConnectStatus status = GetBaseConnectStatus(iStatus);
                // ID 0 is a broadcast: every entry gets the same status, then listeners get ID 0
                // and the IDs of bases not in csSuccess.
                if (ID == 0)
                {
                    for (int i = 0; i < baseList.Count; i++)
                    {
                        this[i].BaseConnectStatus = status;
                    }

                    if (ConnectStatusEvent != null)
                    {
                        ConnectStatusEvent(ID);
                    }
                    if (ConnectEvent != null)
                    {
                        ConnectEvent(GetBaseIDs(false));
                    }
                }
                else
                {
                    // Key is the decimal ID string, so base 5 is stored under "5" and appended at
                    // the end of the insertion order.
                    if (!baseList.Contains(ID.ToString()))
                    {
                        baseList.Add(ID.ToString(), new BasePara());
                    }
                    this[ID.ToString()].BaseID = ID;
                    this[ID.ToString()].BaseConnectStatus = status;

                    // For a single base, ConnectEvent is raised before ConnectStatusEvent, the
                    // reverse of the broadcast case.
                    if (ConnectEvent != null)
                    {
                        ConnectEvent(GetBaseIDs(false));
                    }
                    if (ConnectStatusEvent != null)
                    {
                        ConnectStatusEvent(ID);
                    }
                    // Raw status 1 is the value GetBaseConnectStatus maps to csSuccess, so base
                    // info is requested only after a successful connect.
                    if (iStatus == 1)
                    {
                        if (ReadBaseInfoEvent != null)
                        {
                            ReadBaseInfoEvent(ID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        private void myPVS_BaseEvent(int ID, int iMode, string sInfo)
        {
        }
        private void myPVS_CommErrSys(string ID, int ErrNo, string ErrInfo)
        {
        }
        private void myPVS_CommErrEx(string ID, int ErrNo, string ErrInfo)
        {
        }

        /// <summary>
        /// One connect pass. It returns early without disabling the timer while the app is exiting
        /// or SDK type 1 is active. After Connect, it requests info for every base whose stored
        /// status is already csSuccess.
        /// </summary>
        public void tmrConnectBaseRun()
        {
            if (Globals.TorteNixARSAddIn.IsExitApp)
            {
                return;
            }
            if (GlobalInfo.GetSdkType() == 1)
            {
                return;
            }

            // Disabled before Connect so a slow pass cannot be re-entered by the next 100 ms
            // Elapsed.
            tmrConnectBase.Enabled = false;
            if (ActiveSlideWindowEvent != null)
            {
                ActiveSlideWindowEvent();
            }
            Connect();

            if (ReadBaseInfoEvent != null)
            {
                for (int i = 0; i < BaseList.Count; i++)
                {
                    // Status here comes from earlier reports, because Connect only hands addresses
                    // to the SDK and does not wait for results.
                    if (this[i].BaseConnectStatus == BasePara.ConnectStatus.csSuccess) ReadBaseInfoEvent(this[i].BaseID);
                }
            }
        }
        private void TmrConn_Tick(object sender, EventArgs e)
        {
            TmrConn.Enabled = false;
            tmrConnectBaseRun();
        }
        private void tmrConnectBase_CallBack(object state)
        {
            this.tmrConnectBaseRun();
        }
        /// <summary>
        /// This is the Elapsed handler attached in the constructor; it runs on a pool thread.
        /// </summary>
        private void tmrConnectBase_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            this.tmrConnectBaseRun();
        }
        private void tmrConnectBase_Tick(object tmrConenctBase, EventArgs e)
        {
            this.tmrConnectBaseRun();
        }

        /// <summary>
        /// Runs BaseOnLine through the delegate's BeginInvoke so the SDK's event returns
        /// immediately; EndInvoke in the completion callback finishes the asynchronous call. The
        /// lambda ignores its object argument and uses the captured ID and state.
        /// </summary>
        private void baseConnection_baseOnLine(int BaseID, int BaseState)
        {
            Action<object> invokeMethod = obj => BaseOnLine(BaseID, BaseState);

            invokeMethod.BeginInvoke(this, ar => invokeMethod.EndInvoke(ar), null);
        }

        /// <summary>
        /// Applies one SDK status report. A conflict prompt comes first, then exit and SDK checks,
        /// then a broadcast (ID 0), mode-specific switching between scan and targeted connects, and
        /// finally a status update that raises events only on change.
        /// </summary>
        private void BaseOnLine(int BaseID, int BaseState)
        {
            try
            {
                string sMsg;
                // This check runs before the exit and SDK checks, so the conflict prompt appears
                // whichever SDK is active. Choosing Retry only arms a one-shot timer, so the retry
                // event is raised later on a pool thread (this thread has no message loop).
                if (BaseState == (int)BasePara.ConnectStatus.csUserUsed)
                {
                    // Prompt text comes from the language resource with a built-in fallback; the
                    // names of the conflicting applications from baseConnection.BaseUsedByApp are
                    // appended.
                    sMsg = GlobalInfo.SysLanguage.LPT.ReadString("Other", "BaseUsedByApp", "检测到与以下软件使用的基站冲突，请先关闭其他软件！");
                    if (MessageBox.Show(sMsg + "\r\n" + baseConnection.BaseUsedByApp, "", MessageBoxButtons.RetryCancel) == DialogResult.Retry)
                    {
                        // Created once and reused; later conflicts only reset its 10 ms interval
                        // and re-enable it.
                        if (TmrReTryConnect == null)
                        {
                            TmrReTryConnect = new System.Timers.Timer();
                            TmrReTryConnect.Elapsed += new System.Timers.ElapsedEventHandler(TmrReTryConnect_Tick);
                        }
                        TmrReTryConnect.Interval = 10;
                        TmrReTryConnect.Enabled = true;
                    }
                    // Returns whatever the user chose, so the conflict status is never stored in
                    // baseList.
                    return;
                }
                if (Globals.TorteNixARSAddIn.IsExitApp)
                {
                    return;
                }
                if (GlobalInfo.GetSdkType() == 1)
                {
                    return;
                }

                int i;
                BasePara.ConnectStatus status = GetBaseConnectStatus(BaseState);
                // Broadcast case: after updating every entry and raising events, ConnecOne is
                // cleared and the timer restarted, so the next Connect scans all IDs again.
                if (BaseID == 0)
                {
                    for (i = 0; i < baseList.Count; i++)
                    {
                        this[i].BaseConnectStatus = status;
                    }

                    if (ConnectStatusEvent != null)
                    {
                        ConnectStatusEvent(BaseID);
                    }
                    if (ConnectEvent != null)
                    {
                        ConnectEvent(GetBaseIDs(false));
                    }

                    this.ConnecOne = false;
                    if (!tmrConnectBase.Enabled)
                    {
                        tmrConnectBase.Interval = 100;
                        tmrConnectBase.Enabled = true;
                    }
                    return;
                }

                // Single-base mode: the list holds at most one identified base, and a success or
                // failure switches between targeted and scanning connects.
                if (this.MultiBase == 0)
                {
                    if (BaseState == (int)BasePara.ConnectStatus.csSuccess)
                    {
                        // A success from an unlisted ID replaces the whole list with one entry
                        // that keeps the IP of the previous first entry.
                        if (!baseList.Contains(BaseID.ToString()))
                        {
                            string ipAddr = this[0].BaseIPAddress;
                            baseList.Clear();
                            baseList.Add(BaseID.ToString(), new BasePara());

                            this[BaseID.ToString()].BaseID = BaseID;
                            this[BaseID.ToString()].BaseIPAddress = ipAddr;
                        }
                    }

                    // First success while scanning: ConnecOne is set and the timer restarted, so
                    // the next Connect targets only that base. If BaseID differs from
                    // SingleBaseID, listeners are told. For example, with SingleBaseID 1 and base
                    // 7 reporting, the event gets (7, "ID", 7) and scanBaseIDs becomes
                    // "7,1,2,…,6,8,…,32". With no listener, SingleBaseID is left unchanged.
                    if ((BaseState == (int)BasePara.ConnectStatus.csSuccess) && (!ConnecOne))
                    {
                        ConnecOne = true;
                        tmrConnectBase.Interval = 100;
                        tmrConnectBase.Enabled = true;

                        if (SysConfigBaseListEvent != null)
                        {
                            if (BaseID != SingleBaseID)
                            {
                                SysConfigBaseListEvent(BaseID, "ID", BaseID);
                                SingleBaseID = BaseID;
                            }
                        }
                    }

                    // Any raw state other than 1 while targeted drops back to scanning on the next
                    // pass.
                    if ((BaseState != 1) && (ConnecOne))
                    {
                        ConnecOne = false;
                        tmrConnectBase.Interval = 100;
                        tmrConnectBase.Enabled = true;
                    }
                }
                else
                {
                    // Multi-base mode counts every report since the last Connect. After 32 or
                    // more, if at least one base is connected, the next pass connects only to
                    // successful bases. For example, the 32nd report with base 3 connected resets
                    // the count and sets ConnecOne.
                    this.ConnectNum++;
                    if ((!ConnecOne) && (this.ConnectNum >= cMaxBaseCount) && CheckConnectStatus())
                    {
                        this.ConnectNum = 0;
                        ConnecOne = true;
                        tmrConnectBase.Interval = 100;
                        tmrConnectBase.Enabled = true;
                    }
                }

                // Unlisted IDs stop here; in multi-base mode this path never adds entries, unlike
                // the PVS callback.
                if (!baseList.Contains(BaseID.ToString()))
                {
                    return;
                }
                // Events fire only on a status change, so repeated identical reports stay silent.
                if (this[BaseID.ToString()].BaseConnectStatus != status)
                {
                    this[BaseID.ToString()].BaseConnectStatus = status;

                    if (ConnectEvent != null)
                    {
                        ConnectEvent(GetBaseIDs(false));
                    }
                    if (ConnectStatusEvent != null)
                    {
                        ConnectStatusEvent(BaseID);
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        private System.Timers.Timer TmrReTryConnect = null;
        private int iNum = 0;
        /// <summary>
        /// Record the connect type and ID list of the most recent SDK type 0 attempt, set by
        /// Connect and ConnectOne.
        /// </summary>
        private int ConnectTypeReTry = 0;
        private string ConnectIDsReTry = "";
        /// <summary>
        /// Disables itself so the retry fires once per user Retry, then raises OnReTryConnectEvt on
        /// a pool thread.
        /// </summary>
        void TmrReTryConnect_Tick(object sender, EventArgs e)
        {
            TmrReTryConnect.Enabled = false;
            if (OnReTryConnectEvt != null) OnReTryConnectEvt();
        }


        /// <summary>
        ///  连接基站
        /// </summary>
        public void Connect()
        {
            if (this.DisConnectFlag)
            {
                return;
            }

            string baseids = "";
            string baseips = "";
            // Counters restart with each attempt, so ConnectNum in BaseOnLine counts only reports
            // for the current pass.
            BaseNum = 0 ;
            ConnectNum = 0;

            if (GlobalInfo.GetSdkType() == 0)
            {
                // Targeted mode: multi-base uses the IDs of bases currently in csSuccess (skipping
                // ID 0), and single-base uses the first entry.
                if (ConnecOne)
                {
                    if (MultiBase == 1)
                    {
                        for (int i = 0; i < baseList.Count; i++)
                        {
                            if (this[i].BaseID == 0) continue;
                            if (this[i].BaseConnectStatus == BasePara.ConnectStatus.csSuccess)
                            {
                                if (this[i].BaseID == 0) continue;
                                // Separators go into both lists together, so with cmConnAll and
                                // bases 2 and 5 connected, baseids is "2,5" while baseips is ",".
                                if (baseids != "")
                                { 
                                    baseids += ",";
                                    baseips += ",";
                                }
                                baseids += this[i].BaseID.ToString();

                                if (connectType == (int)ConnectModel.cmConnOne)
                                {
                                    baseips += this[i].BaseIPAddress.ToString();
                                }
                            }
                        }                        
                    }
                    else
                    {
                        baseips = this[0].BaseIPAddress;
                        baseids = this[0].BaseID.ToString();
                    }
                }
                else
                {
                    // Scan mode: single-base pairs the 32 scan IDs with the repeated single IP,
                    // and multi-base pairs them with the IPs of every listed base in list order.
                    if (this.MultiBase == 0)
                    {
                        baseids = this.scanBaseIDs;
                        baseips = this.scanBaseIPs;
                    }
                    else
                    {
                        baseids = this.scanBaseIDs;
                        baseips = this[0].BaseIPAddress;
                        for (int i = 0; i < baseList.Count; i++)
                            if (i > 0)
                                baseips += "," + this[i].BaseIPAddress;
                    }
                }

                // Only the IP list is passed to the SDK object here; the ID list is kept in
                // ConnectIDsReTry.
                baseConnection.BaseIP = baseips;

                ConnectTypeReTry = connectType;
                ConnectIDsReTry = baseids;
            }
            else if (GlobalInfo.GetSdkType() == 1)
            {
                BaseConnectPvs();
            }
        }

        /// <summary>
        /// Acts only in single-base mode. It targets singleBaseIP and singleBaseID directly instead
        /// of baseList, and marks the connection as targeted.
        /// </summary>
        public void ConnectOne()
        {
            if (this.MultiBase == 0)
            {
                string baseips = "";
                string baseids = "";

                ConnecOne = true;
                baseips = this.singleBaseIP;
                baseids = this.singleBaseID.ToString();

                if (GlobalInfo.GetSdkType() == 0)
                {
                    baseConnection.BaseIP = baseips;

                    ConnectTypeReTry = connectType;
                    ConnectIDsReTry = baseids;
                }
                else if (GlobalInfo.GetSdkType() == 1)
                {
                    BaseConnectPvs();
                }
            }
        }

        public void ConnectReTry()
        {
        }

        /// <summary>
        /// 连接基站答题器
        /// </summary>
        private void BaseConnectPvs()
        {
            // Stops the reconnect timer so it cannot start a competing pass. If GetMyPvs returns
            // null, nothing else happens; otherwise voting stops before the connection is
            // reopened.
            tmrConnectBase.Enabled = false ;
            PVSServer.MyPVS mypvs = FrmPvsServer.GetMyPvs();
            if (mypvs != null)
            {
                FrmPvsServer.GetFrmPvs().VoteStop();
                if (this.MultiBase == 0)
                {
                    mypvs.IsOneBase = true;
                }
                else
                {
                    mypvs.IsOneBase = false;
                }
                mypvs.BaseConnectOpen();
            }
        }

        /// <summary>
        /// Closes the PVS connection for SDK type 1 and marks every entry csDisconnect without
        /// raising events. Clearing ConnecOne and ConnectNum makes the next Connect scan.
        /// </summary>
        public void DisConnect()
        {
            if (GlobalInfo.GetSdkType() == 0)
            {
            }
            else if (GlobalInfo.GetSdkType() == 1)
            {
                PVSServer.MyPVS mypvs = FrmPvsServer.GetMyPvs();
                if (mypvs != null)
                {
                    mypvs.BaseConnectClose();
                }
            }

            for (int i = 0; i < baseList.Count; i++)
            {
                this[i].BaseConnectStatus = BasePara.ConnectStatus.csDisconnect;
            }
            ConnecOne = false;
            ConnectNum = 0;
        }
        #region public property
        /// <summary>
        /// 设置多基站模式，0-单基站，1-多基站
        /// </summary>
        public int MultiBase
        {
            get { return this.multiBase; }
            set { this.multiBase = value; }
        }

        /// <summary>
        /// 设置只能连接和搜索的答题器的ID号起始值
        /// </summary>
        public int KeyIDMin
        {
            get { return this.keyIDMin; }
            set { this.keyIDMin = value; }
        }
        /// <summary>
        /// 设置只能连接和搜索的答题器的ID号结束值
        /// </summary>
        public int KeyIDMax
        {
            get { return this.keyIDMax; }
            set { this.keyIDMax = value; }
        }
        /// <summary>
        /// 基站的RF功率
        /// </summary>
        public int RFPower
        {
            get { return this.rfPower; }
            set { this.rfPower = value; }
        }
        /// <summary>
        /// 答题器按键上报模式，1-马上上报/离开,2-连续上报
        /// </summary>
        public int KeyReportMode
        {
            get { return this.keyReportMode; }
            set { this.keyReportMode = value; }

        }
        /// <summary>
        /// 设置答题器按键上报后按键停用的时间，单位：秒
        /// </summary>
        public int KeyOffTime
        {
            get { return this.keyOffTime; }
            set { this.keyOffTime = value; }
        }
        /// <summary>
        /// 设置答题器按键后的提交模式，1-默认模式，
        /// </summary>
        public int CommitMode
        {
            get { return this.commitMode; }
            set { this.commitMode = value; }
        }
        /// <summary>
        /// 设置基站指示灯的亮模式，1-随按键亮，2-常亮
        /// </summary>
        public int BackLightMode
        {
            get { return this.backLightMode; }
            set { this.backLightMode = value; }
        }
        /// <summary>
        /// 设置基站蜂鸣器模式，1-禁止发声，2-允许发声
        /// </summary>
        public int BuzzerMode
        {
            get { return this.buzzerMode; }
            set { this.buzzerMode = value; }
        }
        /// <summary>
        /// 连接方式，1-搜索方式，2-IP直接方式
        /// </summary>
        public int ConnectType
        {
            get { return this.connectType; }
            // A changed value immediately runs DisConnect then Connect; assigning the current
            // value does nothing.
            set { if (this.connectType != value) { this.connectType = value; DisConnect(); Connect(); } }
        }

        public OrderedDictionary BaseList
        {
            get { return this.baseList; }
            // Replaces the dictionary reference; the indexers, loops and Connect all read the new
            // one afterwards.
            set { if (this.baseList != value) { this.baseList = value; } }
        }

        public String SingleBaseIP
        {
            get
            {
                return this.singleBaseIP;
            }
            set
            {
                // Rebuilds scanBaseIPs as the value repeated 32 times, e.g. "A" becomes "A,A,…,A"
                // with 32 items, one per scan ID.
                if (this.singleBaseIP != value)
                {
                    this.singleBaseIP = value;

                    this.scanBaseIPs = value;
                    for (int i = 0; i < BaseConnect.cMaxBaseCount; i++)
                    {
                        if (i != 0)
                            this.scanBaseIPs += "," + value;
                    }
                }
            }
        }
        public int SingleBaseID
        {
            get
            {
                return this.singleBaseID;
            }
            set
            {
                // Puts the chosen ID first and then every other ID from 1 to 32 in order. For
                // example, 5 gives "5,1,2,3,4,6,…,32", and an ID outside 1..32 such as 40 gives 33
                // entries.
                if (this.singleBaseID != value)
                {
                    this.singleBaseID = value;

                    this.scanBaseIDs = value.ToString();
                    for (int i = 1; i <= BaseConnect.cMaxBaseCount; i++)
                    {
                        if (i != value)
                        {
                            this.scanBaseIDs += ",";
                            this.scanBaseIDs += i.ToString();
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// 设置连接标志，进行系统连接
        /// </summary>
        public bool ReConnect
        {
            // Write-only: true clears targeting and starts the timer so the next pass rescans;
            // false is ignored.
            set
            {
                if (value)
                {
                    this.ConnecOne = false;
                    this.tmrConnectBase.Enabled = true;
                }
            }
        }
        public bool IsResponse
        {
            get { return this.isResponse; }
            set
            {
                if (this.isResponse != value)
                {
                    this.isResponse = value;
                    if (ResponseStateEvent != null) ResponseStateEvent(value);
                }
            }
        }

        /// <summary>
        /// False means Connect scans all IDs; true means it targets only bases already identified.
        /// BaseOnLine and DisConnect flip it.
        /// </summary>
        private bool ConnecOne = false;
        /// <summary>
        /// Reports received since the last Connect; only multi-base mode reads it.
        /// </summary>
        private int ConnectNum = 0;
        #region public event
        /// <summary>
        /// 连接状态下的已连接上的基站编号
        /// </summary>
        public event ConnectEvent ConnectEvent;
        public event ReTryConnectEvt OnReTryConnectEvt;
        /// <summary>
        /// 当前基站的连接状态事件
        /// </summary>
        public event ConnectStatusEvent ConnectStatusEvent;
        /// <summary>
        /// 读取基站信息，用于初始化接口参数表，
        /// </summary>
        public event ReadBaseInfoEvent ReadBaseInfoEvent;
        /// <summary>
        /// 读取实际的配置参数到系统中
        /// </summary>
        public event SysConfigBaseListEvent SysConfigBaseListEvent;
        public event ResponseStateEventHander ResponseStateEvent;
        public event ActiveSlideWindowEventHander ActiveSlideWindowEvent;
        #endregion
        #region public property this
        /// <summary>
        /// 按基站ID号进行检索返回基站参数列表
        /// </summary>
        public BasePara this[String key]
        {
            // Keys are decimal ID strings; reading a missing key from OrderedDictionary yields
            // null, so member access on the result throws and is caught by the callers' handlers.
            set
            {
                this.baseList[key] = value;
            }
            get
            {
                return (BasePara)this.baseList[key];
            }
        }
        /// <summary>
        /// Positional access in insertion order; an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public BasePara this[int index]
        {
            set
            {
                this.baseList[index] = value;
            }
            get
            {
                return (BasePara)this.baseList[index];
            }
        }
        #endregion
    
        /// <summary>
        /// Joins IDs in list order: true selects bases in csSuccess, false selects all others. For
        /// example, with bases 1 (success) and 2 (disconnected), true gives "1" and false gives
        /// "2". An empty list gives "".
        /// </summary>
        public string GetBaseIDs(bool bStatus)
        {
            string s = "";
            for (int i = 0; i < baseList.Count; i++)
            {
                if (bStatus == (this[i].BaseConnectStatus == BasePara.ConnectStatus.csSuccess))
                {
                    if (s != "") s += ",";
                    s += this[i].BaseID.ToString();
                }
            }
            return s;
        }

        /// <summary>
        /// Maps raw SDK codes 0, 1, -1, -2 and -3; any other value, such as 2 or -4, falls back to
        /// csDisconnect.
        /// </summary>
        private BasePara.ConnectStatus GetBaseConnectStatus(int baseStatus)
        {
            BasePara.ConnectStatus status = BasePara.ConnectStatus.csDisconnect;
            switch (baseStatus)
            {
                case 0:
                    status = BasePara.ConnectStatus.csDisconnect;
                    break;
                case 1:
                    status = BasePara.ConnectStatus.csSuccess;
                    break;
                case -1:
                    status = BasePara.ConnectStatus.csConnWayErr;
                    break;
                case -2:
                    status = BasePara.ConnectStatus.csBaseErr;
                    break;
                case -3:
                    status = BasePara.ConnectStatus.csPortErr;
                    break;
            }
            return status;
        }

        /// <summary>
        /// 检查当前是否已经连接上基站  v1.4.1.12
        /// </summary>
        public bool CheckConnectStatus()
        {
            bool b = false;
            if (this.MultiBase == 0)
            {
                for (int i = 0; i < baseList.Count; i++)
                {
                    b = (this[i].BaseConnectStatus == BasePara.ConnectStatus.csSuccess);
                    if (b)
                    {
                        break;
                    }
                }
            }
            else
            {
                int n = 0;
                for (int i = 0; i < this.BaseList.Count; i++)
                {
                    if (this[i].BaseConnectStatus == BasePara.ConnectStatus.csSuccess)
                    { 
                        n++;
                        break;
                    }
                }
                b = n > 0;
            }
            return b;
        }
    }
}
