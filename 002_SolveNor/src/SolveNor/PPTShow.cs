/*
 * Tracks a PowerPoint slide show for the voting add-in. A timer compares whether a show window
 * exists with whether the vote bar form exists, and calls the begin, end and per-slide handlers
 * when the two disagree or no slide is recorded. Begin hides correct answers and chart pictures,
 * records the first slide and creates the vote bar and chart forms. Each slide change stops any
 * running vote, points the shared TagSetSlide and response object at the new slide, and then
 * either hides the vote bar or prepares it and may start a vote. End stops the vote, closes the
 * forms, restores pictures and answers and clears SlideShow, while TagSet stores typed settings in
 * a slide's PowerPoint Tags.
 */
using System;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using System.Windows.Forms;
using GeneralLib;
using SolveNor;
using System.Data;
using System.Threading;
using ProService;
using System.Diagnostics;

namespace SolveNor {
    public partial class PPTShow {
        public Microsoft.Office.Interop.PowerPoint.Application PPT {
            get;
            private set;
        }
        /// <summary>
        /// Slide currently shown in the running show, or null when no show is running, after the
        /// show ends, or after a slide change failed; ResponseType and the timer's third branch
        /// both depend on it being null in those cases.
        /// </summary>
        public Microsoft.Office.Interop.PowerPoint.Slide SlideShow {
            get;
            set;
        }
        /// <summary>
        /// Shared tag reader for the current show slide; it is re-pointed at the slide's tags on
        /// every slide change and on every ResponseType read, and it is handed to
        /// GlobalInfo.response by InitResponseInfo.
        /// </summary>
        public TagSet TagSetSlide;
        public GeneralLib.ManageChart SlideChart;
        private System.Windows.Forms.Timer tmrCloseVoteBar;
        private System.Windows.Forms.DataVisualization.Charting.Chart chart;
        /// <summary>
        /// Null exactly while no show is known to be running, since begin creates it and end closes
        /// and clears it; the timer uses that to detect missed begin or end events.
        /// </summary>
        public FrmVoteBar FrmVoteBar;
        /// <summary>
        /// Cleared at show end; while set, and when AutoVoteOnShowSlide is off, a one-shot
        /// NextSlideAutoStart request from the response object can start a vote on the next slide.
        /// </summary>
        public bool IsAutoShowNext;
        public FrmSlideChart FrmChart;

        /// <summary>
        /// Any exception while reading the active presentation's show window counts as no show
        /// running, so the property returns false instead of throwing.
        /// </summary>
        public bool IsShowSlide {
            get {
                bool _IsShowSlide = false;
                try {
                    _IsShowSlide = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideShowWindow != null;
                } catch { }
                return _IsShowSlide;
            }
        }

        /// <summary>
        /// Runs on each timer tick. The first two branches act only when the vote bar (made at a
        /// show's begin, closed at its end) and the reading disagree, as when a show's begin or end
        /// event was missed. The third branch runs the per-slide handling whenever a show is up but
        /// no current slide has been recorded yet.
        /// </summary>
        private void tmrCloseVoteBar_Tick(object sender, EventArgs e) {
            bool _IsShowSlide = Globals.TorteNixARSAddIn.PPTShow.IsShowSlide;

            if (FrmVoteBar != null && !_IsShowSlide)
                PPT_SlideShowEnd(Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation);
            if (FrmVoteBar == null && _IsShowSlide) 
                PPT_SlideShowBegin(Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.SlideShowWindow);
            if (_IsShowSlide && SlideShow == null)
                PPT_SlideShowNextSlide(Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.SlideShowWindow);
        }

        /// <summary>
        /// Each read re-points TagSetSlide at SlideShow's tags as a side effect, so reading this
        /// property also makes later TagSetSlide reads and writes apply to the current slide.
        /// </summary>
        public SolveNor.ResponseType  ResponseType {
            get {
                if (SlideShow == null) {
                    return ResponseType.None;
                } else {
                    TagSetSlide.Tags = SlideShow.Tags;
                    return EnumName<ResponseType>.GetEnum(TagSetSlide.GetValue(TagKey.ResponseType).Value);
                }
            }
        }

