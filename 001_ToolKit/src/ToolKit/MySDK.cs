/*
 * Wraps one TallaRia instance, Pvs. Base events update the list of connected bases and raise
 * OnBaseConnect, request presses are stored per keypad, and key votes are cached only while
 * VoteStart is true. GetKeyPress and GetRequestPress each hand out a snapshot and empty the cache,
 * so every press is returned at most once. Each shared collection is locked on itself, because the
 * SDK event handlers and the callers touch the same collections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalveVio;
using KingLib;
using ProService;

namespace ToolKit
{
    public delegate void BaseConnectHandler(BasePar par);

    /// <summary>
    /// 基站 SDK 的封装：连接基站、记录已连接的基站、投票时缓存键盘按键
    /// </summary>
    public class MySDK
    {
        public TallaRia Pvs { get; } = new TallaRia();

        /// <summary>
        /// 基站连接或断开，在界面线程上触发
        /// </summary>
        public event BaseConnectHandler OnBaseConnect;

        public VoteType VoteStartType { get; set; }
        public int VoteStartMode { get; set; }
        public int VoteModifyMode { get; set; }
        public int VoteSecrecyMode { get; set; }

        /// <summary>
        /// Holds the IDs of connected bases without duplicates, in the order they connected.
        /// </summary>
        private readonly List<int> LstBaseOK = new List<int>();
        /// <summary>
        /// Keyed by keypad ID text, so a later press from the same keypad replaces the earlier one.
        /// </summary>
        private readonly Dictionary<string, KeyData> DicKeyPress = new Dictionary<string, KeyData>();
        private readonly Dictionary<string, string> DicRequestPress = new Dictionary<string, string>();
        private bool IsVoteStart = false;
        private DateTime VoteStartTime;

        public MySDK()
        {
            Pvs.BaseEvent += Pvs_BaseEvent;
            Pvs.KeyVote += Pvs_KeyVote;
        }

        /// <summary>
        /// 设为 true 开始接收投票按键（之前已用 Pvs.VoteMode 设置了投票方式），false 停止接收
        /// </summary>
        public bool VoteStart
        {
            get { return IsVoteStart; }
            // Starting clears the cache and resets the clock, so Speed counts from this moment;
            // setting true again restarts both. Stopping keeps the cached presses for GetKeyPress
            // to drain.
            set
            {
                lock (DicKeyPress)
                {
                    if (value)
                    {
                        DicKeyPress.Clear();
                        VoteStartTime = DateTime.Now;
                    }
                    IsVoteStart = value;
                }
            }
        }

        public void BaseConnect(string comPort, string baseIds)
        {
            // The list is cleared before connecting, so it is rebuilt only from the connect events
            // that follow.
            lock (LstBaseOK)
                LstBaseOK.Clear();
            // For example, '1,3-4' becomes [1,3,4] as shorts, capped at FrmMain.MaxBaseCount IDs.
            Pvs.Connect(comPort, MyNumList.GetNumRange(baseIds, FrmMain.MaxBaseCount).Select(o => (short)o).ToArray());
        }

        public void BaseDisConnect()
        {
            // Voting stops before the disconnect, so key events arriving later are not cached.
            IsVoteStart = false;
            Pvs.DisConnect();
        }

        public string BaseConnectOkIDs()
        {
            // Returns text such as "1,3", or an empty string when no base is connected.
            lock (LstBaseOK)
                return string.Join(",", LstBaseOK);
        }

        /// <summary>
        /// 取出上次调用以来的按键，每个键盘保留最后一次
        /// </summary>
        public Dictionary<string, KeyData> GetKeyPress()
        {
            lock (DicKeyPress)
            {
                // The copy and clear happen under the same lock, so a press arriving meanwhile
                // lands in the next batch instead of being lost.
                Dictionary<string, KeyData> res = new Dictionary<string, KeyData>(DicKeyPress);
                DicKeyPress.Clear();
                return res;
            }
        }

        /// <summary>
        /// 打开或关闭基站的请求（主席遥控）模式
        /// </summary>
        public void EnableRequest(bool enable)
        {
            Pvs.EnableRequest(enable);
        }

        /// <summary>
        /// 取出上次调用以来的请求按键：键盘编号 → 请求码
        /// </summary>
        public Dictionary<string, string> GetRequestPress()
        {
            lock (DicRequestPress)
            {
                Dictionary<string, string> res = new Dictionary<string, string>(DicRequestPress);
                DicRequestPress.Clear();
                return res;
            }
        }

        /// <summary>
        /// iMode 1 adds a base and iMode 2 removes it, where ID 0 clears all bases and sets state
        /// -3. iMode 5 stores a request press and raises nothing. Other modes are ignored.
        /// </summary>
        private void Pvs_BaseEvent(short ID, short iMode, string sInfo)
        {
            BasePar par = new BasePar { BaseID = ID };
            if (iMode == 1)
            {
                par.BaseState = 1;
                lock (LstBaseOK)
                    if (!LstBaseOK.Contains(ID))
                        LstBaseOK.Add(ID);
            }
            else if (iMode == 2)
            {
                par.BaseState = ID == 0 ? -3 : -1;
                lock (LstBaseOK)
                {
                    if (ID == 0)
                        LstBaseOK.Clear();
                    LstBaseOK.Remove(ID);
                }
            }
            else
            {
                if (iMode == 5)
                    lock (DicRequestPress)
                        DicRequestPress[ID.ToString()] = sInfo;
                return;
            }
            OnBaseConnect?.Invoke(par);
        }

        private void Pvs_KeyVote(short ID, short iMode, string sInfo)
        {
            lock (DicKeyPress)
            {
                // For example, a press 2.5 s after VoteStart was set to true gets Speed 2.5.
                if (IsVoteStart)
                    DicKeyPress[ID.ToString()] = new KeyData { KeyID = ID.ToString(), KeyValue = sInfo, Speed = (DateTime.Now - VoteStartTime).TotalSeconds };
            }
        }
    }
}
