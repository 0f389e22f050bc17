/*
 * Collects keypad answers for the current PowerPoint slide, checks and scores them, counts them
 * per option, and writes the counts, percentages, scores and timer back onto the slide's shapes
 * and tags. Setting BusinessStatus to bsStart drives a session. It builds a Busines object through
 * InitBusines, and that object's ResponseEventHander feeds each key into
 * Busines_ResponseEventHander. It also starts two WinForms timers: one counts the TIMER label
 * down, the other periodically runs RefreshLable, RefreshChart and CaculateScore. Each key that
 * passes IsAuthorize is normalised and scored by IsCorrect, merged into ResponseDataList (latest
 * answer per keypad) and appended to LstResponseData (every press); UpdateResponseCount then
 * rebuilds the option dictionaries the chart reads. InitResponse loads the roster, judge weights,
 * authorized keypads and stored answers, and needs CurrentSlide and TagSet already set for the
 * slide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Runtime.InteropServices;
using System.Data;
using System.IO;

using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

using GeneralLib;
using KingLib;

using TorteNix;
using ProService;

namespace SolveNor
{
    public delegate void VoteListEnabledEventHander(bool enableVoteList);  //声明代理

    public delegate void IsResponsedEventHander();  //声明代理
    public delegate void NextSlideEventHander();  //声明代理

    public partial class Response
    {
        #region 事件
        /// <summary>
        /// Raised by the EnableList setter with the requested value, before the roster flag is
        /// stored and the roster tables are rebuilt.
        /// </summary>
        public event VoteListEnabledEventHander VoteListEnabledEvent;
        /// <summary>
        /// Raised at the very end of Busines_ResponseEventHander, once for each key that passed
        /// every check and was stored.
        /// </summary>
        public event IsResponsedEventHander IsResponsedEvent;
        public event NextSlideEventHander NextSlideEvent;

        #endregion

        #region 公开变量

        #region 不归档变量

        /// <summary>
        /// When non-empty, IsAuthorize accepts only the keypad whose ID equals this value exactly,
        /// and skips the roster, hardware range and vote-scope rules entirely.
        /// </summary>
        public string KeyIDQDOK = ""; //允许非报到指定键盘作答
        /// <summary>
        /// Shared with the Busines object in InitBusines. Most option counts, answer keys, ranges
        /// and score settings in this class are read from it rather than from the slide's own tags,
        /// so it must describe the same slide as CurrentSlide.
        /// </summary>
        public TagSet TagSet = new TagSet();  //用于逻辑类 来自主页面的标签
        /// <summary>
        /// Built anew by InitBusines on every assignment of bsStart to BusinessStatus, and stopped
        /// on every assignment of bsStop. It stays null when the answer type is None or Slide.
        /// </summary>
        public IResponse Busines = null;  //逻辑处理类对象
        public Request ARSRequest = null; //接收键盘数据类对象
        /// <summary>
        /// Set to true by both auto-advance paths, the countdown reaching zero and every
        /// participant having voted, just before the vote bar's next-slide handler is called.
        /// </summary>
        public bool NextSlide = false; //是否下一页
        public bool NextSlideAutoStart = false;//当前主题是否自动启动下一主题
        public bool AllowRefreshChart = false;
        /// <summary>
        /// While true, Busines_ResponseEventHander drops every incoming key before any other
        /// processing.
        /// </summary>
        public bool IsAnOtherOper = false;

        private string oldTimerValue = "00:30";
        public Dictionary<int, bool> DicSlideShowChart = new Dictionary<int, bool>(); //sldShow是否有非归档的图表对象，如果有就需刷新图表
        #endregion

        #region 归档变量

        ////////////////////////////////////////////
        //response 
        private bool showPicture = false;
        /// <summary>
        /// Read from the slide's chart-timing tag in InitBusines. When it is csStart, every refresh
        /// tick redraws the chart during a running vote.
        /// </summary>
        private ChartViewType chartViewType = ChartViewType.csStop;
        public bool IsAllPerson = true;  //选中所有人，投票器中不存在的键盘为用户数据
        public string SlideBackMusic = ""; //单页投票铃声
        /// <summary>
        /// Reset to false whenever BusinessStatus changes to a state other than bsStop.
        /// RefreshLable sets it after the all-voted auto-advance, so that advance fires at most
        /// once per start.
        /// </summary>
        public bool IsNextSlide = false; //投票全部回答或时间到是否已翻页
        private ResponseStatus businessStatus = ResponseStatus.bsReady;

        /// <summary>
        /// 用于投票人数变动时，实时刷新人数
        /// </summary>
        private double ParticipateNum = 0;

        /// <summary>
        /// tmrTimer counts the TIMER label down one second per tick; tmrRefresh re-reads and
        /// redraws results. Within this class both are created in the constructor and switched only
        /// by BusinessStatus and by the refresh tick itself.
        /// </summary>
        private Timer tmrTimer = null;
        public Timer tmrRefresh = null;


        /// <summary>
        /// Persistence helper. LoadResponseData, the two save methods, LoadAuthorKeypadList,
        /// LoadPersonList and RefreshResult all go through it.
        /// </summary>
        private ResponseDB ResponseDB = new ResponseDB();

        //新模块
        public TDictionary<string, double> VoterRate = new TDictionary<string, double>(); //弃权加权 Key= KeypadID Value= 权重
        /// <summary>
        /// Sum of the raw weight-column values of roster rows whose keypad has already answered.
        /// GetResponseNum returns it as the voted count while weighting applies.
        /// </summary>
        public double VoteRateSum = 0;  //此权值总和，如果动态改变了人数名单范围，需求重算
        /// <summary>
        /// Roster row count at the last InitRosterVoteRate that reached the roster load, which
        /// needs a weight column named and the list enabled. GetParticipantNumNoRate uses it as the
        /// unweighted participant count when the list is on.
        /// </summary>
        public double RousterCount = 0;  //实时改变后的用户人数
        //新加权模块
        public double totalWeight = 0;    //总权值
        /// <summary>
        /// Set by RushAnswerStart and cleared by RushAnswerStop; nothing else in this class changes
        /// it.
        /// </summary>
        public bool IsStartRunshAnswer = false; //抢答开始
        /// <summary>
        /// Copied from the slide's sign-in tag in InitBusines. 0 selects the plain sign-in handler,
        /// any other value the score handler.
        /// </summary>
        public int SignInMode = 0; //签到模式 0=点名签到，1=扫描签到, 2=匿名签到
        /// <summary>
        /// Roster snapshot reloaded by InitResponse and InitResponse2. LoadJudgeRage and
        /// CaculateScoreAvgGroup read its columns and rows, so those must run after a reload for
        /// the current slide.
        /// </summary>
        RosterList RosterNow = new RosterList();
        #endregion
        /// <summary>
        /// 评委（判断加权） Key=KeypadID  Value=评委影子分
        /// </summary>
        private Dictionary<string, double> DicJudgeRage = new Dictionary<string, double>(); //如果用户选择了判断加权，每个键盘相对应的加权项
        #endregion

        #region 屏蔽改变答案功能

        /// <summary>
        /// Set by StartMySDK from the slide's modify-mode tag. While it is 1, a keypad that already
        /// has a non-empty stored answer cannot change it.
        /// </summary>
        public int ModifyMode = 0; //ModifyMode=1 为屏蔽

        private List<string> LstResponseCheck = new List<string>();

        #endregion

        #region 数据集

        /// <summary>
        /// 加载所有响应数据      key ResponseData.KeyValue  //键盘作答数据
        /// </summary>
        public TDictionary<string, ResponsePar> ResponseDataList { get; set; }

        /// <summary>
        /// Every accepted press in arrival order, including repeated presses from the same keypad.
        /// ResponseOptionListCount is counted over this list, while the other tallies use
        /// ResponseDataList.
        /// </summary>
        public List<ResponsePar> LstResponseData = new List<ResponsePar>();

        /// <summary>
        /// 排序题各选项得分列表
        /// </summary>
        public List<OrderItem> ListOrderScore = new List<OrderItem>();

        /// <summary>
        /// 选项统计list key:(0-9), value(计算结果 PPT图表有用) ，有可能有加权
        /// </summary>
        public Dictionary<string, double> ResponseOptionList { get; set; }

        /// <summary>
        /// 选项统计list key:(0-9), value 统计结果 没有经过投票加权后的投票人数
        /// </summary>
        public Dictionary<string, double> ResponseOptionListNoRate { get; set; }

        /// <summary>
        /// 选项统计list key:(0-9), value 该选项统计次数，计算平均分
        /// </summary>
        public Dictionary<string, double> ResponseOptionListCount { get; set; }



        /// <summary>
        /// 所有响应键盘ID列表(key 为键盘ID对象其中是string类型)
        /// </summary>
        public TDictionary<string, ResponsePar> ResponseKeypadList { get; set; }

        /// <summary>
        /// 报到有效键盘列表 key  为键盘编号
        /// </summary>
        public Dictionary<string, string> AuthorKeypadList { get; set; }

        /// <summary>
        /// 投票候选人列表 key 候选人ID 
        /// </summary>
        public Dictionary<string, CandidateInfo> CandidateInfoList { get; set; }

        /// <summary>
        /// 报到验证码        
        /// </summary>
        public Dictionary<string, string> SignInCode { get; set; }


        /// <summary>
        /// 用于响应 需要直接操作PPT的场合
        /// </summary>
        public Slide CurrentSlide { get; set; }
        #endregion

        #region 属性

        /// <summary>
        /// 启用名单
        /// </summary>
        public bool EnableList
        {
            get
            {
                // Reads the ribbon checkbox directly, so the value follows the UI state rather
                // than a field of this object.
                return Globals.Ribbons.rbTorteNixARS.chkVoterEnabled.Checked;
            }
            set
            {
                // The event is raised before the roster flag is written, so handlers still see the
                // old RosterList state.
                if (this.VoteListEnabledEvent != null)
                {
                    this.VoteListEnabledEvent(value);
                }
                new RosterList().RosterEnabled = value;
                if (value)
                {
                    // The roster-based tables are rebuilt only when the list is being switched on;
                    // switching off leaves them as they were.
                    InitRosterInfo();
                }
            }
        }


        /// <summary>
        /// 报到验证码对象索引
        /// </summary>
        public int SignInCodeIndex
        {
            get
            {
                // SignInCodeIndex and VoteRateIndex have no field here; each access goes through a
                // new RosterList, so the value lives wherever RosterList keeps it.
                return new RosterList().SignInCodeIndex;
            }
            set
            {
                new RosterList().SignInCodeIndex = value;

            }
        }

        /// <summary>
        /// ShowNameCol, ShowReportCol and VoteWeightCol each map to one tag on the active
        /// presentation. Any COM error, such as having no presentation open, makes the getter
        /// return an empty string and the setter do nothing.
        /// </summary>
        public string ShowNameCol
        {
            get
            {
                string rVal = "";
                try
                {
                    rVal = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags["ShowNameField"];
                }
                catch
                { }

                return rVal;

            }
            set
            {
                try
                {
                    Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags.Add("ShowNameField", value);
                }
                catch { }
            }
        }

        public string ShowReportCol
        {
            get
            {
                string rVal = "";
                try
                {
                    rVal = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags["ShowReportCol"];
                }
                catch
                { }

                return rVal;

            }
            set
            {
                try
                {
                    Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags.Add("ShowReportCol", value);
                }
                catch { }
            }
        }

        public string VoteWeightCol
        {
            get
            {
                string rVal = "";
                try
                {
                    rVal = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags["VoteWeightCol"];
                }
                catch
                { }
                return rVal;
            }
            set
            {
                try
                {
                    Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags.Add("VoteWeightCol", value);
                }
                catch { }
            }
        }


        /// <summary>
        /// Unlike the tag-backed properties, this value lives in the ST_TopicPar table under
        /// TP_Name UIDCol, in column TP_Value. Database errors are logged, and the getter then
        /// returns an empty string.
        /// </summary>
        public string UIDCol
        {
            get
            {
                string rVal = "";
                try
                {
                    string sql = "Select * From ST_TopicPar Where TP_Name='UIDCol'";
                    DataSet ds = GlobalInfo.DBOperation.GetDataSet(sql);
                    if (ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (dt.Rows.Count > 0)
                            rVal = dt.Rows[0]["TP_Value"].ToString();
                    }

                    return rVal;
                }
                catch (Exception ex)
                {
                    SystemLog.WriterLog(ex, "");
                    return rVal;
                }
            }
            // Updates the existing row through the shared operation object's open dataset. When no
            // row exists, it closes that dataset and inserts a new row instead. If the query
            // returns no table at all, nothing is written.
            set
            {
                try
                {
                    string sql = "Select * From ST_TopicPar Where TP_Name='UIDCol'";
                    GlobalInfo.DBOperation.OpenDataSet(sql);
                    if (GlobalInfo.DBOperation.DataSet.Tables.Count > 0)
                    {
                        DataTable dt = GlobalInfo.DBOperation.DataSet.Tables[0];
                        if (dt.Rows.Count > 0)
                        {
                            dt.Rows[0]["TP_Value"] = value;
                            GlobalInfo.DBOperation.UpdateDataSet();
                        }
                        else
                        {
                            GlobalInfo.DBOperation.CloseDataSet();
                            // Single quotes are doubled so the value stays inside its SQL string
                            // literal, and null is stored as an empty string.
                            sql = "INSERT INTO ST_TopicPar (TP_Name, TP_Value) VALUES ('UIDCol', '" + (value ?? "").Replace("'", "''") + "')";
                            GlobalInfo.DBOperation.ExecuteNonQuery(sql);
                        }
                    }
                    // Also closes the dataset on the update path; on the insert path it was
                    // already closed before the insert.
                    GlobalInfo.DBOperation.CloseDataSet();
                }
                catch (Exception ex)
                {
                    SystemLog.WriterLog(ex, "");
                }
            }
        }

        static string ShowMapColListCount = "ShowMapColListCount";
        static string ShowMapColListKey = "ShowMapColListKey";

        /// <summary>
        /// Stored as one count tag plus one tag per entry, numbered from 1. For example, the list
        /// Name, City gives ShowMapColListCount=2, ShowMapColListKey1=Name and
        /// ShowMapColListKey2=City. The getter reads only up to the stored count, so tags left over
        /// from a longer earlier list are ignored.
        /// </summary>
        public List<string> ShowMapColList
        {
            get
            {
                List<string> rVal = new List<string>();
                try
                {
                    Tags tags = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags;
                    // When the stored count is 0 or less, the loop body never runs and an empty
                    // list is returned.
                    int count = ConvertOper.Convert(tags[ShowMapColListCount]).ToInt;
                    for (int i = 1; i <= count; i++)
                    {
                        string colName = tags[ShowMapColListKey + i];
                        rVal.Add(colName);
                    }
                }
                catch
                { }
                return rVal;
            }
            set
            {
                try
                {
                    Tags tags = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags;
                    tags.Add(ShowMapColListCount, value.Count.ToString());
                    for (int i = 0; i < value.Count; i++)
                    {
                        tags.Add(ShowMapColListKey + (i + 1), value[i]); //从1开始存储
                    }
                }
                catch
                { }
            }
        }


        #region 已废弃
        /// <summary>
        /// 地图需要显示的数据列
        /// </summary>
        public string ShowMapCol
        {
            get
            {
                string rVal = "";
                try
                {
                    rVal = Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags["ShowMapCol"];

                    // An empty tag falls back to ShowNameCol, which reads its own tag in turn.
                    if (rVal == "")
                        rVal = this.ShowNameCol;
                }
                catch { }
                return rVal;
            }
            set
            {
                try
                {
                    Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags.Add("ShowMapCol", value);
                }
                catch { }
            }
        }
        #endregion
        /// <summary>
        /// 投票比率选中列值
        /// </summary>
        public int VoteRateIndex
        {
            get
            {
                return new RosterList().VoteRateIndex;
            }
            set
            {
                new RosterList().VoteRateIndex = value;
            }
        }



        /// <summary>
        /// Showing calls RefreshChart and, during a slide show in a chart-capable window, centers
        /// the chart form if it is hidden. Hiding makes every shape named pic invisible and hides
        /// the chart form. In both cases the mean, median and range labels follow the new value and
        /// the table vote count is redrawn.
        /// </summary>
        public bool ShowPicture
        {
            get { return showPicture; }
            set
            {
                showPicture = value;
                if (value)
                {
                    RefreshChart();

                    if (Globals.TorteNixARSAddIn.PPTShow.SlideShow != null)
                        if (Globals.TorteNixARSAddIn.PPTShow.IsChartShowWindow(Globals.TorteNixARSAddIn.PPTShow.SlideShow))
                            if (Globals.TorteNixARSAddIn.PPTShow.FrmChart != null && !Globals.TorteNixARSAddIn.PPTShow.FrmChart.Visible)
                                Globals.TorteNixARSAddIn.PPTShow.FrmChart.ShowCenter();
                }
                else
                {
                    // The hiding branch and the label calls below use CurrentSlide without a null
                    // check, so it must be set before this property is assigned false.
                    foreach (Shape obj in CurrentSlide.Shapes)
                    {
                        if (obj.Name == "pic")
                            obj.Visible = MsoTriState.msoFalse;
                    }

                    if (Globals.TorteNixARSAddIn.PPTShow.SlideShow != null)
                        if (Globals.TorteNixARSAddIn.PPTShow.IsChartShowWindow(Globals.TorteNixARSAddIn.PPTShow.SlideShow))
                            if (Globals.TorteNixARSAddIn.PPTShow.FrmChart != null && Globals.TorteNixARSAddIn.PPTShow.FrmChart.Visible)
                                Globals.TorteNixARSAddIn.PPTShow.FrmChart.Hide();
                }

                PPTOper.ShowDataLabel(CurrentSlide, DataLabelType.VOTEMEAN, value);
                PPTOper.ShowDataLabel(CurrentSlide, DataLabelType.VoteMedian, value);
                PPTOper.ShowDataLabel(CurrentSlide, DataLabelType.VoteRange, value);
                PPTOper.ShowTableVoteCount(CurrentSlide, false, LabelTypes.ltNone, 0, true);
            }
        }

        public ChartViewType ChartViewType
        {
            get { return chartViewType; }
            set
            {
                chartViewType = value;
            }
        }

        public ResponseStatus BusinessStatus
        {
            get { return businessStatus; }
            set
            {
                // Timers, shape visibility and end-of-vote scoring run only when the value
                // actually changes. The Busines stop/start and background music blocks further
                // down run on every assignment, so assigning bsStart again rebuilds the Busines
                // object even when a vote is already running.
                if (businessStatus != value)
                {
                    businessStatus = value;
                    ///######### 系统管理级部份
                    /// 开始计时 
                    if (businessStatus == ResponseStatus.bsStart)
                    {
                        // When GetTimerCount gives 0 or less, every TIMER shape is reset from the
                        // slide's configured response time before the countdown starts.
                        if (!(GetTimerCount() > 0))
                        {
                            List<Shape> lst = PPTOper.GetDataLabelShape(CurrentSlide, DataLabelType.TIMER);
                            foreach (Shape obj in lst)
                            {
                                obj.TextFrame.TextRange.Text = TagSet.GetValue(TagKey.ResponseTimer).Value;
                            }
                        }
                        tmrTimer.Enabled = true;
                    }
                    else
                    {
                        tmrTimer.Enabled = false;
                    }

                    ///开始 启动 ResponseDataList List响应管理, 包括计数
                    if (businessStatus == ResponseStatus.bsStart)
                    {
                        // The refresh period grows by one millisecond per expected participant,
                        // with a floor of one second. For example, 300 participants give 1000 ms
                        // and 2500 participants give 2500 ms.
                        int interval = GetParticipateNum();
                        if (interval < 1000) interval = 1000;
                        tmrRefresh.Interval = interval; //刷新间隔至少1秒
                        tmrRefresh.Enabled = true;
                    }
                    else
                    {
                        tmrRefresh.Enabled = false;
                    }



                    ///####### 分数 人数 百分比 实时刷新

                    if (businessStatus != ResponseStatus.bsStop)
                    {
                        ///###### 页面可视对象管理
                        TagSet TagSetShow = new TagSet(CurrentSlide.Tags);
                        int iRunTimeScore = TagSetShow.GetValue(TagKey.Score_RunTimeShowScore).ToInt;
                        int iScoreSUM = TagSetShow.GetValue(TagKey.Score_ShowTotal).ToInt;
                        int iScoreAvg = TagSetShow.GetValue(TagKey.Score_ShowAvg).ToInt;
                        // Any change into a non-stop state re-arms the all-voted auto-advance in
                        // RefreshLable.
                        IsNextSlide = false;
                        // During bsStart, the total and average score shapes are shown or hidden
                        // by their own flags, but only when live scoring is 1. The three group
                        // score shapes are hidden until scoring at stop reveals them. Other
                        // non-stop states leave visibility as it was.
                        foreach (Shape SlidesObj in CurrentSlide.Shapes)
                        {
                            string sName = SlidesObj.Name;
                            switch (sName)
                            {
                                case "TIMER":
                                    break;
                                case "SUMSCORE":
                                    if (businessStatus == ResponseStatus.bsStart)
                                    {
                                        if (iRunTimeScore == 1)
                                            if (iScoreSUM == 1)
                                                SlidesObj.Visible = MsoTriState.msoTrue;
                                            else SlidesObj.Visible = MsoTriState.msoFalse;
                                    }
                                    break;
                                case "AVGSCORE":
                                    if (businessStatus == ResponseStatus.bsStart)
                                    {
                                        if (iRunTimeScore == 1)
                                            if (iScoreAvg == 1)
                                                SlidesObj.Visible = MsoTriState.msoTrue;
                                            else SlidesObj.Visible = MsoTriState.msoFalse;
                                    }
                                    break;
                                case "AVGScoreGroup":
                                    if (businessStatus == ResponseStatus.bsStart)
                                    {
                                        SlidesObj.Visible = MsoTriState.msoFalse;
                                    }
                                    break;
                                case "AVGScoreTableGroup":
                                    if (businessStatus == ResponseStatus.bsStart)
                                    {
                                        SlidesObj.Visible = MsoTriState.msoFalse;
                                    }
                                    break;
                                case "AVGScoreTableGroupDetail":
                                    if (businessStatus == ResponseStatus.bsStart)
                                    {
                                        SlidesObj.Visible = MsoTriState.msoFalse;
                                    }
                                    break;
                            }
                        }
                        RefreshChart();
                    }
                    else
                    {
                        // Entering bsStop computes final scores for score slides with isVoteStop
                        // true. That opens the live-scoring gate, so totals and averages appear
                        // according to their own flags. Labels and chart are refreshed after the
                        // scores.
                        if (businessStatus == ResponseStatus.bsStop)   ///######  扫尾工作 显示答案  分数汇总
                        {
                            if (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.Score)
                                CaculateScore(Globals.TorteNixARSAddIn.PPTShow.SlideShow, true);

                            RefreshLable();
                            RefreshChart();
                        }
                    }

                }

                ///######投票启动停止 逻辑部份

                if (businessStatus == ResponseStatus.bsStop)
                {
                    // Busines may be null when InitBusines returned early for a None or Slide
                    // type.
                    if (Busines != null)
                        Busines.Stop();
                }

                ///######响应重启管理，启动逻辑处理，取空数据
                if (this.businessStatus == ResponseStatus.bsStart)
                {
                    // InitBusines also reloads SlideBackMusic from the current slide, so the music
                    // choice below always reflects the slide being started.
                    InitBusines();
                    // With no per-slide music, the global background loop plays only if it is
                    // enabled in the configuration. A per-slide sound plays regardless of that
                    // setting.
                    if (string.IsNullOrEmpty(SlideBackMusic))
                    {
                        if (GlobalInfo.sysConfig.BackgSoundEnabled)
                            GlobalInfo.DXSoundPlay.PlayLoop("Back");
                    }
                    else
                    {
                        GlobalInfo.DXSoundPlay.PlayLoop("BackSlide");  //单页背景音乐
                    }
                }
                if (businessStatus == ResponseStatus.bsStop)
                {
                    // Both loops are stopped, since either one may have been started.
                    GlobalInfo.DXSoundPlay.Stop("Back");   //背景音乐 关闭
                    GlobalInfo.DXSoundPlay.Stop("BackSlide"); //单页背景音乐 关闭
                }

            }
        }
        #endregion

        #region 内部方法

        /// <summary>
        /// 构造函数
        /// </summary>
        public Response()
        {
            // All collections start empty. ClearResponse later seeds the three option dictionaries
            // with keys 0 to 9.
            ResponseDataList = new TDictionary<string, ResponsePar>();
            ResponseOptionList = new Dictionary<string, double>();
            ResponseOptionListNoRate = new Dictionary<string, double>();
            ResponseOptionListCount = new Dictionary<string, double>();


            ResponseKeypadList = new TDictionary<string, ResponsePar>();
            AuthorKeypadList = new Dictionary<string, string>();
            CandidateInfoList = new Dictionary<string, CandidateInfo>();
            SignInCode = new Dictionary<string, string>();

            // Both timers tick every second and start disabled. The BusinessStatus setter enables
            // them and may lengthen the refresh interval.
            tmrTimer = new Timer();
            tmrTimer.Interval = 1000; //刷新时间1秒
            tmrTimer.Tick += new EventHandler(tmrTimer_Tick);
            tmrTimer.Enabled = false;

            tmrRefresh = new Timer();
            tmrRefresh.Interval = 1000; //刷新时间1秒
            tmrRefresh.Tick += new EventHandler(tmrRefresh_Tick);
            tmrRefresh.Enabled = false;
        }



        public void InitRosterSignInCode(Slide sld)
        {
            // Builds SignInCode, which maps a keypad ID (roster column 0) to the value that keypad
            // must match when signing in, and tells the vote detail form which roster column holds
            // that value. Mode 1 uses the column named in the slide tag and returns at once if
            // none is named. Mode 2 uses the last roster column. Mode 0 leaves the index at -1 and
            // the map empty. Rows with an empty ID are skipped, the first row wins for a repeated
            // ID, and errors are logged.
            try
            {
                SignInCode.Clear();
                FrmVoteDetail fvd = Globals.TorteNixARSAddIn.frmVoteBar.frmVoteDetail;
                if (fvd != null)
                {
                    // The form's index is reset first, so the early returns for an unnamed column
                    // or a disabled list leave it at 0 rather than at an older column.
                    fvd.SignInCodeIndex = 0;
                }
                TagSet tagSet = new TagSet(sld.Tags);
                int iSignInMode = tagSet.GetValue(TagKey.SignIn_Mode).ToInt;

                ///############  不使用花名册验证签到
                string signInColName = "";
                if (iSignInMode == 1) //指定信息匹配 为 姓名与报到码
                {
                    signInColName = tagSet.GetValue(TagKey.SignIn_CodeField).Value;
                    if (signInColName.Length < 1) return;
                }

                RosterList rosterList = new RosterList();
                int indexCol = -1; //根据表头得到 显示报到验证码的列次序                
                if (!rosterList.RosterEnabled) return;
                //启动名单并选择了验证列 从表头取得用于验证的列索引
                rosterList.LoadRoster();
                if (iSignInMode == 1)
                {
                    for (int i = 0; i < rosterList.Columns.Count; i++)
                    {
                        if (rosterList.Columns[i].ColumnName == signInColName)
                        {
                            indexCol = i;
                            break;
                        }
                    }
                }
                else if (iSignInMode == 2)
                {
                    // Mode 2 assumes the code column is the roster's last column.
                    indexCol = rosterList.Columns.Count - 1;
                }
                if (fvd != null)
                {
                    // Published before the -1 check, so the form also learns when no matching
                    // column was found.
                    fvd.SignInCodeIndex = indexCol;
                }
                if (indexCol == -1)
                    return;

                //录入所有可用键盘
                for (int i = 0; i < rosterList.Rows.Count; i++)
                {
                    string keyID = rosterList.Rows[i].Cells[0].ToString(); //键盘编号
                    if (keyID != "")
                    {
                        if (!SignInCode.Keys.Contains(keyID))
                        {
                            string scanID = rosterList.Rows[i].Cells[indexCol].ToString(); //验证名称
                            SignInCode.Add(keyID, scanID);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, false, "");
            }
        }



        /// <summary>
        /// 初始化旧模式下的加权表
        /// </summary>
        public void InitRosterVoteRate(Slide sld)
        {
            try
            {

                // The weight table and both sums are reset first. A slide with no weight column,
                // or with the list disabled, therefore ends with empty weighting and zero totals.
                VoterRate.Clear();
                VoteRateSum = 0;
                totalWeight = 0;
                TagSet tagSet = new TagSet(sld.Tags);
                string weightColName = tagSet.GetValue(TagKey.ResponsePara_VoteRateField).Value;
                if (weightColName.Length < 1) return;
                RosterList rosterList = new RosterList();
                int indexCol = -1; //根据表头得到 加权列次序

                if (!rosterList.RosterEnabled) return;

                rosterList.LoadRoster();
                // Counted before the weight column is looked up, so it holds the full roster row
                // count even when that column turns out to be missing.
                RousterCount = rosterList.Rows.Count;

                //启动名单并选择了加权列 从表头取得用于存储加权的列索引
                for (int i = 0; i < rosterList.Columns.Count; i++)
                {
                    if (rosterList.Columns[i].ColumnName == weightColName)
                    {
                        indexCol = i;
                        break;
                    }
                }
                if (indexCol == -1)
                    return;

                //录入所有可用键盘
                for (int i = 0; i < rosterList.Rows.Count; i++)
                {
                    string keyID = rosterList.Rows[i].Cells[0].ToString(); //键盘编号
                    // VoteRateSum adds the raw weight of each roster row whose keypad already has
                    // an answer, before the floor of 1 used below. For keypads 1 and 2 with
                    // weights 3 and 0, where only keypad 1 has voted, VoteRateSum is 3.
                    if (GlobalInfo.response.ResponseDataList.Contains(keyID)) VoteRateSum += ConvertOper.Convert(rosterList.Rows[i].Cells[indexCol].ToString()).ToDouble;

                    if (keyID != "")
                    {
                        if (!VoterRate.Contains(keyID)) //不重复
                        {
                            // totalWeight takes the raw value, while VoterRate stores values of
                            // zero or below as 1. With weights 3 and 0, totalWeight is 3, yet the
                            // second keypad still counts 1 in the weighted option tally.
                            double weight = ConvertOper.Convert(rosterList.Rows[i].Cells[indexCol].ToString()).ToDouble; //加权值
                            totalWeight += weight;
                            if (weight <= 0) weight = 1;
                            VoterRate.Add(keyID, weight);
                        }
                    }
                }



            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, false, "");
            }

        }

        #endregion


        public void tmrRefresh_Tick(object sender, EventArgs e)
        {
            // Stops its own timer while refreshing and restarts it only at the end, so the next
            // interval is measured from the end of this work. When the status is no longer
            // bsStart, the method returns with the timer left off; an exception in any step also
            // leaves it off.
            tmrRefresh.Enabled = false;
            if (this.BusinessStatus != ResponseStatus.bsStart)
                return;

            RefreshLable();
            // In csStart chart mode, or while the picture is shown, the chart is redrawn on each
            // tick. When both are true it is redrawn twice.
            switch (chartViewType)
            {
                case ChartViewType.csStart:
                    RefreshChart();
                    break;
                default:
                    break;
            }

            if (showPicture)
                RefreshChart();

            //计算平均分并显示在PPT页面上
            if (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.Score)
            {
                // Score slides recompute total and average on each tick without isVoteStop, so
                // score shape visibility follows the live-scoring tag.
                CaculateScore(Globals.TorteNixARSAddIn.PPTShow.SlideShow);
            }

            if (Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar != null)
            {
                // The vote detail map is rebuilt from the current data and then redrawn on every
                // tick.
                Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.frmVoteDetail.ChangeDataInitMap();
                Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.frmVoteDetail.ReDrawMap();
            }

            tmrRefresh.Enabled = true;
        }

        public int GetTimerCount()
        {
            // Returns the first TIMER shape's text converted to seconds by
            // ConvertOper.TimeToSecond. It returns 0 when the slide has no such shape or reading
            // fails.
            int rVal = 0; //单位 秒
            try
            {
                string sTimeValue = "";
                List<Shape> lst = PPTOper.GetDataLabelShape(CurrentSlide, DataLabelType.TIMER);
                foreach (Shape obj in lst)
                {
                    sTimeValue = obj.TextFrame.TextRange.Text.Trim();
                    rVal = ConvertOper.TimeToSecond(sTimeValue);
                    break;
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, false, "");
            }
            return rVal;
        }

        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            // Takes one second off the first TIMER label in mm:ss form: 01:00 becomes 00:59 and
            // 00:05 becomes 00:04. At 00:00 the label is left unchanged and the method returns, so
            // every later tick repeats the zero-time handling until the timer is disabled.
            string sTimeValue = "";
            string[] sAry;
            List<Shape> lst = PPTOper.GetDataLabelShape(CurrentSlide, DataLabelType.TIMER);
            foreach (Shape obj in lst)
            {
                sTimeValue = obj.TextFrame.TextRange.Text.Trim();
                // A plain seconds value is first converted by GetTimerValue, so a label reading 90
                // is treated as 01:30.
                sTimeValue = GetTimerValue(sTimeValue);
                sAry = sTimeValue.Split(':');
                //分和秒
                int iSecond = ConvertOper.Convert(sAry[1]).ToInt;
                int iMinite = ConvertOper.Convert(sAry[0]).ToInt;
                // At zero the vote is stopped if it is running. With timeout auto-paging
                // configured, and no delayed start or next-slide handling already in progress,
                // NextSlide is set and the vote bar's next-slide handler runs with the configured
                // wait.
                if (iSecond == 0 && iMinite == 0)
                {
                    if (Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsVoteStart)
                        Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.VoteStart(false);
                    if (GlobalInfo.sysConfig.IsAutoPageTimeOut) //系统设定：超时自动提交答案并换页
                    {
                        if (!Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.tmrDelayVoteStart.Enabled && !Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsRunNextSlideEvent)
                        { //全部回答自动换页后，再次回答进入定时器后会打开开始按钮，此时如果又超时，再次执行默认换页脚本，但间隔为0，没有延时
                            Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsAutoPageTimeOut = true;
                            Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.DelayVoteStart = GlobalInfo.sysConfig.AutoPageWaitTime;
                            NextSlide = true;
                            Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.response_NextSlideEvent();
                        }
                    }
                    return;
                }
                else if (iSecond == 0)
                {
                    iMinite--;
                    iSecond = 59;
                }
                else
                {
                    iSecond--;
                }
                sAry[1] = iSecond.ToString().PadLeft(2, '0');
                sAry[0] = iMinite.ToString().PadLeft(2, '0');
                obj.TextFrame.TextRange.Text = sAry[0] + ":" + sAry[1];
                break;
            }

        }
        private string GetTimerValue(string strValue)
        {
            // Text containing a colon is returned unchanged. Otherwise it is read as whole seconds
            // and written as minutes and seconds padded to two digits, so 125 gives 02:05.
            if (strValue.IndexOf(":") == -1)
            {
                int totalSeconds = ConvertOper.Convert(strValue).ToInt;
                string minute = (totalSeconds / 60).ToString().PadLeft(2, '0');
                string second = (totalSeconds % 60).ToString().PadLeft(2, '0');
                strValue = minute + ":" + second;
            }
            return strValue;
        }

        public void ClearResponse()  //清除当前响应结果
        {
            try
            {
                // Resets the current slide's results in memory, seeds keys 0 to 9 in the three
                // option dictionaries so lookups for any of the ten options find a key, zeroes the
                // score labels, and redraws labels, chart and map. Any exception ends the method
                // silently, leaving later steps undone.
                InitLable();
                ResponseDataList.Clear();
                LstResponseData.Clear();
                ResponseOptionList.Clear();
                ResponseOptionListNoRate.Clear();
                ResponseOptionListCount.Clear();
                ResponseKeypadList.Clear();

                for (int i = 0; i < 10; i++)
                {
                    ResponseOptionList.Add(i.ToString(), 0);
                    ResponseOptionListNoRate.Add(i.ToString(), 0);
                    ResponseOptionListCount.Add(i.ToString(), 0);
                }
                this.ClearScoreLable();//清除分数统计
                this.RefreshLable();
                // Sets ShowPicture on the shared GlobalInfo.response instance, not necessarily on
                // this object.
                GlobalInfo.response.ShowPicture = true; //加载默认图表
                RefreshChart();
                Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.frmVoteDetail.ClearMapData();
            }
            catch (Exception)
            {

            }
        }

        public void SetOrderOptionText(Slide slide, bool isSort)
        {
            try
            {
                // Acts only on order slides whose score mode is 1. With isSort true, it writes the
                // ranked list from ListOrderScore into the linked option shape, each line prefixed
                // by its option number, and saves the ranking in Order_SortResult, for example
                // 2,1,3. With isSort false, it undoes that: line i belongs to option
                // aryOrderResult[i], its prefix is stripped and the text returns to that option's
                // position, then the saved ranking is cleared.
                if (slide == null)
                    return;

                TagSet tgs = new TagSet(slide.Tags);
                ResponseType mResponseType = EnumName<ResponseType>.GetEnum(tgs.GetValue(TagKey.ResponseType).Value.ToString());
                if (mResponseType != ResponseType.Order) return;
                int o_ScoreMode = tgs.GetValue(TagKey.Order_ScoreMode).ToInt;
                if (o_ScoreMode != 1) return;


                if (isSort)
                {
                    Shape shp = PPTOper.GetOptionTextLinkShape(slide);

                    if (shp != null)
                    {
                        string[] optText = PPTOper.GetShapeOptionText(shp);
                        List<string> lstStr = new List<string>();
                        string orderResult = "";
                        for (int i = 0; i < GlobalInfo.response.ListOrderScore.Count; i++)
                        {
                            OrderItem item = GlobalInfo.response.ListOrderScore[i];
                            // orderResult keeps every ranked option number, even when the shape
                            // has fewer lines than options; only options that have a line are
                            // written back.
                            if (i > 0) orderResult += ",";
                            orderResult += item.No;
                            if (item.No <= optText.Length)
                                lstStr.Add(item.No + ". " + optText[item.No - 1]);
                        }

                        tgs.SetValue(TagKey.Order_SortResult, orderResult);
                        // Bullets are turned off for every paragraph; the number prefix written
                        // below takes their place.
                        shp.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Type = Microsoft.Office.Interop.PowerPoint.PpBulletType.ppBulletNone;
                        shp.TextFrame.TextRange.Text = PPTOper.FormatShapeOptionText(lstStr.ToArray());
                    }
                }
                else
                {
                    Shape shp = PPTOper.GetOptionTextLinkShape(slide);

                    if (shp != null)
                    {
                        string o_SortResult = tgs.GetValue(TagKey.Order_SortResult).Value;

                        if (o_SortResult.Length > 0)
                        {
                            string[] aryOrderResult = o_SortResult.Split(',');

                            if (aryOrderResult.Length > 0)
                            {
                                string[] optText = PPTOper.GetShapeOptionText(shp);

                                List<string> optLst = aryOrderResult.ToList();

                                for (int i = 0; i < aryOrderResult.Length; i++)
                                {
                                    int no = ConvertOper.Convert(aryOrderResult[i]).ToInt - 1;
                                    if (optText.Length > i)
                                    {
                                        string noStr = (no + 1) + ".";
                                        // When the prefix occurs in the line, that many leading
                                        // characters are removed and leading spaces trimmed;
                                        // otherwise the whole line is kept.
                                        int index = optText[i].IndexOf(noStr);
                                        if (index >= 0)
                                        {
                                            optLst[no] = optText[i].Substring(noStr.Length).TrimStart(' ');
                                        }
                                        else
                                            optLst[no] = optText[i];
                                    }
                                }
                                tgs.SetValue(TagKey.Order_SortResult, "");

                                PPTOper.SetShapeOptionText(shp, PPTOper.FormatShapeOptionText(optLst.ToArray()), false);
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {

                SystemLog.WriterLog(ex, "");
            }
        }

        public void ClearScoreLable()
        {
            // Zeroes the score shapes on CurrentSlide, keeping any caption before the first colon:
            // Total:87 becomes Total:0, and 87 becomes 0. Table rows start at 2 because row 1 is
            // the header.
            foreach (Shape obj in CurrentSlide.Shapes)
            {
                if (obj.Name == "SUMSCORE" || obj.Name == "AVGSCORE" || obj.Name == "AVGScoreGroup")
                {
                    string sValue = obj.TextFrame.TextRange.Text.Trim();
                    string[] sAry = sValue.Split(':');
                    if (sAry.Length >= 2)
                        sValue = sAry[0] + ":0";
                    else
                        sValue = "0";
                    obj.TextFrame.TextRange.Text = sValue;

                }
                if (obj.Name == "AVGScoreTableGroup")
                {
                    try
                    {
                        // In the group table, columns 3 and 4 are set to 0 where they exist.
                        if (obj.HasTable == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= obj.Table.Rows.Count; i++)
                            {
                                if (obj.Table.Columns.Count >= 3)
                                    obj.Table.Cell(i, 3).Shape.TextFrame.TextRange.Text = "0";
                                if (obj.Table.Columns.Count >= 4)
                                    obj.Table.Cell(i, 4).Shape.TextFrame.TextRange.Text = "0";
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SystemLog.WriterLog(ex, "");
                    }
                }
                if (obj.Name == "AVGScoreTableGroupDetail")
                {
                    try
                    {
                        // In the detail table, column 3 is set to 0 and every cell's fill is
                        // hidden, removing the highlight that CaculateScore applies to trimmed
                        // scores.
                        if (obj.HasTable == MsoTriState.msoTrue)
                        {
                            for (int i = 2; i <= obj.Table.Rows.Count; i++)
                            {
                                if (obj.Table.Columns.Count >= 3)
                                    obj.Table.Cell(i, 3).Shape.TextFrame.TextRange.Text = "0";
                                for (int j = 1; j <= obj.Table.Columns.Count; j++)
                                    obj.Table.Rows[i].Cells[j].Shape.Fill.Visible = MsoTriState.msoFalse;

                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        SystemLog.WriterLog(ex, "");
                    }
                }
            }
        }
        #region 问题处理

        /// <summary>
        /// 启动我的SDK
        /// </summary>
        public void StartMySDK()
        {
            // Builds one request describing the keypad mode for the slide being shown and sends it
            // through GlobalInfo.ServerRequest. Settings come from the shown slide's tags, except
            // that the order case reads its fewer-than-all and AABB values from this.TagSet.
            TagSet tagSet = new TagSet(Globals.TorteNixARSAddIn.PPTShow.SlideShow.Tags);
            Param req = new Param();
            // The keypad option-mode tag is inverted: a tag of 0 sends OptionsMode 1, and any
            // other value sends 0.
            int OptionsMode = tagSet.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 0 ? 1 : 0;
            switch (Globals.TorteNixARSAddIn.PPTShow.ResponseType)
            {
                case ResponseType.SignIn:
                    req.Pa.Add("StartVote", "SignIn"); //签到
                    // Any sign-in mode above 0 is sent as 1, so modes 1 and 2 look the same to the
                    // keypads.
                    int signInMode = tagSet.GetValue(TagKey.SignIn_Mode).ToInt > 0 ? 1 : 0;
                    req.Pa.Add("SignInMode", signInMode);
                    break;

                case ResponseType.Choice:
                    req.Pa.Add("StartVote", "Choices");  //选择
                    int iChoicesCount = tagSet.GetValue(TagKey.Choice_OptionCount).ToInt;
                    int iChoicesLimit = tagSet.GetValue(TagKey.Choice_OptionLimit).ToInt;
                    int iChoicesLess = tagSet.GetValue(TagKey.Choice_IisN).ToInt;
                    req.Pa.Add("ChoicesCount", iChoicesCount);
                    req.Pa.Add("ChoicesLimit", iChoicesLimit);
                    req.Pa.Add("OptionsMode", OptionsMode);
                    req.Pa.Add("ChoicesLessEnabled", iChoicesLess);
                    break;

                case ResponseType.Group:
                    req.Pa.Add("StartVote", "Choices");  //选择
                    int iGroupCount = tagSet.GetValue(TagKey.Group_OptionCount).ToInt;
                    req.Pa.Add("ChoicesCount", iGroupCount);
                    req.Pa.Add("ChoicesLimit", 1);
                    req.Pa.Add("OptionsMode", OptionsMode);
                    req.Pa.Add("ChoicesLessEnabled", 0);
                    break;

                case ResponseType.Judge:
                    // The listed keypad types get a native true/false mode. Every other type gets
                    // a single-choice question with two options.
                    switch (SystemConfig.KeypadType)
                    {
                        case "M30":
                        case "S52Plus":
                        case "M00":
                        case "S60":
                            req.Pa.Add("StartVote", "TrueFalse");  //判断
                            req.Pa.Add("TrueFalseMode", 1);
                            break;
                        default:
                            req.Pa.Add("StartVote", "Choices");  //选择
                            req.Pa.Add("ChoicesCount", 2);
                            req.Pa.Add("ChoicesLimit", 1);
                            req.Pa.Add("OptionsMode", OptionsMode);
                            req.Pa.Add("ChoicesLessEnabled", 0);
                            break;
                    }
                    break;

                case ResponseType.Order:
                    req.Pa.Add("StartVote", "Sequence");  //排序
                    int iOrderCount = tagSet.GetValue(TagKey.Order_OptionCount).ToInt;
                    int iOrderLimit = tagSet.GetValue(TagKey.Order_OptionLimit).ToInt;
                    int iorderLess = this.TagSet.GetValue(TagKey.Order_IisN).ToInt;
                    int iABCD = this.TagSet.GetValue(TagKey.Order_AABB).ToInt;
                    req.Pa.Add("OrderCount", iOrderCount);
                    req.Pa.Add("OrderLimit", iOrderLimit);
                    req.Pa.Add("OptionsMode", OptionsMode);
                    // SequenceLessEnabled is 2 when the AABB tag is 1; otherwise it is 1 or 0 from
                    // the fewer-than-all tag. The AABB setting takes precedence.
                    if (iABCD == 1)
                    {
                        req.Pa.Add("SequenceLessEnabled", 2);
                    }
                    else
                    {
                        if (iorderLess == 1)
                            req.Pa.Add("SequenceLessEnabled", 1);
                        else
                            req.Pa.Add("SequenceLessEnabled", 0);
                    }
                    break;

                case ResponseType.Number:
                    req.Pa.Add("StartVote", "Number");  //数字键
                    req.Pa.Add("NumberMode", 0);
                    break;

                case ResponseType.Poll:
                    int m_PollEnabled = tagSet.GetValue(TagKey.Poll_Multi).ToInt;
                    // Under one specific OEM logo pair, multi-selection polls are sent as the
                    // plain number mode instead.
                    if (GlobalInfo.OEMLogo == OEMLogos.oemPowerVote && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                        m_PollEnabled = 0;
                    if (m_PollEnabled == 1)
                    {
                        req.Pa.Add("StartVote", "Election");  //多人投票
                        req.Pa.Add("ElectionSelects", tagSet.GetValue(TagKey.Poll_EffectiveVotes).ToInt);
                    }
                    else
                    {
                        req.Pa.Add("StartVote", "Number");  //数字键
                        req.Pa.Add("NumberMode", 0);
                    }
                    break;

                case ResponseType.Score:
                    req.Pa.Add("StartVote", "Number");  //数字键
                    req.Pa.Add("NumberMode", 0);
                    break;

                case ResponseType.Text:
                    req.Pa.Add("StartVote", "Cloze");  //问答题目
                    break;

                case ResponseType.Vote:
                    int iOptionCount = tagSet.GetValue(TagKey.Vote_OptionCount).ToInt;
                    // For the listed keypad types, a vote with two options uses vote mode 0 and
                    // any other option count uses mode 1.
                    switch (SystemConfig.KeypadType)
                    {
                        case "M30":
                        case "S52Plus":
                        case "M00":
                            req.Pa.Add("StartVote", "Vote");  //窗口投票
                            req.Pa.Add("VoteMode", iOptionCount == 2 ? 0 : 1);  //投票
                            break;
                        default:
                            req.Pa.Add("StartVote", "Choices");  //选择
                            req.Pa.Add("ChoicesCount", iOptionCount);
                            req.Pa.Add("ChoicesLimit", 1);
                            req.Pa.Add("OptionsMode", OptionsMode);
                            req.Pa.Add("ChoicesLessEnabled", 0);
                            break;
                    }
                    break;
                case ResponseType.Grade:
                    req.Pa.Add("StartVote", "Choices");  //选择 为了支持10项
                    int iGradeCount = tagSet.GetValue(TagKey.Grade_OptionCount).ToInt;
                    req.Pa.Add("ChoicesCount", iGradeCount);
                    req.Pa.Add("ChoicesLimit", 1);
                    req.Pa.Add("OptionsMode", OptionsMode);
                    req.Pa.Add("ChoicesLessEnabled", 0);
                    break;
            }
            // The modify-mode tag is inverted for the keypads. Tag 1 sends VoteModifyMode 0 and
            // sets ModifyMode 1, which makes Busines_ResponseEventHander refuse changed answers.
            // Any other tag sends 1 and sets ModifyMode 0.
            int m = tagSet.GetValue(TagKey.KeypadPara_ModifyMode).ToInt == 1 ? 0 : 1;
            int s = tagSet.GetValue(TagKey.KeypadPara_SecrecyMode).ToInt;
            ModifyMode = 1 - m;
            req.Pa.Add("VoteModifyMode", m);
            req.Pa.Add("VoteSecrecyMode", s);


            GlobalInfo.ServerRequest(req);
        }

        /// <summary>
        /// 停止我的SDK
        /// </summary>
        public void StopMySDK()
        {
            // Sends only StartVote=Stop; no local state changes.
            GlobalInfo.ServerRequest(new Param { Pa = { { "StartVote", "Stop" } } });
        }

        /// <summary>
        /// Replaces Busines with a rush-answer handler that shares this TagSet and connection.
        /// Unlike InitBusines, it does not attach Busines_ResponseEventHander here.
        /// </summary>
        public void RushAnswerStart()
        {
            ResponseType mResponseType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
            Busines = new ARSRushAnswer();
            Busines.TagSet = this.TagSet;
            Busines.BaseConnection = GlobalInfo.baseConnect.baseConnection;
            Busines.ResponseType = mResponseType;
            GlobalInfo.ServerRequest(new Param { Pa = { { "StartVote", "RushAnswer" } } });
            IsStartRunshAnswer = true;
        }

        public void RushAnswerStop()
        {
            // The flag is cleared before the server is asked to stop.
            IsStartRunshAnswer = false;
            GlobalInfo.ServerRequest(new Param { Pa = { { "StartVote", "Stop" } } });
        }

        /// <summary>
        /// 初始化逻辑处理对象
        /// </summary>       
        private void InitBusines()
        {
            // Picks the answer handler for the shown slide's type, wires it to
            // Busines_ResponseEventHander, reads the chart display mode and loads per-slide music.
            // None and Slide return early with Busines null and skip all later setup. Choice,
            // Group, Judge, Vote, Grade and DynamicCurve share the choice handler. Score, Number
            // and non-zero sign-in modes share the score handler. Polls load candidates first and
            // use the election handler only when both the slide and the keypads support
            // multi-poll.
            ResponseType mResponseType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
            Busines = null;
            #region 生成相应对象
            if (!GlobalInfo.sysConfig.DemoEnable)
            {
                switch (mResponseType)
                {
                    case ResponseType.None: return; //实际不该出现

                    case ResponseType.Slide: return; //实际不该出现

                    case ResponseType.Choice:
                        Busines = new ARSChoise();
                        break;

                    case ResponseType.SignIn:
                        SignInMode = this.TagSet.GetValue(TagKey.SignIn_Mode).ToInt;
                        if (SignInMode == 0)
                            Busines = new ARSSignIn();
                        else
                        {
                            Busines = new ARSScore(); ///签到与计费
                        }
                        break;

                    case ResponseType.Group:
                        Busines = new ARSChoise();
                        break;

                    case ResponseType.Judge:
                        Busines = new ARSChoise();
                        break;

                    case ResponseType.Vote:
                        Busines = new ARSChoise();
                        break;
                    case ResponseType.Grade:
                    case ResponseType.DynamicCurve://动态曲线
                        Busines = new ARSChoise();
                        break;
                    case ResponseType.Score:
                        Busines = new ARSScore();
                        break;
                    case ResponseType.Number:
                        Busines = new ARSScore();
                        break;
                    case ResponseType.Text:
                        Busines = new ARSText();
                        break;
                    case ResponseType.Order:
                        Busines = new ARSSequence();
                        break;
                    case ResponseType.Poll:

                        LoadCandidateList(); //加载PPT候选人列表
                        if (PanelPoll.IsUseMultiPoll(Globals.TorteNixARSAddIn.PPTShow.SlideShow) && PanelPoll.IsMultiPollKeypad())/// Use MultiPoll      
                            Busines = new ARSElection();
                        else
                            Busines = new ARSScore();///Use 分数输入


                        break;
                }
            }
            else
            {
                // Demo mode replaces every real handler with a simulator, whose static keypad list
                // is filled here.
                Busines = new Demo();
                if (this.IsAllPerson) //参与人员为全部
                {
                    // With everyone allowed, keypads come from the configured range, capped at
                    // PersonNum; a range of 50 IDs with PersonNum 30 uses its first 30. With no
                    // range, IDs 1 to PersonNum are used.
                    List<int> lst = FrmImportSlideSelect.GetNumRange(GlobalInfo.hardwareManage.RangeOfKey);
                    if (lst.Count > 0)
                    {
                        int downNum = GlobalInfo.hardwareManage.PersonNum;
                        if (lst.Count < downNum) downNum = lst.Count;
                        Demo.Keypads = new string[downNum];
                        for (int i = 0; i < downNum; i++)
                        {
                            Demo.Keypads[i] = lst[i].ToString();
                        }
                    }
                    else
                    {
                        Demo.Keypads = new string[GlobalInfo.hardwareManage.PersonNum];
                        for (int i = 0; i < GlobalInfo.hardwareManage.PersonNum; i++)
                        {
                            Demo.Keypads[i] = (i + 1).ToString();
                        }
                    }
                }
                else //参与人员为指定
                {
                    // With a restricted audience, the simulator uses the values, not the keys, of
                    // AuthorKeypadList.
                    Demo.Keypads = this.AuthorKeypadList.Values.ToArray();
                }

                if (mResponseType == ResponseType.Poll)
                {
                    // Poll simulation maps indexes 0, 1, 2 and so on to candidate IDs in
                    // CandidateInfoList order, so candidates 5 and 7 give 0=5 and 1=7.
                    string[] arr = this.CandidateInfoList.Keys.ToArray();
                    Demo.PollList = new Dictionary<string, string>(arr.Length);
                    for (int i = 0; i < arr.Length; i++)
                    {
                        Demo.PollList.Add(i.ToString(), arr[i]);
                    }
                }
            }

            Busines.TagSet = this.TagSet;
            Busines.BaseConnection = GlobalInfo.baseConnect.baseConnection;
            Busines.ResponseType = mResponseType;
            Busines.ResponseEventHander += new ResponseEventHander(this.Busines_ResponseEventHander);
            // Chart timing is read here on each start, which is what tmrRefresh_Tick and
            // HidePicture consult.
            chartViewType = EnumName<ChartViewType>.GetEnum(TagSet.GetValue(TagKey.ChartPara_ShowTime).Value);

            SlideBackMusic = this.TagSet.GetValue(TagKey.ResponsePara_SlideBackMusic).Value;
            // The previous slide's sound is removed first. A slide without music, or whose file is
            // missing, therefore ends with no BackSlide sound loaded.
            GlobalInfo.DXSoundPlay.RemoveSound("BackSlide");
            string pwav = GlobalInfo.SOUND_DIR + SlideBackMusic;
            if (File.Exists(pwav))
                GlobalInfo.DXSoundPlay.LoadSound("BackSlide", pwav);
            #endregion
        }
        #endregion

        #region 响应处理

        public void InitResponse()
        {
            // Loads the roster, judge weights, authorized keypads and stored answers, in that
            // order. LoadJudgeRage and LoadAuthorKeypadList need CurrentSlide and TagSet already
            // pointing at the slide.
            RosterNow.LoadRoster();
            LoadJudgeRage();
            LoadAuthorKeypadList();
            LoadResponseData();
        }
        public void InitResponse2()
        {
            // Same as InitResponse but without the judge weights, so DicJudgeRage keeps its
            // previous contents.
            RosterNow.LoadRoster();
            LoadAuthorKeypadList();
            LoadResponseData();
        }
        private void LoadJudgeRage() ///初始化评委判断加权变量
        {
            // Builds DicJudgeRage from the judge-weight column named in the slide's tag, reading
            // keypad IDs from the roster's keypad ID column. With no column named, the map stays
            // empty and every score weighs 1. If the column is missing or the roster is off, each
            // roster keypad gets 1. Weights of zero or below become 1, and the first row wins for
            // a repeated ID.
            try
            {
                DicJudgeRage.Clear();
                TagSet tgs = new TagSet(CurrentSlide.Tags);
                string WeightColName = tgs.LoadValue(TagKey.Score_JudgeRage, "").Value;
                int indexCol = -1; //根据表头得到 加权列次序
                if (WeightColName.Length > 0)
                {
                    //启动名单并选择了加权列 从表头取得用于存储加权的列索引
                    for (int i = 0; i < RosterNow.Columns.Count; i++)
                    {
                        if (RosterNow.Columns[i].ColumnName == WeightColName)
                        {
                            indexCol = i;
                            break;
                        }
                    }

                    //录入所有可用键盘
                    for (int i = 0; i < RosterNow.Rows.Count; i++)
                    {
                        string keyID = RosterNow.Rows[i].Cells[RosterNow.KeypadIdColumnIndex].ToString(); //键盘编号
                        double weight = 1;

                        if (RosterNow.RosterEnabled && indexCol != -1)
                        {
                            weight = ConvertOper.Convert(RosterNow.Rows[i].Cells[indexCol].ToString()).ToDouble; //加权值
                            if (weight <= 0) weight = 1;
                            if (!DicJudgeRage.ContainsKey(keyID)) DicJudgeRage.Add(keyID, weight);
                        }
                        else
                        {
                            if (!DicJudgeRage.ContainsKey(keyID)) DicJudgeRage.Add(keyID, 1); //默认
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }
        }

        public void HidePicture()
        {
            // Hides shapes named pic only when the chart is not set to show from the start and the
            // picture flag is off. It does nothing without a CurrentSlide.
            if (this.CurrentSlide != null)
            {
                if (chartViewType != ChartViewType.csStart && !showPicture)
                {
                    foreach (Shape obj in CurrentSlide.Shapes)
                    {
                        if (obj.Name == "pic")
                            obj.Visible = MsoTriState.msoFalse;
                    }
                }
            }
        }

        /// <summary>
        /// 格式为ABCD的字符强制转换为数字字符 10项时00表示10
        /// </summary>
        public string FormatABCTo123(string result)
        {
            // Turns each character into one comma-separated item. Characters above code 64 become
            // their code minus 64, so A is 1, B is 2 and J is 10; digits and other lower
            // characters are kept as they are. AC gives 1,3, and the digits 13 also give 1,3.
            string ret = "";
            try
            {
                for (int i = 0; i < result.Length; i++)
                {
                    char c = result[i];
                    try
                    {
                        int t = Convert.ToInt32(c) - 64; //默认为 A
                        if (t > 0)
                        {
                            if (ret.Length > 0) ret += ",";
                            ret += t.ToString();
                        }
                        else
                        {
                            if (ret.Length > 0) ret += ",";
                            ret += c.ToString();
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                ret = result;
            }

            return ret;
        }


        public void GetKeyPress()
        {
            // Polls the server for pending key presses and pushes each one through
            // Busines_ResponseEventHander as if it were a live event, carrying only its ID, value
            // and speed.
            Param req = GlobalInfo.ServerRequest(new Param { Pa = { { "GetKeyPress", "" } } });
            if (req.Pa.ContainsKey("GetKeyPress"))
            {
                Dictionary<string, KeyData> datas = MyService.DeserializeObj<Dictionary<string, KeyData>>(req.Pa["GetKeyPress"].ToString());
                ResponsePar response;
                foreach (KeyValuePair<string, KeyData> kp in datas)
                {
                    response = new ResponsePar();
                    response.KeyID = kp.Value.KeyID;
                    response.KeyValue = kp.Value.KeyValue;
                    response.Speed = kp.Value.Speed;
                    Busines_ResponseEventHander(response);
                }
            }
        }

        /// <summary>
        /// 处理键盘响应数据
        /// </summary>
        public void Busines_ResponseEventHander(ResponsePar ObjResponsePar) 
        {
            // Stopwatch laps between the stages are appended to _log and shown through
            // FrmVoteBar.ShowDebug at the end. A rejected key returns before that point.
            System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();
            string _log = "";

            // Slide and answer type come from the running show while a slide is being shown, and
            // otherwise from the slide open in the editor, so keys are also handled while editing.
            Slide slide = null;
            ResponseType responseType = ResponseType.None;
            if ( Globals.TorteNixARSAddIn.PPTShow.IsShowSlide)
            {
                slide=Globals.TorteNixARSAddIn.PPTShow.SlideShow;
                responseType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
            }
            else
            {
                slide=Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
                responseType = Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit;
            }

            #region 屏蔽删改功能
            // In a limited edition, once the stored answer count reaches the limit, every key is
            // dropped, including changes from keypads that already answered.
            if (GlobalInfo.LIMITED_EDITION > 0)
            {
                if (ResponseDataList.Count >= GlobalInfo.LIMITED_EDITION) return;
            }



            #endregion
            if (IsAnOtherOper) return; //for 内部规范

            string keyValue = ObjResponsePar.KeyValue;
            double doubleScore = 0;

            #region 旧版抢答管理

            FrmRushAnswer fra = null;
            // While the vote bar is in rush-answer mode, every key goes to the rush-answer form
            // and nothing is recorded. While that form is running, keys are dropped as well.
            FrmVoteBar fvb = Globals.TorteNixARSAddIn.frmVoteBar;
            if (fvb != null)
            {
                fra = fvb.frmRushAnswer;
                if (fvb.isRushAnswer)  //防抢答
                {
                    if (fra != null)
                    {
                        fra.ShowRushAnswer(ObjResponsePar);
                    }
                    return;
                }
            }
            if (fra != null)
            {
                if (fra.IsRun) return;
            }

            #endregion

            #region 移到抢答节点
            ///如果屏蔽改变，除去不符合的键盘结果
            if (ModifyMode == 1)
            {
                // With changes blocked, a keypad whose stored answer is non-empty is ignored, so
                // its first answer stands.
                string keyID = ObjResponsePar.KeyID;
                if (GlobalInfo.response.ResponseDataList.Contains(keyID))
                {
                    if (!string.IsNullOrEmpty(GlobalInfo.response.ResponseDataList[keyID].KeyValue)) return; //如果之前响应了，直接放弃修改
                }
            }
            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            // Score and number slides check and normalise the value in place. An out-of-range
            // value drops the key, and the reformatted number replaces the raw text.
            if (responseType == ResponseType.Score)//分数型
            {
                if (!JudgeScoreValue(ref keyValue)) return;
                ObjResponsePar.KeyValue = keyValue;
            }

            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            if (responseType == ResponseType.Number) //数字共用
            {
                if (!JudgeNumberValue(ref keyValue)) return;
                ObjResponsePar.KeyValue = keyValue;
            }

            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();


            bool isSignInDemo = true; //是否第一键式扫描签到
            #region 0如果非扫描签到 判断是否报到者

            // For code-based sign-in with the list on, authorization is skipped below. For one
            // keypad type, a digit in the third character becomes a letter by adding 64, so the
            // value ab3 becomes abC.
            if (responseType == ResponseType.SignIn && EnableList)
            {
                int signInMode = this.TagSet.GetValue(TagKey.SignIn_Mode).ToInt;
                if (signInMode > 0)
                {
                    isSignInDemo = false; //是扫描签到
                    if (SystemConfig.KeypadType == "M30")
                    {
                        if (ObjResponsePar.KeyValue.Length >= 3) //已赋值为键盘口
                        {
                            int result = 0;
                            if (int.TryParse(ObjResponsePar.KeyValue[2] + "", out result))
                                ObjResponsePar.KeyValue = ObjResponsePar.KeyValue.Substring(0, 2) + (char)(result + 64);
                        }
                    }
                }
            }

            #endregion

            #region 1.验证是否报到者

            if (isSignInDemo) //非扫描签到 必需报到者才允许答题
            {
                // A key from a keypad that IsAuthorize rejects is dropped without a sound or any
                // record.
                if (!IsAuthorize(ObjResponsePar.KeyID))
                {
                    return;
                }
            }
            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();


            #region 2.读取按键数据
            string KeyNum = ObjResponsePar.KeyID.ToString();
            if (GlobalInfo.sysConfig.PressSoundEnabled)
            {
                GlobalInfo.DXSoundPlay.Play("Vote");
            }
            // Time is stamped on arrival. Correct and Score start at 0 and are set below only for
            // types that are scored.
            ObjResponsePar.Time = System.DateTime.Now;
            ObjResponsePar.Correct = 0;
            ObjResponsePar.Score = 0;

            string keyVal = ObjResponsePar.KeyValue;

            #region 新格式化键盘值

            string keyPress = "";
            string pollKey = "";
            int pollNo = 0;

            switch (responseType)
            {
                //包含abcd键的处理
                case ResponseType.Group:
                case ResponseType.Choice:
                case ResponseType.Judge:
                case ResponseType.Order:
                case ResponseType.Vote:
                case ResponseType.Grade:

                    // With SDK type 1, Q is rewritten to J before letter conversion, so it maps to
                    // option 10.
                    if (GlobalInfo.GetSdkType() == 1)//旧驱动 带特殊字符的替换掉
                    {
                        keyVal = keyVal.Replace("Q", "J");
                    }

                    // Choice-like values are converted to numbers, scored against the slide's
                    // answer, and then stored with a trailing comma. AC becomes 1,3, which lets
                    // the tallies match each option as its number followed by a comma.
                    keyVal = FormatABCTo123(keyVal);

                    //判断正确性与分数
                    if (IsCorrect(responseType, keyVal, out doubleScore))
                    {
                        ObjResponsePar.Correct = 1;
                    }
                    ObjResponsePar.Score = doubleScore;
                    ObjResponsePar.KeyValue = keyVal + ",";
                    break;

                case ResponseType.Number://数字共用以字符形式记录选择的序号从0开始
                case ResponseType.Text: //文本输入
                    //判断正确性
                    if (IsCorrect(responseType, keyVal, out doubleScore))
                    {
                        ObjResponsePar.Correct = 1;
                    }
                    ObjResponsePar.Score = doubleScore;
                    ObjResponsePar.KeyValue = keyVal;
                    break;
                // Multi-poll values arrive as slot=candidate, so 2=5 means slot 2 voted for
                // candidate 5. A candidate missing from a non-empty CandidateInfoList drops the
                // key.
                case ResponseType.Poll:

                    if (PanelPoll.IsUseMultiPoll(slide) && PanelPoll.IsMultiPollKeypad())
                    {
                        if (string.IsNullOrEmpty(keyVal)) return;
                        string[] arrResult = keyVal.Split('=');
                        //支持单键多选
                        if (GlobalInfo.OEMLogo == OEMLogos.oemPowerVote && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                        {
                            // Under the OEM logo pair, a value without = is a bare candidate ID.
                            // Slot 1 is assumed for now and the real slot is chosen while merging
                            // below, and 0 passes through as a request to clear.
                            if (arrResult.Length < 2) //排除全零值
                            {
                                pollKey = "1";
                                keyPress = arrResult[0];
                                pollNo = ConvertOper.Convert(pollKey).ToInt;
                                if (CandidateInfoList.Count > 0)
                                    if (keyPress != "0")
                                        if (!CandidateInfoList.Keys.Contains(keyPress))
                                        {
                                            return;
                                        }

                                break;
                            }
                        }

                        if (arrResult.Length < 2) return;
                        pollKey = arrResult[0];
                        keyPress = arrResult[1];
                        pollNo = ConvertOper.Convert(pollKey).ToInt;
                        if (CandidateInfoList.Count > 0)
                            if (!CandidateInfoList.Keys.Contains(keyPress))
                            {
                                return;
                            }
                    }
                    else
                    {
                        // Single-choice polls check the raw value against the candidate IDs
                        // whenever any candidates are loaded.
                        if (CandidateInfoList.Count > 0)
                            if (!CandidateInfoList.Keys.Contains(keyVal))
                            {
                                return;
                            }
                    }

                    break;
            }

            #endregion
            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            #region 3加载每个人索引与值 Key=键盘编号 Value=选择
            // A keypad that already answered has its record updated in place. ResponseDataList
            // thus keeps one entry per keypad holding the latest answer, while LstResponseData
            // below gains every press.
            if (ResponseDataList.Contains(KeyNum)) //已存在，投票模式可改变键盘值
            {
                ResponseDataList[KeyNum].BaseTag = ObjResponsePar.BaseTag;
                ResponseDataList[KeyNum].Time = ObjResponsePar.Time;
                ResponseDataList[KeyNum].Score = ObjResponsePar.Score;
                ResponseDataList[KeyNum].Correct = ObjResponsePar.Correct;
                ResponseDataList[KeyNum].Speed = ObjResponsePar.Speed;

                // Multi-poll answers are kept as comma-separated slots, and only the pressed slot
                // changes: a stored ,5, plus 3=7 becomes ,5,7.
                if (responseType == ResponseType.Poll && PanelPoll.IsUseMultiPoll(slide) && PanelPoll.IsMultiPollKeypad())
                {
                    string[] arr = ResponseDataList[KeyNum].KeyValue.Split(',');
                    // Under the OEM logo pair, a candidate already voted for is ignored, and the
                    // vote fills the first empty slot: a stored 5,, plus 7 gives 5,7,. Pressing 0
                    // empties every slot.
                    if (GlobalInfo.OEMLogo == OEMLogos.oemPowerVote && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                    {
                        if (arr.Contains(keyPress)) return; //如果已投过了就直接返回
                        pollNo = 0;
                        for (int i = 0; i < arr.Length; i++)
                        {
                            if (string.IsNullOrEmpty(arr[i]))
                            {
                                pollNo = i + 1;
                                break;
                            }
                        }
                    }

                    // Slot numbers outside 1 to the slot count leave the slots unchanged.
                    if (pollNo >= 1 && pollNo <= arr.Length)
                        arr[pollNo - 1] = keyPress;
                    if (GlobalInfo.OEMLogo == OEMLogos.oemPowerVote && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                    {
                        if (keyPress == "0")
                        {
                            for (int i = 0; i < arr.Length; i++)
                                arr[i] = "";
                        }
                    }

                    ResponseDataList[KeyNum].KeyValue = string.Join(",", arr);
                }
                else
                {
                    ResponseDataList[KeyNum].KeyValue = ObjResponsePar.KeyValue;
                }
            }
            else
            {
                ResponsePar data = new ResponsePar();
                data.BaseTag = ObjResponsePar.BaseTag;
                data.KeyID = ObjResponsePar.KeyID;
                data.Score = ObjResponsePar.Score;
                data.Correct = ObjResponsePar.Correct;
                data.Time = ObjResponsePar.Time;
                data.Speed = ObjResponsePar.Speed;

                if (responseType == ResponseType.Poll && PanelPoll.IsUseMultiPoll(slide) && PanelPoll.IsMultiPollKeypad())
                {
                    // A new multi-poll record starts with one empty slot per effective vote, so 3
                    // effective votes and 2=5 give ,5, .
                    int EffectiveVotes = this.TagSet.GetValue(TagKey.Poll_EffectiveVotes).ToInt;
                    string[] arr = new string[EffectiveVotes];
                    for (int i = 0; i < arr.Length; i++)
                        arr[i] = "";

                    if (pollNo >= 1 && pollNo <= arr.Length)
                        arr[pollNo - 1] = keyPress;

                    if (GlobalInfo.OEMLogo == OEMLogos.oemPowerVote && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                    {
                        if (keyPress == "0")
                        {
                            for (int i = 0; i < arr.Length; i++)
                                arr[i] = "";
                        }
                    }


                    data.KeyValue = string.Join(",", arr);
                }
                else
                {
                    data.KeyValue = ObjResponsePar.KeyValue;
                }
                ResponseDataList.Add(KeyNum, data);
            }

            // The incoming object itself is appended, not the copy stored in ResponseDataList.
            LstResponseData.Add(ObjResponsePar);

            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            #region 4.更新响应结果数

            // Rebuilds all option tallies from scratch after every accepted key.
            UpdateResponseCount(responseType);

            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            #region 5.响应外观改变 监视窗
            //响应外观改变，之后才会立即显示结果
            if (Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar != null) Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.frmVoteDetail.ChangeData(ObjResponsePar);

            #endregion


            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            #region 6.更新投票

            // Marks the topic as answered in TagSet and disables the vote bar panel.
            this.TagSet.SetValue(TagKey.Responsed, 1);
            FrmVoteBar.PanelEnabled = false;
            #endregion

            if (this.IsResponsedEvent != null)
            {
                this.IsResponsedEvent();
            }
            _log += stopwatch.ElapsedMilliseconds + " ";
            stopwatch.Restart();

            FrmVoteBar.ShowDebug(_log);
        }

        /// <summary>
        /// 判断分数是否合法
        /// </summary>
        public bool JudgeScoreValue(ref string keyValue)
        {
            // Parses the value, rounds it to the slide's decimal places when set, writes the
            // normalised number back into keyValue, and reports whether it lies within the low and
            // high range tags, bounds included. A blank high range allows up to 9.999999999E9.
            // With two decimals, 7.456 becomes 7.46 and passes a 0 to 10 range.
            bool valid = true;
            double minScore = TagSet.GetValue(TagKey.Score_LowRange).ToDouble;
            double maxScore = 0;
            string ScoreMax = TagSet.GetValue(TagKey.Score_HighRange).Value;
            if (ScoreMax == "")
                maxScore = 9.999999999E9; //10位整数
            else
                maxScore = ConvertOper.Convert(ScoreMax).ToDouble;

            double keyNum = ConvertOper.Convert(keyValue).ToDouble;

            //小数格式化
            string StrDecimalFormat = TagSet.GetValue(TagKey.Score_DecimalFormat).Value;
            if (StrDecimalFormat != "")
            {
                int DecimalFormat = ConvertOper.Convert(StrDecimalFormat).ToInt;
                string strFormat = "0.";
                for (int i = 0; i < DecimalFormat; i++) strFormat += "0";
                // Rounding goes through a format string of 0. followed by one 0 per decimal place,
                // so 2 gives 0.00.
                keyNum = Convert.ToDouble(keyNum.ToString(strFormat));
            }
            //于最小值大于最大值 或不为数字字符
            if (keyNum > maxScore || keyNum < minScore)
            {
                valid = false;
            }
            keyValue = keyNum.ToString();
            return valid;
        }

        /// <summary>
        /// 判断数字是否范围合法
        /// </summary>
        public bool JudgeNumberValue(ref string keyValue)
        {
            // Same steps as JudgeScoreValue but with the number tags, and a blank low range allows
            // values down to -9.99999999E8.
            bool valid = true;
            double minScore;
            string ScoreMin = TagSet.GetValue(TagKey.Number_LowRange).Value;
            if (ScoreMin == "")
                minScore = -9.99999999E8;
            else
                minScore = ConvertOper.Convert(ScoreMin).ToDouble;

            double maxScore;
            string ScoreMax = TagSet.GetValue(TagKey.Number_HighRange).Value;
            if (ScoreMax == "")
                maxScore = 9.999999999E9; //10位整数
            else
                maxScore = ConvertOper.Convert(ScoreMax).ToDouble;

            double keyNum = ConvertOper.Convert(keyValue).ToDouble;

            //小数格式化
            string StrDecimalFormat = TagSet.GetValue(TagKey.Number_DecimalFormat).Value;
            if (StrDecimalFormat != "")
            {
                int DecimalFormat = ConvertOper.Convert(StrDecimalFormat).ToInt;
                string strFormat = "0.";
                for (int i = 0; i < DecimalFormat; i++) strFormat += "0";
                keyNum = Convert.ToDouble(keyNum.ToString(strFormat));
            }

            //于最小值大于最大值 或不为数字字符
            if (keyNum > maxScore || keyNum < minScore)
            {
                valid = false;
            }

            keyValue = keyNum.ToString();
            return valid;
        }


        /// <summary>
        /// 得到键盘值对应所选项统计
        /// </summary>
        private void UpdateResponseCount(ResponseType responseType)
        {
            // Rebuilds the three option dictionaries for the option count from the type's tag (2
            // for judge). Keys are 0-based while answers hold 1-based numbers, so option 1 is
            // stored under key 0. An answer counts for an option when it contains that number
            // followed by a comma, so 1,3, counts for options 1 and 3. Sign-in and unlisted types
            // end with empty dictionaries. Errors end the rebuild silently.
            ResponseOptionList.Clear();
            ResponseOptionListNoRate.Clear();
            ResponseOptionListCount.Clear();
            try
            {
                int optionCount = 0;

                switch (responseType)
                {
                    case ResponseType.SignIn:
                        optionCount = 2;
                        break;
                    case ResponseType.Group:
                        optionCount = this.TagSet.GetValue(TagKey.Group_OptionCount).ToInt;
                        break;
                    case ResponseType.Choice:
                        optionCount = this.TagSet.GetValue(TagKey.Choice_OptionCount).ToInt;
                        break;
                    case ResponseType.Judge:
                        optionCount = 2;
                        break;
                    case ResponseType.Vote:
                        optionCount = this.TagSet.GetValue(TagKey.Vote_OptionCount).ToInt;
                        break;
                    case ResponseType.Grade:
                        optionCount = this.TagSet.GetValue(TagKey.Grade_OptionCount).ToInt;
                        break;
                    default:
                        break;
                }

                if (responseType == ResponseType.SignIn)
                {
                }
                else//签到以外的所有按键功能
                {

                    // isVoteRate also reloads VoterRate and both weight sums from the roster on
                    // every call, which here means once per accepted key.
                    bool m_PollEnabled = isVoteRate();

                    for (int i = 0; i < optionCount; i++) ///统计每项结果
                    {
                        //非投票加权统计
                        double voterCount = 0;
                        string Option = (i + 1).ToString();
                        for (int j = 0; j < ResponseDataList.Count; j++) ///统计每一个投票人的投票值
                        {
                            if (ResponseDataList[j].KeyValue.IndexOf(Option + ",") != -1)
                            {
                                voterCount++;

                            }
                        }
                        // ResponseOptionListNoRate always holds head counts, one per keypad,
                        // regardless of weighting.
                        ResponseOptionListNoRate[i.ToString()] = voterCount;
                    }



                    if (m_PollEnabled)
                    {
                        //统计每项结果
                        for (int i = 0; i < optionCount; i++)
                        {
                            //加权统计
                            double weightedCount = 0;
                            string Option = (i + 1).ToString();
                            for (int j = 0; j < ResponseDataList.Count; j++) ///统计每一个投票人的投票值
                            {
                                if (ResponseDataList[j].KeyValue.IndexOf(Option + ",") != -1)
                                {
                                    string keyID = ResponseDataList[j].KeyID.ToString();
                                    // Weighted tally: a keypad adds its VoterRate weight, or 1 if
                                    // it is on the roster without a weight entry, or 0 if it is
                                    // not on the roster. Keypad 1 with weight 3 and keypad 2 on
                                    // the roster without an entry, both choosing option 2, give it
                                    // 4.
                                    if (VoterRate.Contains(keyID))
                                        weightedCount += 1 * VoterRate[keyID];//单倍权值
                                    else
                                    {
                                        if (RosterList.RosterLoad.GetRowByKeyId(keyID) == null)  //非参与者
                                            weightedCount += 0;
                                        else
                                            weightedCount += 1;
                                    }
                                }
                            }
                            ResponseOptionList[i.ToString()] = weightedCount;

                            // ResponseOptionListCount counts presses in LstResponseData, so a
                            // keypad that chose option 1 twice adds 2.
                            double pressCount = 0;
                            //统计被选择的次数
                            for (int j = 0; j < LstResponseData.Count; j++) ///统计每一个投票人的投票值
                            {
                                if (LstResponseData[j].KeyValue.IndexOf(Option + ",") != -1)
                                {
                                    pressCount += 1;
                                }
                            }
                            ResponseOptionListCount[i.ToString()] = pressCount;
                        }

                    }
                    else
                    {
                        ///统计每项结果
                        for (int i = 0; i < optionCount; i++)
                        {
                            //非投票加权统计
                            double voterCount=0;
                            // Without weighting, ResponseOptionList equals the head counts.
                            string Option = (i + 1).ToString();
                            for (int j = 0; j < ResponseDataList.Count; j++) ///统计每一个投票人的投票值
                            {
                                if (ResponseDataList[j].KeyValue.IndexOf(Option + ",") != -1)
                                {
                                    voterCount++;

                                }
                            }

                            ResponseOptionList[i.ToString()] = voterCount;

                            double pressCount = 0;
                            //统计被选择的次数
                            for (int j = 0; j < LstResponseData.Count; j++) ///统计每一个投票人的投票值
                            {
                                if (LstResponseData[j].KeyValue.IndexOf(Option + ",") != -1)
                                {
                                    pressCount += 1;

                                }
                            }
                            ResponseOptionListCount[i.ToString()] = pressCount;
                        }

                    }

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 是否ppt开启投票加权控制改变了人数
        /// </summary>
        public bool isVoteRate()
        {
            // Same test as isVoteRateA, but when weighting applies it also reloads the weight
            // tables for the active slide through the shared GlobalInfo.response instance.
            bool m_PollEnabled = isVoteRateA();
            if (m_PollEnabled) //只支持个别模式
            {
                //刷新最新的投票人数名单
                Slide sldS = null;
                if (Globals.TorteNixARSAddIn.PPTShow.IsShowSlide)
                {
                    sldS = Globals.TorteNixARSAddIn.PPTShow.SlideShow;
                }
                else
                {
                    sldS = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
                }
                GlobalInfo.response.InitRosterVoteRate(sldS);
            }
            return m_PollEnabled;
        }

        public bool isVoteRateA()
        {
            // Weighting applies only to Choice, Judge, Vote and Grade slides that name a weight
            // column, and only while the list is enabled.
            ResponseType responseType = ResponseType.Slide;
            Slide Sld = null;
            if (Globals.TorteNixARSAddIn.PPTShow.IsShowSlide)
            {
                responseType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
                Sld = Globals.TorteNixARSAddIn.PPTShow.SlideShow;
            }
            else
            {
                responseType = Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit;
                Sld = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
            }
            TagSet tgs = new TagSet(Sld.Tags);
            bool m_PollEnabled = false;
            switch (responseType)
            {
                case ResponseType.Choice:
                case ResponseType.Judge:
                case ResponseType.Vote:
                case ResponseType.Grade:
                    string WeightColName = tgs.GetValue(TagKey.ResponsePara_VoteRateField).Value;
                    m_PollEnabled = (WeightColName.Length > 0 && EnableList);
                    break;
            }
            return m_PollEnabled;
        }

        /// <summary>
        /// 可以设置加权列控制
        /// </summary>
        public bool CanVoteRate()
        {
            // Checks only the answer type, not whether a weight column is named or the list is on.
            ResponseType responseType = ResponseType.Slide;
            if (Globals.TorteNixARSAddIn.PPTShow.IsShowSlide)
                responseType = Globals.TorteNixARSAddIn.PPTShow.ResponseType;
            else
                responseType = Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit;

            bool result = false;
            switch (responseType)
            {
                case ResponseType.Choice:
                case ResponseType.Judge:
                case ResponseType.Vote:
                case ResponseType.Grade:
                    result = true;
                    break;
            }
            return result;

        }
        #endregion

        #region 报到作答验证

        /// <summary>
        /// 看是否符合投票名单规则
        /// </summary>
        public bool IsAuthorize(string KeyID)
        {
            try
            {
                // A fixed keypad in KeyIDQDOK overrides every other rule. Without the list, a
                // keypad must be inside the hardware range, and once PersonNum keypads have
                // answered only those keypads may answer again. The vote-scope tag then decides.
                // Any exception denies the key.
                bool CanVote = true;
                if (KeyIDQDOK.Length > 0)
                {
                    CanVote = (KeyID == KeyIDQDOK);
                }
                else
                {
                    //name 没有报名验证
                    bool EnableList = this.EnableList;//判断是否输入姓名列表
                    if (!EnableList)
                    {
                        //判断是否在用户设置许可范围内--再看行数是否超过切换值或已投过
                        if (!GlobalInfo.hardwareManage.JudgeKeypadRangeSet(KeyID))
                        {
                            return false;
                        }
                        if (this.ResponseDataList.Count >= GlobalInfo.hardwareManage.PersonNum) //新投票
                        {
                            if (!this.ResponseDataList.Contains(KeyID.ToString())) //不是投过票的
                            {
                                return false;
                            }
                        }
                    }

                    string CanVoteState = this.TagSet.GetValue(TagKey.ResponsePara_CanVote).Value;
                    string CurSlideID = this.CurrentSlide.SlideID.ToString();
                    // With the list on, cvAll, cvPerson and unknown values require the keypad in
                    // AuthorKeypadList, and cvTopic also requires it in the roster column with
                    // index 1. cvTopic requires AuthorKeypadList membership even with the list
                    // off.
                    switch (CanVoteState)
                    {
                        case "cvAll":
                            if (EnableList) CanVote = AuthorKeypadList.Keys.Contains(KeyID.ToString());
                            break;
                        case "cvPerson": //按描述属性只输入的人员列表可投票
                            if (EnableList) CanVote = AuthorKeypadList.Keys.Contains(KeyID.ToString());
                            break;
                        case "cvTopic":
                            if (EnableList) CanVote = IsExistKeypad(KeyID.ToString());
                            CanVote = CanVote && AuthorKeypadList.Keys.Contains(KeyID.ToString());
                            break;
                        default:
                            if (EnableList) CanVote = AuthorKeypadList.Keys.Contains(KeyID.ToString());
                            break;
                    }
                }
                return CanVote;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        /// <summary>
        /// 加载投票候选人列表
        /// </summary>
        public void LoadCandidateList()
        {
            ///加载候选人列表
            CandidateInfoList.Clear();
            // Reads the candidate count and each candidate's ID and name from TagSet. IDs pass
            // through an integer conversion before being used as keys, and a repeated ID keeps the
            // later name.
            int iCandidateCount = this.TagSet.GetValue(TagKey.Poll_CandidatesCount).ToInt;
            for (int i = 0; i < iCandidateCount; i++)
            {
                string keyValue = this.TagSet.LoadValue(TagKey.Poll_CandidatesID_, i, "").ToInt.ToString(); //键盘值
                string nameValue = this.TagSet.LoadValue(TagKey.Poll_CandidatesName_, i, "").Value; //候选人名称
                CandidateInfo candidateInfo = new CandidateInfo();
                candidateInfo.CandidateID = keyValue;
                candidateInfo.CandidateName = nameValue;
                if (!CandidateInfoList.Keys.Contains(keyValue))
                {
                    CandidateInfoList.Add(keyValue, candidateInfo);
                }
                else
                {
                    CandidateInfoList[keyValue].CandidateID = keyValue;
                    CandidateInfoList[keyValue].CandidateName = nameValue;
                }
            }
        }

        /// <summary>
        /// 加载当前主题历史响应数据
        /// </summary>
        public void LoadResponseData()
        {
            // Fills the in-memory tables through ResponseDB. For a shown poll slide it then
            // reloads candidates instead of tallies; every other case, including any slide in the
            // editor, rebuilds the option tallies.
            ResponseDB.LoadResponseData();
            if(Globals.TorteNixARSAddIn.PPTShow.IsShowSlide){
                if (Globals.TorteNixARSAddIn.PPTShow.ResponseType == ResponseType.Poll)
                    LoadCandidateList();
                else
                    this.UpdateResponseCount(Globals.TorteNixARSAddIn.PPTShow.ResponseType);
            }
            else{
                this.UpdateResponseCount(Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit);
            }
        }
        /// <summary>
        /// 保存响应信息
        /// </summary>
        public void SaveResponseInfo()
        {
            ResponseDB.SaveResponseInfo();
        }
        /// <summary>
        /// 保存回应加载表中数据
        /// </summary>
        public void SaveResponseData()
        {
            ResponseDB.SaveResponseData();
        }

        /// <summary>
        /// 刷新图表对象
        /// </summary>
        public void RefreshChart()
        {
            // Marks the shown slide as answered when any response exists, then redraws the charts
            // on CurrentSlide through the editor's InitChart.
            if (ResponseDataList.Count > 0)
                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_IsResponsed, 1);// 已投票
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, CurrentSlide, false, false);
        }

        /// <summary>
        /// 得到正确的答案数量
        /// </summary>
        public int GetCorrectCount()
        {
            // Counts keypads whose latest stored answer was marked correct. Errors are logged and
            // the count so far is returned.
            int count = 0;
            try
            {
                for (int i = 0; i < ResponseDataList.Count; i++)
                {
                    if (ResponseDataList[i].Correct > 0)
                    {
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
            return count;
        }

        /// <summary>
        /// 刷新响应按键列表、人数等信息
        /// </summary>
        public void RefreshLable()
        {
            try
            {

                // Recomputes every result label on CurrentSlide and mirrors the figures into the
                // shown slide's tags: expected and submitted counts, correct count, mean, median
                // and range, plus vote and missing percentages. It ends with the all-voted
                // auto-advance. Errors are logged.
                if (this.CurrentSlide == null) return;


                int DuenoCount = 0; //参与人数
                double ResponseCount = 0; //已投人数

                string WeightColName = Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.GetValue(TagKey.ResponsePara_VoteRateField).Value;
                bool m_PollEnabled = (WeightColName.Length > 0 && EnableList); //不启用时就是没有开启权值列
                // With weighting, the voted count is VoteRateSum, the summed weights of roster
                // keypads that answered, rather than a head count.
                if (m_PollEnabled)
                {
                    ResponseCount = GlobalInfo.response.GetResponseNum();
                }
                else
                {
                    ResponseCount = ResponseDataList.Count;
                }
                // With the list on, DuenoCount is the roster's person count. When the detail form
                // reports code sign-in, its voter and signed-in counts replace both figures.
                if (EnableList)
                {
                    DuenoCount = SolveNor.ResponseDB.LoadPersonList().Count;

                    //考虑到用户可能设置的启用名单，但选择的报到列后期被修改了，此时原先的 报到者人员数量就出现错误
                    if (Globals.TorteNixARSAddIn.frmVoteBar != null)
                    {
                        FrmVoteDetail fvd = Globals.TorteNixARSAddIn.frmVoteBar.frmVoteDetail;
                        if (fvd != null)
                        {
                            if (fvd.IsCodeSignIn(false))
                            {
                                DuenoCount = fvd.VoterCount;
                                ResponseCount = fvd.SignInOkCount; //不启用投票加权
                            }
                        }
                    }
                }
                else
                    DuenoCount = GlobalInfo.hardwareManage.PersonNum;



                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_Dueno, DuenoCount);

                // ParticipateNum becomes the weighted total when weighting applies and a show is
                // running; with weighting but no show it keeps its previous value. Without
                // weighting it is GetParticipateNum.
                if (m_PollEnabled)
                {
                    if (Globals.TorteNixARSAddIn.PPTShow.SlideShow != null)
                        ParticipateNum = GlobalInfo.response.GetParticipantNum(Globals.TorteNixARSAddIn.PPTShow.ResponseType, Globals.TorteNixARSAddIn.PPTShow.SlideShow);
                }
                else
                    ParticipateNum = GetParticipateNum();

                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_ParticipantNum, ParticipateNum);//不考虑被其它主题覆盖

                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_SubmitNum, ResponseCount);

                string percentage = "";
                //正确率
                int CorrectCount = GetCorrectCount();
                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_CorrectNum, CorrectCount);

                //投票均值
                int sumVal = 0;
                // The mean sums the numbers found in each stored answer and divides by the number
                // of keypads. Answers holding 1 and 3 and one holding 2 give 6 over 2 keypads,
                // which is 3. When any answer exists, this division replaces the one by
                // ResponseCount.
                for (int i = 0; i < ResponseDataList.Count; i++)
                {
                    string[] keyVals = ResponseDataList[i].KeyValue.Split(',');
                    for (int j = 0; j < keyVals.Length; j++)
                        sumVal += ConvertOper.Convert(keyVals[j]).ToInt;
                }
                string strVoteMean = "0";
                if (ResponseCount > 0)
                    strVoteMean = ConvertOper.Round45(sumVal / ResponseCount, 2).ToString();
                if (ResponseDataList.Count > 0)
                    strVoteMean = ConvertOper.Round45((double)sumVal / ResponseDataList.Count, 2).ToString();

                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_VoteMean, strVoteMean);

                string strPercentBase = Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.GetValue(TagKey.ChartPara_DataPercentBase).Value;
                //当前主题参与人数
                double iShow_Dueno = ParticipateNum;
                switch (strPercentBase)
                {
                    case "crResponse":
                        iShow_Dueno = ResponseDataList.Count;
                        break;
                    case "crParticipant":
                    default:
                        break;
                }
                double ParticipateNumNoRate;
                // Correct-answer percentages use an unweighted denominator: the roster row count
                // with the list on, PersonNum without it, or 0 when weighting applies but no show
                // is running.
                if (m_PollEnabled)
                {
                    //分母参考不加权值
                    if (Globals.TorteNixARSAddIn.PPTShow.SlideShow != null)
                        ParticipateNumNoRate = GlobalInfo.response.GetParticipantNumNoRate(Globals.TorteNixARSAddIn.PPTShow.ResponseType, Globals.TorteNixARSAddIn.PPTShow.SlideShow);
                    else ParticipateNumNoRate = 0;
                }
                else
                    ParticipateNumNoRate = ParticipateNum;

                // With weighting both operands are weights, so the missing count can be
                // fractional.
                double MissCount = ParticipateNum - ResponseCount;
                if (Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar != null) Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.ShowVotedCount(ResponseCount);
                foreach (Shape ShowObj in CurrentSlide.Shapes)
                {
                    string sName = ShowObj.Name;
                    switch (sName)
                    {
                        case "DUENO":
                            PPTOper.ShowLabelData(ShowObj, DuenoCount.ToString());
                            break;
                        case "VOTENO":
                            PPTOper.ShowLabelData(ShowObj, ResponseCount.ToString());
                            break;
                        case "VOTENOP":
                            percentage = ConvertOper.GetPercent(ResponseCount, ParticipateNum, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, percentage);
                            break;
                        case "VOTENOPV":
                            percentage = ConvertOper.GetPercent(ResponseCount, ParticipateNum, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, ResponseCount + " (" + percentage + ")");
                            break;
                        case "VOTEMiss":
                            PPTOper.ShowLabelData(ShowObj, MissCount.ToString());
                            break;
                        case "VOTEMissP":
                            percentage = ConvertOper.GetPercent(MissCount, ParticipateNum, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, percentage);
                            break;
                        case "VOTEMissPV":
                            percentage = ConvertOper.GetPercent(MissCount, ParticipateNum, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, MissCount + " (" + percentage + ")");
                            break;
                        case "VOTEMEAN":
                            PPTOper.ShowLabelData(ShowObj, strVoteMean);
                            break;
                        case "ANSWER":
                            // The answer label shows the slide's correct answer, turned into
                            // letters by FormatNumABC when the option-mode tag is 1.
                            string Result = Globals.TorteNixARSAddIn.PPTEdit.GetSlideCorrectAnswer(CurrentSlide, Globals.TorteNixARSAddIn.PPTShow.ResponseType);
                            bool intType = Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 1;
                            if (intType) Result = PPTOper.FormatNumABC(Result);
                            PPTOper.ShowLabelData(ShowObj, Result);
                            break;
                        case "CorrectShape":
                            break;
                        case "CRRECTNO":
                            PPTOper.ShowLabelData(ShowObj, CorrectCount.ToString());
                            break;
                        case "CRRECTNOP":
                            percentage = ConvertOper.GetPercent(CorrectCount, ParticipateNumNoRate, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, percentage);
                            break;
                        case "CRRECTNOPV":
                            percentage = ConvertOper.GetPercent(CorrectCount, ParticipateNumNoRate, PPTEdit.DefPercentDecCount);
                            PPTOper.ShowLabelData(ShowObj, CorrectCount + " (" + percentage + ")");
                            break;
                        case "PARTICIPATE":
                            PPTOper.ShowLabelData(ShowObj, ParticipateNum.ToString());
                            break;

                        //中位数
                        case "VoteMedian":
                            // Median of the option values chosen. Each single-option answer picks
                            // the numeric text of that option from the slide; multi-option or
                            // non-numeric answers are skipped. With option texts 1 to 5, answers
                            // 2, 4 and 5 give 4, and answers 2 and 4 give 3.
                            List<double> lst = new List<double>();
                            double voteMedian = 0;
                            string[] AOptionValue = PPTOper.GetOptionTextBySlide(Globals.TorteNixARSAddIn.PPTShow.SlideShow);
                            if (AOptionValue != null)
                            {
                                for (int i = 0; i < ResponseDataList.Count; i++)
                                {
                                    int intOpt = 0;
                                    string tmpKeyValue = ResponseDataList[i].KeyValue;
                                    if (tmpKeyValue.Substring(tmpKeyValue.Length - 1) == ",") tmpKeyValue = tmpKeyValue.Substring(0, tmpKeyValue.Length - 1);
                                    if (int.TryParse(tmpKeyValue, out intOpt))
                                    {
                                        if (intOpt >= 1 && intOpt <= AOptionValue.Length)
                                        {
                                            double dblOptValue = 0;
                                            if (double.TryParse(AOptionValue[intOpt - 1], out dblOptValue))
                                            {
                                                lst.Add(dblOptValue);
                                            }
                                        }
                                    }
                                }
                                if (lst.Count > 0)
                                {
                                    lst = lst.OrderBy(o => o).ToList();
                                    if (lst.Count % 2 == 1)
                                    {
                                        voteMedian = lst[lst.Count / 2];
                                    }
                                    else
                                    {
                                        voteMedian = ConvertOper.Round45((lst[lst.Count / 2 - 1] + lst[lst.Count / 2]) / 2, 2);
                                    }
                                }
                            }
                            Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_VoteMedian, voteMedian);
                            PPTOper.ShowLabelData(ShowObj, voteMedian.ToString());
                            break;
                        //上下限
                        case "VoteRange":
                            // Range over the distinct chosen option values, written as
                            // lowest-highest, for example 2-5, or - when there are none.
                            List<double> lst2 = new List<double>();
                            string strRange = "-";
                            string[] AOptionValue2 = PPTOper.GetOptionTextBySlide(Globals.TorteNixARSAddIn.PPTShow.SlideShow);
                            if (AOptionValue2 != null)
                            {
                                for (int i = 0; i < ResponseDataList.Count; i++)
                                {
                                    int intOpt = 0;
                                    string tmpKeyValue = ResponseDataList[i].KeyValue;
                                    if (tmpKeyValue.Substring(tmpKeyValue.Length - 1) == ",") tmpKeyValue = tmpKeyValue.Substring(0, tmpKeyValue.Length - 1);
                                    if (int.TryParse(tmpKeyValue, out intOpt))
                                    {
                                        if (intOpt >= 1 && intOpt <= AOptionValue2.Length)
                                        {
                                            double dblOptValue = 0;
                                            if (double.TryParse(AOptionValue2[intOpt - 1], out dblOptValue))
                                            {
                                                if (!lst2.Contains(dblOptValue)) lst2.Add(dblOptValue);
                                            }
                                        }
                                    }
                                }
                                if (lst2.Count > 0)
                                {
                                    lst2 = lst2.OrderBy(o => o).ToList();
                                    strRange = lst2[0] + "-" + lst2[lst2.Count - 1];
                                }
                            }
                            Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Slide_VoteRange, strRange);
                            PPTOper.ShowLabelData(ShowObj, strRange);
                            break;
                    }
                }
                // Auto-advances when the expected participant count equals the number of answering
                // keypads and is not 0. This happens only in bsStart, with all-voted paging
                // configured, and once per start until a status change resets IsNextSlide. The
                // vote stops first; the next-slide handler runs only when no delayed start or
                // next-slide run is pending.
                if (ParticipateNum == ResponseDataList.Count)
                {
                    if (ParticipateNum != 0)
                    {
                        if (businessStatus == ResponseStatus.bsStart)
                        {
                            if (GlobalInfo.sysConfig.IsAutoPageAllVoted)  //等待完成投票后到下一页 
                            {
                                if (!IsNextSlide)
                                {
                                    if (Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsVoteStart)
                                        Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.VoteStart(false);
                                    if (!Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.tmrDelayVoteStart.Enabled && !Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsRunNextSlideEvent)  //全部回答自动换页后，再次回答进入定时器后会打开开始按钮，此时如果又超时，再次执行默认换页脚本，但间隔为0，没有延时
                                    {
                                        Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.IsAutoPageAllVoted = true;
                                        Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.DelayVoteStart = GlobalInfo.sysConfig.AutoPageWaitTime;
                                        NextSlide = true;
                                        Globals.TorteNixARSAddIn.PPTShow.FrmVoteBar.response_NextSlideEvent();
                                    }
                                }
                                IsNextSlide = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 初始化Labl内容
        /// </summary>
        public void InitLable()
        {
            // Only TIMER shapes cause work, and each one resets the timer on the slide open in the
            // editor rather than on CurrentSlide. The other listed names do nothing.
            foreach (Shape obj in this.CurrentSlide.Shapes)
            {
                switch (obj.Name)
                {
                    case "CRRECTNO":
                        break;
                    case "VOTENO":
                        break;
                    case "VOTENOP":
                        break;
                    case "VOTENOPV":
                        break;
                    case "CRRECTNOP":
                        break;
                    case "CRRECTNOPV":
                        break;
                    case "TIMER":
                        PPTOper.ReSetTimer(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);
                        break;
                }
            }
        }

        /// <summary>
        /// 加载授权键盘KeypID列表
        /// </summary>
        private void LoadAuthorKeypadList()
        {
            try
            {
                // Sets IsAllPerson and fills AuthorKeypadList from the vote-scope tag. cvPerson
                // with the list on asks ResponseDB for the persons picked for this slide. cvTopic
                // asks it for keypads allowed by topic index, whatever the list setting. cvAll or
                // any other value loads the whole roster when the list is on. With the list off,
                // cvPerson, cvAll and other values all mean everyone. Errors stop silently.
                AuthorKeypadList.Clear();
                string terSlideId = this.CurrentSlide.SlideID.ToString();
                int terSlideIndex = this.CurrentSlide.SlideIndex; //主题次序

                string tgsCanVote = this.TagSet.GetValue(TagKey.ResponsePara_CanVote).Value;
                switch (tgsCanVote)
                {
                    case "cvPerson":
                        IsAllPerson = true;
                        if (EnableList)
                        {
                            IsAllPerson = false;
                            this.ResponseDB.LoadAuthorKeypadPerson(terSlideId, this.TagSet); //空格隔开
                        }
                        break;
                    case "cvTopic":
                        IsAllPerson = false;
                        this.ResponseDB.LoadAuthorKeypadTopic(this.TagSet, terSlideIndex);
                        break;
                    case "cvAll":
                        if (EnableList)
                        {
                            IsAllPerson = false;
                            LoadPersonList();
                        }
                        else
                        {
                            IsAllPerson = true;
                        }
                        break;
                    default:
                        if (EnableList)
                        {
                            IsAllPerson = false;
                            LoadPersonList();
                        }
                        else
                        {
                            IsAllPerson = true;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 从名单列表里加载
        /// </summary>
        private void LoadPersonList()
        {
            // Replaces the dictionary object rather than refilling it, so references taken earlier
            // keep the old contents.
            AuthorKeypadList = ResponseDB.LoadPersonList();
        }

        /// <summary>
        /// 加载相应主题的结果数据
        /// </summary>
        public void LoadTopicResult(string topicID, ResponseType responseType)
        {
            // Replaces ResponseDataList with the topic's stored answers from ResponseDB, which
            // also receives LstResponseData, and rebuilds the tallies.
            ResponseDataList.Clear();
            ResponseOptionList.Clear();
            ResponseOptionListNoRate.Clear();
            ResponseDataList = this.ResponseDB.GetResponseData(topicID, responseType, LstResponseData);
            UpdateResponseCount(responseType);

        }

        /// <summary>
        /// 刷新当前主题的结果数据
        /// </summary>
        /// <param name="topicID">主题索引</param>
        /// <param name="responseType">响应类型</param>
        public void RefreshResult(string topicID, ResponseType responseType)
        {

            //删除原先保存的响应数据
            this.ResponseDB.DeleteTopicResult();
            //刷新响应数据
            LoadTopicResult(topicID, responseType);
            //保存响应数据
            this.ResponseDB.SaveResponseResult(Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides.FindBySlideID(Convert.ToInt32(topicID)));
        }

        /// <summary>
        /// 获取参与人数
        /// </summary>
        public int GetParticipateNum()
        {
            try
            {
                // Expected participants: the size of AuthorKeypadList whenever the list is on or
                // the scope is cvTopic, otherwise the hardware PersonNum. Any exception yields 0.
                int rVal = 0;
                string terSlideId = CurrentSlide.SlideID.ToString();

                string tgsCanVote = this.TagSet.GetValue(TagKey.ResponsePara_CanVote).Value;

                switch (tgsCanVote)
                {
                    case "cvAll":
                    case "cvPerson":
                        if (EnableList)
                        {
                            rVal = AuthorKeypadList.Count;
                        }
                        else
                        {
                            rVal = GlobalInfo.hardwareManage.PersonNum;
                        }
                        break;
                    case "cvTopic":
                        rVal = AuthorKeypadList.Count;
                        break;
                    default:
                        if (EnableList)
                        {
                            rVal = AuthorKeypadList.Count;
                        }
                        else
                        {
                            rVal = GlobalInfo.hardwareManage.PersonNum;
                        }
                        break;
                }
                return rVal;
            }
            catch { return 0; }
        }
        /// <summary>
        /// 判断键盘是否存在
        /// </summary>
        public bool IsExistKeypad(string keyID)
        {
            // True when some roster value in the column with index 1 equals the keypad ID. Quotes
            // are doubled to keep the ID inside its SQL literal.
            bool rVal = false;
            string sql = "select a.* from ST_RosterValue a,ST_RosterColumn b where a.RC_ID=b.RC_ID and b.RC_Index=1 and a.RV_Text='" + (keyID ?? "").Replace("'", "''") + "'";
            DataSet ds = GlobalInfo.DBOperation.OpenDataSet(sql);
            if (ds.Tables[0].Rows.Count != 0) rVal = true;
            return rVal;
        }
        /// <summary>
        /// 判断是否正确答案
        /// </summary>
        private bool IsCorrect(ResponseType responseType, string keyValue, out double dScore)
        {
            // Decides correctness and score for one normalised answer using TagSet. Choice and
            // Judge in mode 0 need an answer key, compare item lists with AryIsEqual and give the
            // right or wrong score. Mode 1 sums per-item scores, can floor negatives at 0, and
            // judges correctness against the second key instead. Order mode 0 compares whole
            // strings, and mode 2 scores matching positions. Number and Text compare whole
            // strings. Score and other types return false with 0.
            string correctStr = "";
            string correctStr2 = "";
            bool result = false;
            dScore = 0;

            int ScoreFangshi = 0;
            string[] aryKeyValue = null;
            string[] aryKeyValue2 = null;
            switch (responseType)
            {
                case ResponseType.Choice:
                    correctStr = this.TagSet.GetValue(TagKey.Choice_CorrectAnswer).Value;
                    correctStr2 = this.TagSet.GetValue(TagKey.Choice_CorrectAnswer2).Value;

                    ScoreFangshi = this.TagSet.GetValue(TagKey.Choice_ScoreMode).ToInt;
                    if (ScoreFangshi == 0)
                    {
                        if (correctStr.Length < 1) return false;
                    }
                    int iScore;
                    string[] aryCorretValue = correctStr.Split(',');
                    aryKeyValue = keyValue.Split(',');
                    if (PublicFunction.AryIsEqual(aryCorretValue, aryKeyValue))
                        result = true;
                    if (ScoreFangshi == 1)
                    {
                        string Str = this.TagSet.GetValue(TagKey.Choice_ScoreOption).Value;
                        // Per-item scores add up over the chosen items. If item 1 is worth 2 and
                        // item 3 is worth -1, the answer 1,3 scores 1.
                        Dictionary<int, double> ItemScore = PublicFunction.GetItemScore(Str);
                        double dTemp = 0;
                        for (int i = 0; i < aryKeyValue.Length; i++)
                        {
                            int iSelect = ConvertOper.Convert(aryKeyValue[i]).ToInt;
                            if (ItemScore.Keys.Contains(iSelect))
                                dTemp += ItemScore[iSelect];
                        }
                        dScore = dTemp;

                        int wxScoreOption = this.TagSet.GetValue(TagKey.Choice_ScoreOptionZero).ToInt;
                        if (wxScoreOption == 1 && dScore < 0) dScore = 0;

                        result = false;
                        // Correctness is recomputed from the second key after converting its
                        // letters and writing 10 as 0.
                        string strRes = FormatABCTo123(correctStr2);
                        strRes = strRes.Replace("10", "0");
                        aryCorretValue = strRes.Split(',');
                        if (PublicFunction.AryIsEqual(aryCorretValue, aryKeyValue))
                            result = true;

                        // Under one OEM logo, a wrong answer scores 0 whenever a second key
                        // exists.
                        if (GlobalInfo.OEMLogo == OEMLogos.oem3eAnalyzer)
                        {
                            if (!result) //答案为非
                                if (correctStr2 != "") dScore = 0; //添加选择判断类错误题数量统计
                        }
                    }
                    else
                    {
                        // In mode 0, the right or wrong score is taken as an integer from its tag,
                        // and only when an answer key is set.
                        if (correctStr.Length > 0)
                        {
                            if (result)
                            {
                                iScore = this.TagSet.GetValue(TagKey.Choice_ScoreRight).ToInt;
                                dScore = iScore;
                            }
                            else
                            {
                                iScore = this.TagSet.GetValue(TagKey.Choice_ScoreWrong).ToInt;
                                dScore = iScore;
                            }
                        }
                    }
                    break;
                case ResponseType.Judge:
                    correctStr = this.TagSet.GetValue(TagKey.Judge_CorrectAnswer).Value;
                    correctStr2 = this.TagSet.GetValue(TagKey.Judge_CorrectAnswer2).Value;

                    ScoreFangshi = this.TagSet.GetValue(TagKey.Judge_ScoreMode).ToInt;
                    if (ScoreFangshi == 0)
                    {
                        if (correctStr.Length < 1) return false;
                    }

                    string[] aryCorretValue2 = correctStr.Split(',');
                    aryKeyValue2 = keyValue.Split(',');
                    if (PublicFunction.AryIsEqual(aryCorretValue2, aryKeyValue2))
                        result = true;
                    if (ScoreFangshi == 1)
                    {
                        string Str = this.TagSet.GetValue(TagKey.Judge_ScoreOption).Value;
                        Dictionary<int, double> ItemScore = PublicFunction.GetItemScore(Str);
                        double dTemp = 0;
                        for (int i = 0; i < aryKeyValue2.Length; i++)
                        {
                            int iSelect = ConvertOper.Convert(aryKeyValue2[i]).ToInt;
                            if (ItemScore.Keys.Contains(iSelect))
                                dTemp += ItemScore[iSelect];
                        }
                        dScore = dTemp;

                        int wxScoreOption = this.TagSet.GetValue(TagKey.Judge_ScoreOptionZero).ToInt;
                        if (wxScoreOption == 1 && dScore < 0) dScore = 0;

                        result = false;
                        string strRes = FormatABCTo123(correctStr2);
                        strRes = strRes.Replace("10", "0");
                        aryCorretValue2 = strRes.Split(',');
                        if (PublicFunction.AryIsEqual(aryCorretValue2, aryKeyValue2))
                            result = true;

                        if (GlobalInfo.OEMLogo == OEMLogos.oem3eAnalyzer)
                        {
                            if (!result) //答案为非
                                if (correctStr2 != "") dScore = 0; //添加选择判断类错误题数量统计
                        }
                    }
                    else
                    {
                        if (correctStr.Length > 0)
                        {
                            if (result)
                            {
                                int iScore2 = this.TagSet.GetValue(TagKey.Judge_ScoreRight).ToInt;
                                dScore = iScore2;
                            }
                            else
                            {
                                int iScore2 = this.TagSet.GetValue(TagKey.Judge_ScoreWrong).ToInt;
                                dScore = iScore2;
                            }
                        }
                    }
                    break;
                case ResponseType.Order:
                    correctStr = this.TagSet.GetValue(TagKey.Order_CorrectAnswer).Value;
                    ScoreFangshi = this.TagSet.GetValue(TagKey.Order_ScoreMode).ToInt;
                    if (ScoreFangshi == 0)
                    {
                        if (correctStr.Length > 0)
                        {
                            if (keyValue == correctStr)
                            {
                                result = true;
                            }
                            if (result)
                            {
                                int iScore2 = this.TagSet.GetValue(TagKey.Order_ScoreRight).ToInt;
                                dScore = iScore2;
                            }
                            else
                            {
                                int iScore2 = this.TagSet.GetValue(TagKey.Order_ScoreWrong).ToInt;
                                dScore = iScore2;
                            }
                        }

                    }
                    else if (ScoreFangshi == 2)
                    {
                        // Position scoring: key 1,2,3 against answer 1,3,2 matches position 1 only
                        // and earns that position's configured score. The answer counts as correct
                        // only when the matches reach the key's length.
                        if (correctStr.Length > 0 && keyValue.Length > 0)
                        {
                            string[] aryCorret2 = correctStr.Split(',');
                            string[] aryKeyValue2Z = keyValue.Split(',');
                            Dictionary<int, double> optionItemScore = new Dictionary<int, double>();

                            //score_options
                            string[] aryOptionKey = this.TagSet.GetValue(TagKey.Order_ScoreOption).Value.Split(',');
                            for (int i = 0; i < aryOptionKey.Length; i++)
                            {
                                string[] aryItem = aryOptionKey[i].Split('=');
                                if (aryItem.Length >= 2)
                                {
                                    int iValue = ConvertOper.Convert(aryItem[0]).ToInt;
                                    double dValue = ConvertOper.Convert(aryItem[1]).ToDouble;
                                    if (!optionItemScore.ContainsKey(iValue))
                                        optionItemScore.Add(iValue, dValue);
                                }
                            }

                            //count_score

                            int wxScoreOption = 0;
                            for (int i = 0; i < aryKeyValue2Z.Length; i++)
                            {
                                if (i < aryCorret2.Length)
                                {
                                    if (aryKeyValue2Z[i] == aryCorret2[i])
                                    {
                                        int wxOption = i + 1;
                                        wxScoreOption++;
                                        if (optionItemScore.ContainsKey(wxOption))
                                            dScore = dScore + optionItemScore[wxOption];
                                    }
                                }
                            }

                            if (wxScoreOption >= aryCorret2.Length) result = true;
                        }
                    }
                    break;
                case ResponseType.Number:
                    correctStr = this.TagSet.GetValue(TagKey.Number_CorrectAnswer).Value;
                    if (correctStr.Length > 0)
                    {
                        if (keyValue == correctStr)
                        {
                            result = true;
                        }
                        if (result)
                        {
                            int iScore2 = this.TagSet.GetValue(TagKey.Number_ScoreRight).ToInt;
                            dScore = iScore2;
                        }
                        else
                        {
                            int iScore2 = this.TagSet.GetValue(TagKey.Number_ScoreWrong).ToInt;
                            dScore = iScore2;
                        }
                    }

                    break;
                case ResponseType.Text:
                    // Text answers read their key and scores from the Number tags.
                    correctStr = this.TagSet.GetValue(TagKey.Number_CorrectAnswer).Value;
                    if (correctStr.Length > 0)
                    {
                        if (keyValue == correctStr)
                        {
                            result = true;
                        }

                        if (result)
                        {
                            int iScore2 = this.TagSet.GetValue(TagKey.Number_ScoreRight).ToInt;
                            dScore = iScore2;
                        }
                        else
                        {
                            int iScore2 = this.TagSet.GetValue(TagKey.Number_ScoreWrong).ToInt;
                            dScore = iScore2;
                        }
                    }
                    break;
                case ResponseType.Score:
                    break;
            }

            return result;
        }
        /// <summary>
        /// 计算分组平均分
        /// </summary>
        public Dictionary<string, double> CaculateScoreAvgGroup(Slide slide)
        {
            // Returns the trimmed average score per group, keyed by group name, plus an entry
            // under the empty key holding the rate-weighted total. Groups and rates come from
            // FrmScoreGroupRate. A keypad's group is its cell in the roster column with that name,
            // and its score is its answer read as a number. Group A at rate 0.6 averaging 8 and
            // group B at rate 0.4 averaging 9 give a total of 8.4.
            Dictionary<string, double> dic = new Dictionary<string, double>();
            try
            {
                #region 判断分组是否存在

                TagSet tagSet = new TagSet(slide.Tags);
                string strGroupName = "";
                Dictionary<string, double> dicRate = FrmScoreGroupRate.GetDicScoreGroupRate(slide, out strGroupName);//获取加权分数字典

                if (strGroupName.Length < 1) return dic;

                Dictionary<string, List<double>> dicGroup = new Dictionary<string, List<double>>();
                foreach (KeyValuePair<string, double> kv in dicRate)
                {
                    dicGroup.Add(kv.Key, new List<double>());
                }

                int GroupIndex = 0;
                //录入所有可用键盘
                for (int i = 1; i < RosterNow.Columns.Count; i++)
                {
                    if (RosterNow.Columns[i].ColumnName == strGroupName)
                    {
                        GroupIndex = i;
                        break;
                    }
                }
                #endregion


                for (int i = 0; i < ResponseDataList.Count; i++)
                {
                    string keyID = ResponseDataList[i].KeyID;

                    RosterRow rosterRow = RosterNow.GetRowByKeyId(keyID);
                    if (rosterRow == null) continue; // a keypad not on the roster is in no group
                    string keyGroup = rosterRow.Cells[GroupIndex];//获取对于的组名
                    if (dicGroup.ContainsKey(keyGroup))
                    {
                        double dScore = ConvertOper.Convert(ResponseDataList[i].KeyValue).ToDouble;
                        dicGroup[keyGroup].Add(dScore);

                    }
                }

                // The total entry is added first. The group table in CaculateScore reads values by
                // position, with row 2 taking the first group after it.
                dic.Add("", 0);
                foreach (KeyValuePair<string, List<double>> kv in dicGroup)
                {
                    // Each group's trim counts come from slide tags named from the group column,
                    // the group value and RemoveMax or RemoveMin.
                    int maxRemoveNum = ConvertOper.Convert(slide.Tags[strGroupName + "_" + kv.Key + "_RemoveMax"].ToString()).ToInt;
                    int minRemoveNum = ConvertOper.Convert(slide.Tags[strGroupName + "_" + kv.Key + "_RemoveMin"].ToString()).ToInt;
                    List<double> values = kv.Value;
                    values = values.OrderBy(o => o).ToList();
                    // Scores are sorted ascending, so removing from the front drops the lowest and
                    // removing from the back drops the highest. A group trimmed to nothing
                    // averages 0.
                    for (int i = 0; i < minRemoveNum; i++)
                    {
                        if (values.Count > 0)
                            values.RemoveAt(0);
                    }
                    for (int i = 0; i < maxRemoveNum; i++)
                    {
                        if (values.Count > 0)
                            values.RemoveAt(values.Count - 1);

                    }

                    if (values.Count > 0)
                        dic.Add(kv.Key, values.Average());
                    else
                        dic.Add(kv.Key, 0);
                }
                double dTotalScore = 0;
                //计算加权分数方法
                foreach (KeyValuePair<string, double> kv in dic)
                {
                    if (kv.Key.Length >= 1)
                    {
                        double dRate = 1;
                        if (dicRate.ContainsKey(kv.Key))
                        {
                            dRate = dicRate[kv.Key];
                        }
                        dTotalScore += kv.Value * dRate;
                    }
                }
                dic[""] = dTotalScore;


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
            return dic;




        }
        /// <summary>
        /// 计算分数
        /// </summary>
        public void CaculateScore(Slide slide, out double totalScore, out double avgScore)
        {
            // Pairs each stored score with its judge weight (1 when absent) and sorts by score.
            // When the low and high trim counts together are fewer than the responses, it sums the
            // middle part. avgScore is the weighted mean. totalScore is the weighted sum when that
            // is non-zero, else the plain sum. Scores 6, 8, 9, 10 trimmed once at each end give 8
            // and 9: total 17, average 8.5. If 9 had weight 2: total 26, average 26/3.
            totalScore = 0;
            avgScore = 0;
            try
            {
                if (slide == null)
                {
                    return;
                }

                TagSet ts = new TagSet();
                ts.Tags = slide.Tags;
                int iScore_RemoveLowCount = ts.GetValue(TagKey.Score_RemoveLowCount).ToInt;
                int m_Score_RemoveHighCount = ts.GetValue(TagKey.Score_RemoveHighCount).ToInt;

                int m_Score_ResultFormat = ts.GetValue(TagKey.Score_ResultFormat).ToInt;

                string strFormat = "0."; //默认格式为0.0
                for (int i = 0; i < m_Score_ResultFormat; i++) strFormat = strFormat + "0";

                List<double[]> DicJudgeRageList = new List<double[]>();
                for (int i = 0; i < ResponseDataList.Count; i++)
                {
                    //分数与加权组合数组
                    double[] arr = new double[2];
                    arr[0] = ConvertOper.Convert(ResponseDataList[i].KeyValue).ToDouble;
                    arr[1] = 1;
                    string KeyID = ResponseDataList[i].KeyID.ToString();
                    if (DicJudgeRage.ContainsKey(KeyID))
                    {
                        arr[1] = DicJudgeRage[KeyID];
                    }
                    DicJudgeRageList.Add(arr);

                }

                DicJudgeRageList = DicJudgeRageList.OrderBy(o => o[0]).ToList();

                double dTotalScoreWeight = 0;
                double dRateSum = 0;
                // When the trims would remove every response, both results stay 0.
                if (iScore_RemoveLowCount + m_Score_RemoveHighCount < ResponseDataList.Count) //切记防止删除全部
                {
                    #region 计算总分
                    for (int i = iScore_RemoveLowCount; i < DicJudgeRageList.Count - m_Score_RemoveHighCount; i++)
                    {
                        totalScore = totalScore + DicJudgeRageList[i][0];
                        dTotalScoreWeight += DicJudgeRageList[i][0] * DicJudgeRageList[i][1];
                        dRateSum += DicJudgeRageList[i][1];
                    }
                    #endregion

                    #region 计算平均分

                    if (dRateSum != 0) avgScore = dTotalScoreWeight / dRateSum;

                    #endregion
                }

                totalScore = Convert.ToDouble(totalScore.ToString(strFormat));
                if (dTotalScoreWeight != 0)
                    totalScore = Convert.ToDouble(dTotalScoreWeight.ToString(strFormat));
                // Both results are rounded through the result-format string before returning;
                // errors are logged and leave whatever was computed.
                avgScore = Convert.ToDouble(avgScore.ToString(strFormat));
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }


        }
        /// <summary>
        /// 计算分数方法 点击投票停止时才调用相应的方法显示分数
        /// </summary>
        public void CaculateScore(Slide slide, bool isVoteStop = false)
        {
            // Computes total, average and group scores, saves total and average as slide tags, and
            // writes them into the score shapes, keeping any caption before a colon. Shapes are
            // only ever made visible here, never hidden.
            if (slide == null) return;
            double totalScore = 0;
            double avgScore = 0;
            TagSet tagSet = new TagSet();
            tagSet.Tags = slide.Tags;

            int Score_ShowAvgGroup = tagSet.GetValue(TagKey.Score_ShowAvgGroup).ToInt; //是否进行分组计算平均分与加权值

            int Score_ShowAvgTableGroup = tagSet.GetValue(TagKey.Score_ShowAvgTableGroup).ToInt;

            int iScore_ResultFormat = tagSet.GetValue(TagKey.Score_ResultFormat).ToInt;
            //计算分数
            int Score_RunTimeShowScore = tagSet.GetValue(TagKey.Score_RunTimeShowScore).ToInt;
            // isVoteStop forces the live-scoring gate open, so the stop step can reveal totals and
            // averages according to their own show flags.
            if (isVoteStop) Score_RunTimeShowScore = 1;

            CaculateScore(slide, out totalScore, out avgScore);
            int format = tagSet.GetValue(TagKey.Score_ResultFormat).ToInt;
            string strScoreSUM = ConvertOper.Round45String(totalScore, format);
            string strScoreAVg = ConvertOper.Round45String(avgScore, format);

            Dictionary<string, double> dicGroupScore = CaculateScoreAvgGroup(slide);//计算分组平均分

            tagSet.SetValue(TagKey.Slide_ScoreSUM, strScoreSUM);
            tagSet.SetValue(TagKey.Slide_ScoreAVG, strScoreAVg);

            //显示文字控件
            string labShowScore = "";
            string[] aryTempVal = null;
            foreach (Shape obj in slide.Shapes)
            {
                string labName = obj.Name;
                switch (labName)
                {
                    case "SUMSCORE":
                        labShowScore = obj.TextFrame.TextRange.Text.Trim();
                        aryTempVal = labShowScore.Split(':');
                        if (aryTempVal.Length >= 2)
                            labShowScore = aryTempVal[0] + ":" + strScoreSUM;
                        else
                            labShowScore = strScoreSUM;

                        obj.TextFrame.TextRange.Text = labShowScore;
                        int showScore = tagSet.GetValue(TagKey.Score_ShowTotal).ToInt;
                        if (showScore == 1 && Score_RunTimeShowScore == 1)
                            obj.Visible = MsoTriState.msoTrue;
                        break;
                    case "AVGSCORE":
                        labShowScore = obj.TextFrame.TextRange.Text.Trim();
                        aryTempVal = labShowScore.Split(':');
                        if (aryTempVal.Length >= 2)
                            labShowScore = aryTempVal[0] + ":" + strScoreAVg;
                        else
                            labShowScore = strScoreAVg;
                        obj.TextFrame.TextRange.Text = labShowScore;
                        int showScoreAvg = tagSet.GetValue(TagKey.Score_ShowAvg).ToInt;
                        if (showScoreAvg == 1 && Score_RunTimeShowScore == 1)
                            obj.Visible = MsoTriState.msoTrue;
                        break;
                    case "AVGScoreGroup":
                        double dTotle = 0;
                        // The group total is the empty-key entry from CaculateScoreAvgGroup. A
                        // total of 0 is shown as 0 without formatting.
                        if (dicGroupScore.ContainsKey("")) dTotle = dicGroupScore[""];
                        labShowScore = obj.TextFrame.TextRange.Text.Trim();
                        aryTempVal = labShowScore.Split(':');
                        string Group_AVGValue = "0";
                        if (dTotle != 0) Group_AVGValue = ConvertOper.Round45String(dTotle, iScore_ResultFormat);

                        if (aryTempVal.Length >= 2)
                            labShowScore = aryTempVal[0] + ":" + Group_AVGValue;
                        else
                            labShowScore = Group_AVGValue;
                        obj.TextFrame.TextRange.Text = labShowScore;
                        if (Score_ShowAvgGroup == 1) obj.Visible = MsoTriState.msoTrue;

                        break;
                    case "AVGScoreTableGroup":

                        if (obj.HasTable == MsoTriState.msoTrue)
                        {
                            //获取表格的加权列控制  可以为空（表示没有选择，默认全部相同权值为1）
                            string Score_JudgeGroup_GroupName = tagSet.GetValue(TagKey.Score_JudgeGroupDetail_GroupName).Value;
                            // From row 2 on, column 3 gets the group's voter count, looked up by
                            // the name in column 1. Column 4 gets the group average by position in
                            // dicGroupScore, skipping the total at position 0. Rows beyond the
                            // groups show 0.
                            Dictionary<string, int> dicVoteNum = PanelScore.GetScoreGroupVotedCount(Score_JudgeGroup_GroupName);//获取非空参与人数 分组
                            int iRowTemp = 2;
                            while (iRowTemp <= obj.Table.Rows.Count)
                            {
                                double Score_AVGValue = 0;
                                if (dicGroupScore.Count > iRowTemp - 1) Score_AVGValue = dicGroupScore.Values.ToList()[iRowTemp - 1];
                                string Score_HoldValue = "0";
                                if (Score_AVGValue != 0) Score_HoldValue = ConvertOper.Round45String(Score_AVGValue, iScore_ResultFormat);
                                string Score_GroupName = obj.Table.Cell(iRowTemp, 1).Shape.TextFrame.TextRange.Text;
                                if (dicVoteNum.ContainsKey(Score_GroupName))
                                    obj.Table.Cell(iRowTemp, 3).Shape.TextFrame.TextRange.Text = dicVoteNum[Score_GroupName].ToString();//投票打分人数

                                obj.Table.Cell(iRowTemp, 4).Shape.TextFrame.TextRange.Text = Score_HoldValue;//均值

                                iRowTemp++;
                            }
                        }
                        if (Score_ShowAvgTableGroup == 1) obj.Visible = MsoTriState.msoTrue;
                        break;
                    case "AVGScoreTableGroupDetail":
                        if (obj.HasTable == MsoTriState.msoTrue)
                        {

                            // Each detail row carries a keypad ID in column 1, and its stored
                            // answer goes into column 3. Answered rows are ranked by score. The
                            // lowest minRemoveNum rows and the highest maxRemoveNum rows get two
                            // different fill colors to mark the trimmed scores, and all other rows
                            // lose their fill. With five answered rows and one trimmed at each
                            // end, the lowest and highest rows are colored.
                            int iRowTemp = 2;
                            Dictionary<int, double> dic = new Dictionary<int, double>();
                            while (iRowTemp <= obj.Table.Rows.Count)
                            {
                                string keyID = obj.Table.Cell(iRowTemp, 1).Shape.TextFrame.TextRange.Text;

                                string keyValue = "";
                                double score = 0;
                                if (GlobalInfo.response.ResponseDataList.Contains(keyID))
                                    keyValue = GlobalInfo.response.ResponseDataList[keyID].KeyValue;
                                score = ConvertOper.Convert(keyValue).ToDouble;
                                obj.Table.Cell(iRowTemp, 3).Shape.TextFrame.TextRange.Text = keyValue;
                                if (keyValue.Length > 0)
                                    dic.Add(iRowTemp, score);
                                iRowTemp++;
                            }

                            // Row numbers ordered by ascending score; rows without an answer are
                            // left out and keep their current fill.
                            List<int> lst = dic.OrderBy(o => o.Value).ToDictionary(o => o.Key, o => o.Value).Keys.ToList();

                            string Score_JudgeGroupDetail_GroupName = tagSet.GetValue(TagKey.Score_JudgeGroupDetail_GroupName).Value;
                            string Score_JudgeGroupDetail_GroupValue = tagSet.GetValue(TagKey.Score_JudgeGroupDetail_GroupValue).Value;
                            int maxRemoveNum = ConvertOper.Convert(slide.Tags[Score_JudgeGroupDetail_GroupName + "_" + Score_JudgeGroupDetail_GroupValue + "_RemoveMax"].ToString()).ToInt;
                            int minRemoveNum = ConvertOper.Convert(slide.Tags[Score_JudgeGroupDetail_GroupName + "_" + Score_JudgeGroupDetail_GroupValue + "_RemoveMin"].ToString()).ToInt;
                            //由小至大
                            for (int i = 0; i < lst.Count; i++)
                            {

                                int index = lst[i];

                                for (int j = 1; j <= obj.Table.Columns.Count; j++)
                                {
                                    if (i < minRemoveNum)
                                    {
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.Visible = MsoTriState.msoTrue;
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.BackColor.RGB = System.Convert.ToInt32("0000FF", 16);//蓝色 基色
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.ForeColor.RGB = System.Convert.ToInt32("0000FF", 16);//蓝色
                                    }
                                    else if (i >= lst.Count - maxRemoveNum)
                                    {
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.Visible = MsoTriState.msoTrue;
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.BackColor.RGB = System.Convert.ToInt32("00FF00", 16);//绿色
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.ForeColor.RGB = System.Convert.ToInt32("00FF00", 16);//绿色
                                    }
                                    else
                                        obj.Table.Rows[index].Cells[j].Shape.Fill.Visible = MsoTriState.msoFalse;

                                }

                            }




                        }
                        if (Score_ShowAvgTableGroup == 1) obj.Visible = MsoTriState.msoTrue;
                        break;
                }



            }


        }

        /// <summary>
        /// 清除指定主题的响应数据
        /// </summary>
        public void ClearResponseDB(string topicID)
        {
            // Deletes the topic's stored rows from ST_Response by T_ID, with quotes doubled, then
            // clears the in-memory results and redraws through ClearResponse.
            string sql = "delete from ST_Response where T_ID='" + (topicID ?? "").Replace("'", "''") + "'";
            GlobalInfo.DBOperation.ExecuteNonQuery(sql);
            this.ClearResponse();
        }

        /// <summary>
        /// 有投票权重列为选中数量
        /// </summary>
        public double GetResponseNum()
        {
            // Voted count: VoteRateSum when weighting applies, after isVoteRate has reloaded it,
            // otherwise the number of keypads that answered.
            double rVal = 0;
            if (isVoteRate())
            {
                rVal = VoteRateSum;
            }
            else
            {
                return ResponseDataList.Count;
            }
            return rVal;
        }
        /// <summary>
        /// 参与人数字符总和
        /// </summary>
        public double GetParticipantNum(ResponseType responseType, Slide slide)
        {
            // The weighted participant count is totalWeight. Otherwise it is the value in the
            // slide's Dueno tag for sign-in, or in its participant-number tag for other types.
            TagSet tagSet = new TagSet();
            tagSet.Tags = slide.Tags;
            double rVal = 0;
            if (GlobalInfo.response.isVoteRate())
            {
                rVal = GlobalInfo.response.totalWeight;
            }
            else
            {
                if (responseType == ResponseType.SignIn)
                    rVal = tagSet.GetValue(TagKey.Slide_Dueno).ToDouble;
                else
                    rVal = tagSet.GetValue(TagKey.Slide_ParticipantNum).ToDouble;
            }
            return rVal;
        }
        /// <summary>
        /// 无投票权重列为选中数量
        /// </summary>
        public double GetParticipantNumNoRate(ResponseType responseType, Slide slide)
        {
            // Unweighted participant count: the Dueno tag for sign-in; for other types, the roster
            // row count with the list on or PersonNum without it.
            TagSet tagSet = new TagSet(slide.Tags);
            double rVal = 0;
            if (responseType == ResponseType.SignIn)
                rVal = tagSet.GetValue(TagKey.Slide_Dueno).ToDouble;
            else
            {
                rVal = EnableList ? this.RousterCount : GlobalInfo.hardwareManage.PersonNum;
            }
            return rVal;
        }

        /// <summary>
        /// Sort comparer for ranking order options. A higher Score comes first. On equal scores,
        /// the option chosen more often at the first differing rank (rank 1, then rank 2, and so
        /// on) comes first. Only when all of these are equal does the lower option number come
        /// first. Each later test overrides the earlier result, which produces this precedence.
        /// </summary>
        int CompareOrderItem(OrderItem x, OrderItem y)
        {
            int returnVal = 0;
            if (x.No > y.No)
                returnVal = 1;
            else if (x.No < y.No)
                returnVal = -1;

            for (int i = y.Count.Length - 1; i >= 0; i--)
            {
                if (x.Count[i] > y.Count[i])
                    returnVal = -1;
                else if (x.Count[i] < y.Count[i])
                    returnVal = 1;
            }

            if (x.Score > y.Score)
                returnVal = -1;
            else if (x.Score < y.Score)
                returnVal = 1;

            return returnVal;
        }

        /// <summary>
        /// 排序题 计算总分列表
        /// </summary>
        public void GetOrderResult(Slide slide)
        {
            try
            {
                // Ranks only order slides whose score mode is 1. Each position in an answer gives
                // the option placed there that position's configured score and adds 1 to that
                // option's count for the position. With position scores 1=5, 2=3 and 3=1, the
                // answer 2,1,3 gives option 2 five, option 1 three and option 3 one. Options are
                // then sorted by CompareOrderItem into ListOrderScore.
                ListOrderScore.Clear();

                TagSet tgs = new TagSet(slide.Tags);
                ResponseType mResponseType = EnumName<ResponseType>.GetEnum(tgs.GetValue(TagKey.ResponseType).Value.ToString());
                if (mResponseType != ResponseType.Order) return;
                int o_ScoreMode = tgs.GetValue(TagKey.Order_ScoreMode).ToInt;
                if (o_ScoreMode != 1) return;

                int o_OptionCount = tgs.GetValue(TagKey.Order_OptionCount).ToInt;
                if (o_OptionCount < 1) return;
                List<OrderItem> orderItems = new List<OrderItem>();
                // o_scores[j] holds the score for position j+1; positions not listed in the tag
                // score 0.
                double[] o_scores = new double[o_OptionCount];

                for (int i = 0; i < o_OptionCount; i++)
                    orderItems.Add(new OrderItem(i + 1, 0, new int[o_OptionCount]));

                string o_ScoreOption = tgs.GetValue(TagKey.Order_ScoreOption).Value;
                string[] aryResult = o_ScoreOption.Split(',');
                for (int i = 0; i < aryResult.Length; i++)
                {
                    string[] aryItem = aryResult[i].Split('=');
                    if (aryItem.Length >= 2)
                    {
                        int score_Op = ConvertOper.Convert(aryItem[0]).ToInt;
                        double score_Va = ConvertOper.Convert(aryItem[1]).ToDouble;
                        if (score_Op >= 1 && score_Op <= o_OptionCount)
                            o_scores[score_Op - 1] = score_Va;
                    }
                }


                for (int i = 0; i < ResponseDataList.Count; i++)
                {
                    string resultVal = ResponseDataList[i].KeyValue;
                    string[] ariesultVal = resultVal.Split(',');
                    for (int j = 0; j < ariesultVal.Length; j++)
                    {
                        int optNo_Order = ConvertOper.Convert(ariesultVal[j]).ToInt;
                        if (optNo_Order >= 1 && optNo_Order <= o_OptionCount)
                        {
                            // Positions past the option count and option numbers outside 1 to the
                            // option count are ignored.
                            if (j < o_OptionCount)
                            {
                                int optIndex_Order = optNo_Order - 1;
                                orderItems[optIndex_Order].Score += o_scores[j];
                                orderItems[optIndex_Order].Count[j]++;
                            }

                        }
                    }
                }


                ///连续降序排序 = 总分数 + 各名次选中人数
                orderItems.Sort(CompareOrderItem);
                ListOrderScore = orderItems;
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");

            }
        }
    }
}