        private void PPT_SlideShowBegin(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn) {
            SystemLog.WriteDebug("PPT_SlideShowBegin Begin");
            // Answers and chart pictures are hidden on all slides before the show's first slide is
            // recorded, and end restores both.
            ShowCorrectAnswerAll(false);
            HidePicture();

            SlideShow = Wn.View.Slide;
            TagSetSlide.Tags = SlideShow.Tags;
            // Chart entries kept from a previous show are dropped so this show starts with none.
            GlobalInfo.response.DicSlideShowChart.Clear();
            SystemLog.WriteDebug("new FrmVoteBar Begin");
            // The forms are reused if they already exist, which covers the timer calling begin
            // again while they are open.
            if (this.FrmVoteBar == null) {
                this.FrmVoteBar = new FrmVoteBar();
            }
            if (FrmChart == null) {
                FrmChart = new FrmSlideChart();
            }
            SystemLog.WriteDebug("new FrmVoteBar End");
            this.FrmVoteBar.LoadFrom();
            SystemLog.WriteDebug("FrmVoteBar.LoadFrom End");
            FrmVoteBar.ActivateSlideShowWindow();
            // The panel is disabled for the show; end re-enables it only when the edited slide's
            // Responsed tag reads 0.
            FrmVoteBar.PanelEnabled = false;
            SystemLog.WriteDebug("PPT_SlideShowBegin End");
        }

        /// <summary>
        /// Goes through every slide whose response type is neither None nor Slide and skips the
        /// ranking and competition types. On each remaining slide it resets IsExistChart to false
        /// and sets it to true if any shape is named "pic". Such a picture is hidden only when the
        /// HideChartPic setting is "1" and the slide's show-time type is not csHide.
        /// </summary>
        private void HidePicture() {
            TagSet LocalTAG = new TagSet();
            ResponseType r;
            ChartViewType cv;
            bool Pictrue_ShowByHand;

            foreach (Microsoft.Office.Interop.PowerPoint.Slide Slide in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides) {
                LocalTAG.Tags = Slide.Tags;
                r = EnumName<ResponseType>.GetEnum(LocalTAG.GetValue(TagKey.ResponseType).Value);
                if (r == ResponseType.None || r == ResponseType.Slide) { continue; }

                cv = EnumName<ChartViewType>.GetEnum(LocalTAG.GetValue(TagKey.ChartPara_ShowTime).Value);
                Pictrue_ShowByHand = LocalTAG.GetValue(TagKey.Pictrue_ShowByHand).ToBoolean;
                switch (r) {
                    case ResponseType.ScoreRankChart:
                    case ResponseType.ScoreRankGroupChart:
                    case ResponseType.SlideCompChart:
                    case ResponseType.SlideCompGroup:
                    case ResponseType.CompVote:
                        continue;
                }


                // The tag is written to the slide itself, since a fresh TagSet has ReadOnlyPPT
                // false.
                LocalTAG.SetValue(TagKey.IsExistChart, false);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in Slide.Shapes) {
                    if (shape.Name == "pic") {
                        LocalTAG.SetValue(TagKey.IsExistChart, true);
                        if (GlobalInfo.GetConfig(ConfigKey.HideChartPic) == "1" && cv != ChartViewType.csHide ) {
                            shape.Visible = Microsoft.Office.Core.MsoTriState.msoFalse;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Makes every shape named "pic" visible again on response slides unless the raw
        /// ChartPara_ShowTime tag is exactly "csHide"; unlike HidePicture it does not skip ranking
        /// and competition slides.
        /// </summary>
        private void ShowPicture() {
            TagSet LocalTAG = new TagSet();
            ResponseType r;
            ChartViewType cv;
            bool Pictrue_ShowByHand;

            foreach (Microsoft.Office.Interop.PowerPoint.Slide Slide in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides) {
                LocalTAG.Tags = Slide.Tags;
                r = EnumName<ResponseType>.GetEnum(LocalTAG.GetValue(TagKey.ResponseType).Value);
                if (r == ResponseType.None || r == ResponseType.Slide) { continue; }

                cv = EnumName<ChartViewType>.GetEnum(LocalTAG.GetValue(TagKey.ChartPara_ShowTime).Value);
                Pictrue_ShowByHand = LocalTAG.GetValue(TagKey.Pictrue_ShowByHand).ToBoolean;
                
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in Slide.Shapes) {
                    if (shape.Name == "pic") {
                        string str = LocalTAG.GetValue(TagKey.ChartPara_ShowTime).Value;
                        if ( str != "csHide" )
                            shape.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a slide change with the show window passed as an object. It stops a running
        /// vote, refreshes the chart of the slide being left, records the new slide and initialises
        /// its response data, and then shows or hides the vote bar and chart form and may
        /// auto-start a vote. The string s collects the elapsed milliseconds of each stage,
        /// separated by spaces, for the vote bar's debug display.
        /// </summary>
        private void ThNextRun(object pa) {
            Stopwatch sw = Stopwatch.StartNew();

            string s = "";
            Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn = pa as SlideShowWindow;
            bool stepForward = true;
            SystemLog.WriteDebug("SlideShowWindow Wn = pa as SlideShowWindow End");
            try {
                if (FrmVoteBar.IsVoteStart) {
                    FrmVoteBar.VoteStart(false);
                }
                if (SlideShow != null)
                    GlobalInfo.response.RefreshChart();

                if (SlideShow != null) {
                    // Moving to a lower slide index, for example from slide 5 back to slide 3,
                    // marks the change as backward, and the auto-start branches below then do
                    // nothing.
                    if (SlideShow.SlideIndex > Wn.View.Slide.SlideIndex)
                        stepForward = false;
                }

                SlideShow = Wn.View.Slide;
                TagSetSlide.Tags = SlideShow.Tags;

                s += sw.ElapsedMilliseconds.ToString() + " ";
                sw.Restart();
                InitResponseInfo();
                s += sw.ElapsedMilliseconds.ToString() + " ";
                sw.Restart();

                switch (ResponseType) {
                    case ResponseType.ScoreRankChart:
                    case ResponseType.ScoreRankGroupChart:
                    case ResponseType.SlideCompChart:
                    case ResponseType.SlideCompGroup:
                    case ResponseType.CompVote:
                        GlobalInfo.response.RefreshChart();   //刷新排行榜
                        break;
                }
            } catch (Exception ex) {
                SlideShow = null;
                TagSetSlide.Tags = null;
            }

            if (GlobalInfo.sysConfig.DemoEnable) {
                if (FrmVoteBar != null) FrmVoteBar.RefreshDemoModeShow();
            }

            s += sw.ElapsedMilliseconds.ToString() + " ";
            sw.Restart();

            bool isChartShowWindow = false;
            if (Globals.TorteNixARSAddIn.PPTShow.SlideShow != null) {
                if (Globals.TorteNixARSAddIn.PPTShow.IsChartShowWindow(Globals.TorteNixARSAddIn.PPTShow.SlideShow)) {
                    isChartShowWindow = true;
                }
            }

            if (FrmChart != null && !FrmChart.IsDisposed) {
                // The chart form stays visible only when the new slide both has a chart and is set
                // to show it in a window.
                if (!isChartShowWindow || !HasChart(SlideShow)) FrmChart.Hide();
            }

            // These types take no vote on this slide, so the vote bar is hidden; the MVP and
            // competition-vote slides instead get their table shown through PPTOper with false
            // passed.
            if (ResponseType == ResponseType.None || ResponseType == ResponseType.Slide
                || ResponseType == ResponseType.ScoreRankChart || ResponseType == ResponseType.ScoreRankGroupChart
                || ResponseType == ResponseType.SlideCompChart || ResponseType == ResponseType.SlideCompGroup
                || ResponseType == ResponseType.ScoreRankGroupMVP || ResponseType == ResponseType.OperatorSlide
                || ResponseType == ResponseType.CompVote) {
                    FrmVoteBar.Hide();
                    if (ResponseType == ResponseType.ScoreRankGroupMVP) {
                        PPTOper.ShowTableMVP(Globals.TorteNixARSAddIn.PPTShow.SlideShow,false);
                    }
                    if (ResponseType == ResponseType.CompVote) {
                        PPTOper.ShowTableCompVote(Globals.TorteNixARSAddIn.PPTShow.SlideShow, false);
                    }
            } else {
                // With a PowerPoint version of 15 or later, hot keys are requested by sending the
                // "StartHotKey" and "CheckPPT" messages; earlier versions enable the add-in's own
                // keyboard hook.
                if (Globals.TorteNixARSAddIn.GetPPTVersion() >= 15) {
                    GeneralLib.SendMsg.SendMsgKey("StartHotKey");
                    GeneralLib.SendMsg.SendMsgKey("CheckPPT");                   
                } else Globals.TorteNixARSAddIn.HotKey.EnabledKeyHook = true;

                s += sw.ElapsedMilliseconds.ToString() + " ";
                sw.Restart();

                FrmVoteBar.InitState();
                if (FrmVoteBar.frmVoteDetail != null) FrmVoteBar.frmVoteDetail.ShowMapStateCount();
                s += sw.ElapsedMilliseconds.ToString() + " ";
                sw.Restart();
                // A nonzero count means responses already exist for this slide, and neither
                // auto-start branch below starts a vote then.
                int c = (GlobalInfo.response.ResponseDataList.Count);
                if (GlobalInfo.sysConfig.AutoVoteOnShowSlide) {
                    // Starts only on a forward move to a slide with no responses while no vote is
                    // running, and needs demo mode or at least one connected base ID. A failed dog
                    // check or operator check returns at once, skipping the refresh interval and
                    // the debug output below.
                    if (FrmVoteBar != null && stepForward!=false && c==0) {
                        if (!FrmVoteBar.IsVoteStart) {
                            if (GlobalInfo.JudgeDogFailed()) return;
                            string ids = GlobalInfo.GetBaseConnectOkIDs();
                            bool isFind = (ids.Length > 0);
                            if (GlobalInfo.sysConfig.DemoEnable || isFind) {
                                if (!FrmVoteBar.JudgeOpratorCanVote(false)) return;
                                // The vote waits AutoPageWaitTime before it starts.
                                FrmVoteBar.DelayVoteStart = GlobalInfo.sysConfig.AutoPageWaitTime;   // 自动加载倒计时 下一题可改
                                FrmVoteBar.VoteStart(true);
                            }
                        }
                    }
                } else if (IsAutoShowNext) {
                    if (GlobalInfo.response.NextSlideAutoStart == true) {
                        // The request is consumed here even if the conditions below then prevent
                        // the vote from starting.
                        GlobalInfo.response.NextSlideAutoStart = false;
                        if (FrmVoteBar != null && stepForward!=false && c==0 && GlobalInfo.IsSupportVoteType(ResponseType.None)) {
                            if (!FrmVoteBar.IsVoteStart) {
                                if (GlobalInfo.JudgeDogFailed()) return;
                                if (!FrmVoteBar.JudgeOpratorCanVote(false)) return;
                                FrmVoteBar.VoteStart(true);
                            }
                        }
                    }
                }
                // Response data refreshes every 1000 ms, or every 500 ms when the chart is shown
                // in its own window.
                GlobalInfo.response.tmrRefresh.Interval = 1000;
                if (isChartShowWindow) {
                    GlobalInfo.response.tmrRefresh.Interval = 500;
                }
                s += sw.ElapsedMilliseconds.ToString() + " ";
                sw.Restart();
                
                FrmVoteBar.ShowDebug(s);
            }
        }

        private void PPT_SlideShowNextSlide(Microsoft.Office.Interop.PowerPoint.SlideShowWindow Wn) {
            SystemLog.WriteDebug("PPT_SlideShowNextSlide Begin");

            ThNextRun(Wn);

            SystemLog.WriteDebug("PPT_SlideShowNextSlide End");
        }

        private Thread ThNext;
        /// <summary>
        /// Runs when the show ends: it clears auto-advance, re-enables the panel only if the edited
        /// slide has no responses, returns the business status to ready, closes the forms and
        /// restores the editing view. Setting FrmVoteBar to null lets the timer start a later show
        /// again.
        /// </summary>
        private void PPT_SlideShowEnd(Microsoft.Office.Interop.PowerPoint.Presentation Pres) {
            IsAutoShowNext = false;
            FrmVoteBar.PanelEnabled = new TagSet { Tags = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit.Tags }.GetValue(TagKey.Responsed).ToInt == 0;
            
            // A running business passes through bsStop before bsReady; any other status is set
            // straight to bsReady.
            if (GlobalInfo.response.BusinessStatus == ResponseStatus.bsStart) GlobalInfo.response.BusinessStatus = ResponseStatus.bsStop;
            GlobalInfo.response.BusinessStatus = ResponseStatus.bsReady;
            
            if (FrmVoteBar != null) {
                if (FrmVoteBar.IsVoteStart) {
                    FrmVoteBar.VoteStart(false);
                }
                FrmVoteBar.Close();
                FrmVoteBar = null;
            }
            CloseFormChart();
            // The chart of the slide being edited is rebuilt after the show's forms are closed.
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, true, false);
            ShowPicture();
            SlideShow = null;
            ShowCorrectAnswerAll(true);
        }

        /// <summary>
        /// Closes the chart form only if it exists and is not disposed, then rebuilds the edited
        /// slide's chart with the third argument false, while PPT_SlideShowEnd rebuilds it again
        /// with true.
        /// </summary>
        private void CloseFormChart() {
            if (FrmChart != null && !FrmChart.IsDisposed) {
                FrmChart.Close();
                FrmChart = null;
                Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
            }
        }

        /// <summary>
        /// Prepares the response object for the new show slide and records the chart picture's
        /// geometry in the slide's tags. ReadOnlyPPT is cleared first so those SetValue calls are
        /// not ignored, and its earlier value is put back at the end.
        /// </summary>
        private void InitResponseInfo() {
            bool ReadOnlyPPT= Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.ReadOnlyPPT;
            Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.ReadOnlyPPT = false;
            GlobalInfo.response.TagSet = TagSetSlide;
            GlobalInfo.response.CurrentSlide = SlideShow;
            GlobalInfo.response.InitResponse();
            FrmVoteBar.frmVoteDetail.InitSignInMode();
            FrmVoteBar.frmVoteDetail.InitMap(true);
            FrmVoteBar.frmVoteDetail.InitSignInMap();
            GlobalInfo.response.RefreshLable();
            
            if ( Globals.TorteNixARSAddIn.PPTShow.ResponseType != ResponseType.None) {
                ChartTypes ct = EnumName<ChartTypes>.GetEnum(TagSetSlide.GetValue(TagKey.ChartPara_Type).Value);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in Globals.TorteNixARSAddIn.PPTShow.SlideShow.Shapes) {
                    if (shape.Name == "pic") {
                        // Box variants share the position keys of their plain chart types, and
                        // other chart types record nothing; if a slide has several "pic" shapes,
                        // the last one's values remain.
                        switch (ct) {
                            case ChartTypes.ctBar:
                            case ChartTypes.ctBarBox:
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Height_Bar, shape.Height);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Left_Bar, shape.Left);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Top_Bar, shape.Top);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Width_Bar, shape.Width);
                                break;
                            case ChartTypes.ctColumn:
                            case ChartTypes.ctColumnBox:
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Height_Column, shape.Height);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Left_Column, shape.Left);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Top_Column, shape.Top);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Width_Column, shape.Width);
                                break;
                            case ChartTypes.ctPie:
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Height_Pie, shape.Height);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Left_Pie, shape.Left);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Top_Pie, shape.Top);
                                Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.SetValue(TagKey.Picture_Width_Pie, shape.Width);
                                break;
                        }
                    }
                }
            }

            if (Globals.TorteNixARSAddIn.PPTShow.ResponseType != ResponseType.None) {
                TagSet LocalTAG = new TagSet();
                LocalTAG.Tags = Globals.TorteNixARSAddIn.PPTShow.SlideShow.Tags;
            }
            GlobalInfo.response.BusinessStatus = ResponseStatus.bsReady;
            Globals.TorteNixARSAddIn.PPTShow.TagSetSlide.ReadOnlyPPT = ReadOnlyPPT;
        }

        /// <summary>
        /// Decides from the slide type whether a slide carries a chart. None and Slide never do,
        /// SignIn does unless its chart type tag is "ctText", Order does only when Order_ScoreMode
        /// is 1 (so a mode of 2 gives false), the other listed types never do, and every other type
        /// does. A null slide counts as None, and an exception is logged and gives false.
        /// </summary>
        public bool HasChart(Microsoft.Office.Interop.PowerPoint.Slide sld) {
            bool g = false;
            try {
                SolveNor.ResponseType r = SolveNor.ResponseType.None;
                if (sld != null) r = PPTOper.GetSlideType(sld);
                TagSet tag = null;
                switch (r) {
                    case SolveNor.ResponseType.None:
                    case SolveNor.ResponseType.Slide:
                        g = false;
                        break;
                    case SolveNor.ResponseType.SignIn:
                        tag = new TagSet(sld.Tags);
                        string s = tag.GetValue(TagKey.ChartPara_Type).Value;
                        g = s != "ctText";
                        break;
                    case SolveNor.ResponseType.Order:
                    case SolveNor.ResponseType.Number:
                    case SolveNor.ResponseType.Text:
                    case SolveNor.ResponseType.Score:
                    case SolveNor.ResponseType.Poll:
                    case SolveNor.ResponseType.ScoreRankGroupMVP:
                    case SolveNor.ResponseType.OperatorSlide:
                    case SolveNor.ResponseType.CompVote:
                        if (r == SolveNor.ResponseType.Order) {
                            tag = new TagSet(sld.Tags);
                            int k = tag.GetValue(TagKey.Order_ScoreMode).ToInt;
                            g = (k == 1) ? true : false;
                        }
                        else g = false;
                        break;
                    default:
                        g = true;
                        break;
                }
            } catch (Exception ex) {
                SystemLog.WriterLog(ex, false, "");
            }
            return g;
        }

        /// <summary>
        /// True only when the slide has a chart and either the ChartAlwaysShowWindow setting is on
        /// or the slide's ChartPara_ShowWindow tag reads 1.
        /// </summary>
        public bool IsChartShowWindow(Microsoft.Office.Interop.PowerPoint.Slide sld) {
            bool g = false;
            SolveNor.ResponseType r = SolveNor.ResponseType.None;
            if (sld != null) r = PPTOper.GetSlideType(sld);
            if (this.HasChart(sld)) {
                if (GlobalInfo.sysConfig.ChartAlwaysShowWindow) {
                    g = true;
                } else {
                    g = new TagSet{Tags=sld.Tags}.GetValue(TagKey.ChartPara_ShowWindow).ToInt == 1;
                }
            }
            return g;
        }

        /// <summary>
        /// Shows or hides the correct answer on every slide of the active presentation, then brings
        /// the vote bar and the show window to the front; any exception is logged and not rethrown.
        /// </summary>
        public void ShowCorrectAnswerAll(bool isShow) {
            try {
                if (Globals.TorteNixARSAddIn.Application.ActivePresentation == null) return;
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides) {
                    PPTOper.ShowCorrectAnswer(slide, isShow);
                }
                FrmVoteBar.Activate();
                FrmVoteBar.ActivateSlideShowWindow();
            } catch (Exception ex) {
                SystemLog.WriterLog(ex, false, "");
            }
        }        
    }

    class ResponseTypeName : GeneralLib.EnumName<ResponseType> {
        public ResponseTypeName() {
        }
    }

    /// <summary>
    /// Reads and writes named values in a PowerPoint Tags collection. Key names come from GetName
    /// on a TagKey, optionally followed by a number or string suffix, and reads return a
    /// ConvertOper for typed access.
    /// </summary>
    public class TagSet : EnumName<TagKey> {
        public Microsoft.Office.Interop.PowerPoint.Tags Tags {
            get;
            set;
        }
        public bool ReadOnlyPPT = false;
        public TagSet() {
            // NamePrevStr is a static member of EnumName<TagKey>, so this sets the key prefix for
            // every TagSet; the Tags-taking constructor does not set it.
            EnumName<TagKey>.NamePrevStr = "ARS_";
        }
        public TagSet(Microsoft.Office.Interop.PowerPoint.Tags tags) {
            Tags = tags;
        }

        /// <summary>
        /// Without a Tags collection every read yields an empty value rather than failing.
        /// </summary>
        private ConvertOper GetValue(string name) {
             if (Tags != null) {
                return new ConvertOper(Tags[name]); 
            } else {
                return new ConvertOper("");
            }
        }

        /// <summary>
        /// Without a Tags collection the write is skipped, a null value is stored as an empty
        /// string, and a failing Add is logged and not rethrown.
        /// </summary>
        private void WriteValue(string name,object value) {
            if (Tags != null) {
                string s = "";
                if (value != null) s = value.ToString();
                try {
                    Tags.Add(name, s); 
                } catch (Exception ex) {
                    SystemLog.WriterLog(ex, false, "");
                }                
            }
        }

        public ConvertOper GetValue(TagKey key) {
            return GetValue(GetName(key));
        }

        private void WriteValue(TagKey key, object value) {
            WriteValue(GetName(key), value);
        }

        /// <summary>
        /// An empty stored value counts as unset: the default is written and then read back so the
        /// result reflects the stored tag. This write ignores ReadOnlyPPT, and with no Tags
        /// collection the re-read still returns empty rather than the default.
        /// </summary>
        public ConvertOper LoadValue(TagKey key,object defaultValue) {
            ConvertOper Value = GetValue(key);
            string vv = Value.Value;
            if (vv.Length < 1) {
                vv = defaultValue.ToString();
                WriteValue(key, vv);
                if (Value.Value != vv) Value = GetValue(key);
            }
            return Value;
        }

        /// <summary>
        /// Same as the single-key form, but the name is the key's name followed by the number;
        /// number 3 appends "3".
        /// </summary>
        public ConvertOper LoadValue(TagKey keyPrev, int number, object defaultValue) {
            ConvertOper Value = GetValue(GetName(keyPrev) + number.ToString());
            string vv = Value.Value;
            if (vv.Length < 1) {
                vv = defaultValue.ToString();
                string s = GetName(keyPrev) + number.ToString();
                WriteValue(s, vv);
                if (Value.Value != vv) Value = GetValue(s);
            }
            return Value;
        }

        public ConvertOper LoadValue(TagKey keyPrev, string key, object defaultValue) {
            ConvertOper Value = GetValue(GetName(keyPrev)+key);
            string vv = Value.Value;
            if (vv.Length < 1) {
                vv = defaultValue.ToString();
                string s = GetName(keyPrev) + key;
                WriteValue(s, vv);
                if (Value.Value != vv) Value = GetValue(s);
            }
            return Value;

        }

        /// <summary>
        /// Ignored while ReadOnlyPPT is set; the LoadValue overloads write defaults even then.
        /// </summary>
        public void SetValue(TagKey key, object value) {
            if (ReadOnlyPPT) return;
            WriteValue(key, value);
        }

        public void SetValue(TagKey keyPrev, int number, object value) {
            if (ReadOnlyPPT) return;
            WriteValue(GetName(keyPrev) + number.ToString(), value);
        }

        public void SetValue(TagKey keyPrev, string key, object value) {
            if (ReadOnlyPPT) return;
            WriteValue(GetName(keyPrev) + key, value);
        }
    }
}
