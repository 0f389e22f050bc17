/*
 * Tracks the slide selected in PowerPoint's edit view and keeps one database file per open
 * presentation. Setting SlideEdit rebinds the shared TagSet to that slide's tags and refreshes the
 * task pane, so InsertSlide and ModifyOptionText write to whatever slide was set last. InsertSlide
 * fills a slide's tag defaults, shapes and labels and ends with InitChart, which renders a chart
 * to a temporary PNG and inserts it as the shape "pic". The rank helpers turn ReportEx voter
 * scores into rows for rank charts and the group MVP table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using GeneralLib;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    // Edit-mode controller: the slide being edited, its tags and panel, and the database of each presentation.
    public partial class PPTEdit
    {
        /// <summary>
        /// Tag name under which a presentation stores its database file name; OpenPresDB reads it
        /// and UpdatePresPathToDB writes it.
        /// </summary>
        const string PPT_DataBaseID = "ARS_PPT_DBName";
        /// <summary>
        /// Decimal places used when InitChart rounds a group's average score; with 2, an average of
        /// 87.666 shows as 87.67.
        /// </summary>
        public static int DefPercentDecCount = 2;

        private Slide slideEdit;

        public Microsoft.Office.Interop.PowerPoint.Application PPT { get; private set; }
        // Presentation -> its database file name in GlobalInfo.DB_PATH; at shutdown the files of closed presentations are deleted.
        public Dictionary<Presentation, string> DicNPres = new Dictionary<Presentation, string>();
        public TagSet TagSet { get; private set; }
        public PanelHost Panel { get; set; }
        public bool CountChange { get; set; }
        public bool LockOptionTextChange { get; private set; }

        // The slide selected in the edit window; TagSet follows its tags.
        public Slide SlideEdit
        {
            get { return slideEdit; }
            // Tags are switched before ShowPanel so the panel and its read-only flag see the new
            // slide's tags.
            set { slideEdit = value; TagSet.Tags = value == null ? null : value.Tags; ShowPanel(); }
        }

        public ResponseType ResponseTypeSlideEdit
        {
            // Gives None while no slide is selected.
            get { return SlideEdit == null ? ResponseType.None : PPTOper.GetSlideType(SlideEdit); }
        }

        public PPTEdit(Microsoft.Office.Interop.PowerPoint.Application app)
        {
            PPT = app;
            // TagSet lives as long as this object and only its Tags change with SlideEdit, so a
            // panel holding it follows each new slide.
            TagSet = new TagSet();
        }

        // Makes pres's database the current one: a presentation tagged ARS_PPT_DBName keeps its file
        // (made again from the template when missing), a new one gets a copy of the template.
        public void OpenPresDB(Presentation pres)
        {
            try
            {
                // The tag wins; a presentation without it falls back to the name an earlier call
                // recorded for it in DicNPres.
                string name = pres.Tags[PPT_DataBaseID] ?? "";
                if (name == "" && DicNPres.ContainsKey(pres)) name = DicNPres[pres];
                // An error while closing the current connection is swallowed so that the switch
                // still goes on.
                try { GlobalInfo.DBOperation.CloseConn(); } catch { }
                // CopySystemDB writes the template over the file named by DBName, so a new presentation starts from "".
                GlobalInfo.DBName = name;
                // Only an existing file is opened, and GlobalInfo.UpdateDB then runs on that
                // connection.
                if (name != "" && File.Exists(GlobalInfo.DB_PATH + name))
                {
                    GlobalInfo.DBOperation.OpenConn(GlobalInfo.DB_PATH + name, "");
                    GlobalInfo.UpdateDB();
                }
                else
                    GlobalInfo.CopySystemDB(pres);
                // Recording the name CopySystemDB may have assigned lets a later call for the same
                // untagged presentation open that file instead of copying the template again.
                if (GlobalInfo.DBName != "") DicNPres[pres] = GlobalInfo.DBName;
            }
            catch (Exception ex)
            {
                // A failure is only logged; DBName keeps whatever value it was given before the
                // failing step.
                SystemLog.WriterLog(ex, "");
            }
        }

        // Links the presentation to the current database (tag ARS_PPT_DBName).
        public static void UpdatePresPathToDB(Presentation pres)
        {
            pres.Tags.Add(PPT_DataBaseID, GlobalInfo.DBName);
            // The dictionary is updated only when the add-in and its PPTEdit exist, so this static
            // method still writes the tag when they don't.
            if (Globals.TorteNixARSAddIn != null && Globals.TorteNixARSAddIn.PPTEdit != null)
                Globals.TorteNixARSAddIn.PPTEdit.DicNPres[pres] = GlobalInfo.DBName;
        }

        // Makes the slide InsertSlideInfo describes: a new slide at AddSlideIndex (SlideMode 0) or the edit slide itself (1),
        // with its type, the tag defaults its type reads, title, option text, labels, tables and chart picture.
        public Slide InsertSlide()
        {
            Presentation pres = PPT.ActivePresentation;
            ResponseType type = InsertSlideInfo.ResponseType;
            int n = InsertSlideInfo.OptionCount;
            // The index is clamped to 1..Count+1: 0 gives 1, and 9 in a 5-slide presentation gives
            // 6, appending. SlideMode 1 with no edit slide also adds one. Assigning SlideEdit
            // rebinds TagSet, so every TagSet call below writes to this slide.
            SlideEdit = InsertSlideInfo.SlideMode == 1 && SlideEdit != null ? SlideEdit
                : pres.Slides.Add(Math.Max(1, Math.Min(InsertSlideInfo.AddSlideIndex, pres.Slides.Count + 1)), PpSlideLayout.ppLayoutTitleOnly);
            Slide sld = SlideEdit;
            TagSet.SetValue(TagKey.ResponseType, type);
            // Sign-in slides default to a pie chart, all other types to columns.
            TagSet.LoadValue(TagKey.ChartPara_Type, type == ResponseType.SignIn ? ChartTypes.ctPie : ChartTypes.ctColumn);
            TagSet.LoadValue(TagKey.ChartPara_ShowTime, ChartViewType.csStop);
            TagSet.LoadValue(TagKey.KeypadPara_OptionMode, 0);
            if (type == ResponseType.Group) TagSet.LoadValue(TagKey.Group_OptionCount, n);
            if (type == ResponseType.Choice) { TagSet.LoadValue(TagKey.Choice_OptionCount, n); TagSet.LoadValue(TagKey.Choice_OptionLimit, InsertSlideInfo.OptionLimit); }
            if (type == ResponseType.Order) { TagSet.LoadValue(TagKey.Order_OptionCount, n); TagSet.LoadValue(TagKey.Order_OptionLimit, InsertSlideInfo.OptionLimit); }
            if (type == ResponseType.Vote) TagSet.LoadValue(TagKey.Vote_OptionCount, n);
            if (type == ResponseType.Grade) TagSet.LoadValue(TagKey.Grade_OptionCount, n);
            if (type == ResponseType.Poll) TagSet.LoadValue(TagKey.Poll_CandidatesCount, n);
            PPTOper.SetSlideTitle(sld, InsertSlideInfo.TitleText);
            bool abc = TagSet.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 1;
            // Option text is added only when there is text and the slide has no linked option
            // shape yet, so reusing the edit slide keeps its existing option box.
            if (InsertSlideInfo.OptionText != null && PPTOper.GetOptionTextLinkShape(sld) == null)
                PPTOper.SetShapeOptionText(PPTOper.AddShapeOptionText(sld, PPTOper.FormatShapeOptionText(InsertSlideInfo.OptionText), abc), abc);
            if (type == ResponseType.Number) PPTOper.AddShapeNumberTemp(sld);
            if (type == ResponseType.Number || type == ResponseType.Text) PPTOper.InsertTableNumberRank(sld);
            if (type == ResponseType.Poll) PPTOper.InsertTablePollRank(sld);
            if (type == ResponseType.ScoreRankGroupMVP) PPTOper.ShowTableMVP(sld, true);
            if (type == ResponseType.CompVote) PPTOper.ShowTableCompVote(sld, true);
            // Only types whose enum values lie from SignIn through Poll get the three labels;
            // Score slides get an average-score label in place of the due-number label.
            if (type >= ResponseType.SignIn && type <= ResponseType.Poll)
                foreach (AppSettings.DataTabType label in type == ResponseType.Score
                    ? new[] { AppSettings.DataTabType.Timer, AppSettings.DataTabType.VoteNo, AppSettings.DataTabType.AvgScore }
                    : new[] { AppSettings.DataTabType.Timer, AppSettings.DataTabType.DueNo, AppSettings.DataTabType.VoteNo })
                    PPTOper.MenuInsertDataTab((int)label, sld);
            PPTOper.SetFontSize(n, TagSet);
            // The chart is drawn last, after the tags it reads are in place.
            InitChart(true, sld, false, false);
            return sld;
        }

        // Redraws the chart picture "pic" of sld (bar, column or pie from its ChartPara_* tags) at the position its Picture_* tags keep:
        // option counts of the shown vote, or empty before any vote; group comparison from the database.
        public void InitChart(bool rebuild, Slide sld, bool showEnd, bool force)
        {
            // Slides for which PPTShow.HasChart is false are left untouched.
            if (sld == null || !Globals.TorteNixARSAddIn.PPTShow.HasChart(sld)) return;
            try
            {
                TagSet ts = new TagSet(sld.Tags);
                ResponseType type = PPTOper.GetSlideType(sld);
                ChartTypes ct = EnumName<ChartTypes>.GetEnum(ts.GetValue(TagKey.ChartPara_Type).Value);
                // Called while the old picture still exists, before DeleteChartShow removes it;
                // the Picture_* tags read below then place the new one.
                PPTOper.SaveChartPosition(sld, ts);
                PPTOper.DeleteChartShow(sld);
                ManageChart mc = new ManageChart { MsChart = new Chart(), ChartType = ct, LabelType = LabelTypes.ltNumberValue, LegendEnable = ct == ChartTypes.ctPie };
                mc.LegentText = new[] { PPTOper.GetSlideTitle(sld) };
                // SignIn and Judge always have 2 options; other types read the tag named after the
                // type, e.g. Choice reads Choice_OptionCount.
                int n = type == ResponseType.SignIn || type == ResponseType.Judge ? 2 : ts.GetValue(EnumName<TagKey>.GetEnum(type + "_OptionCount")).ToInt;
                if (type == ResponseType.SlideCompGroup)
                {
                    string[] a1, a2; List<double[]> data;
                    FrmAnalyzeSlideGroup.GetChartGroupCompData(new[] { ts.GetValue(TagKey.SlideCompGroupSlideID).Value, ts.GetValue(TagKey.SlideCompGroupGroupID).Value },
                        ts.GetValue(TagKey.SlideCompInvert).ToInt == 1, out a1, out a2, out data);
                    mc.XValue = a1; mc.LegentText = a2; mc.YValues = data;
                }
                else if (type == ResponseType.ScoreRankChart || type == ResponseType.ScoreRankGroupChart)
                {
                    List<Tuple<string, string, double>> rank = GetVoterRank(sld);
                    // Personal chart: the first 10 voters by rank as (name, score). Group chart:
                    // voters without a group are dropped, each group's average is rounded, e.g. 80
                    // and 91 give 85.5, then groups are sorted high to low and the top 10 kept.
                    List<KeyValuePair<string, double>> top = (type == ResponseType.ScoreRankChart ? rank.Select(o => new KeyValuePair<string, double>(o.Item2, o.Item3))
                        : rank.Where(o => o.Item1 != "").GroupBy(o => o.Item1).Select(g => new KeyValuePair<string, double>(g.Key, Math.Round(g.Average(o => o.Item3), DefPercentDecCount)))
                        .OrderByDescending(o => o.Value)).Take(10).ToList();
                    mc.XValue = top.Select(o => o.Key).ToArray();
                    mc.YValues = new List<double[]> { top.Select(o => o.Value).ToArray() };
                }
                else if (type == ResponseType.SlideCompChart)
                {
                    List<int> ids = PanelSlideCompChart.GetSlideCompIds(sld);
                    Slide[] comp = ids.Select(o => PPT.ActivePresentation.Slides.FindBySlideID(o)).ToArray();
                    // m is the longest option list among the compared slides, 0 when there are
                    // none or none has option text; then the chart gets no data.
                    int m = comp.Select(o => (PPTOper.GetOptionTextBySlide(o) ?? new string[0]).Length).DefaultIfEmpty(0).Max();
                    if (m > 0)
                    {
                        // IDs are quoted into a list for the query, e.g. slides 256 and 257 give
                        // "'256','257'".
                        Dictionary<string, Dictionary<string, int>> res = ReportEx.GetTopticResultOptionA(string.Join(",", ids.Select(o => "'" + o + "'")));
                        mc.XValue = PPTOper.GetOptionTextBySlide(comp[0], m);
                        mc.LegentText = comp.Select(o => PPTOper.GetSlideTitle(o)).ToArray();
                        // One series per compared slide over options 1..m; an option or slide
                        // missing from the results counts as 0.
                        mc.YValues = ids.Select(o => Enumerable.Range(1, m).Select(k => res.ContainsKey(o + "") && res[o + ""].ContainsKey(k + "") ? (double)res[o + ""][k + ""] : 0).ToArray()).ToList();
                        mc.LegendEnable = true;
                    }
                }
                else if (type == ResponseType.DynamicCurve)
                {
                    // Option i of the curve is answer i+1; live counts during its vote, else the saved answers.
                    n = (PPTOper.GetOptionTextBySlide(sld) ?? new string[0]).Length;
                    Response r = GlobalInfo.response;
                    Dictionary<string, Dictionary<string, int>> res = ReportEx.GetTopticResultOptionA("'" + sld.SlideID + "'");
                    Dictionary<string, int> saved = res.ContainsKey(sld.SlideID + "") ? res[sld.SlideID + ""] : new Dictionary<string, int>();
                    mc.XValue = PPTOper.GetOptionTextBySlide(sld, n);
                    // Live counts apply only while the response's current slide is this one;
                    // otherwise the saved counts fill the series.
                    mc.YValues = new List<double[]> { Enumerable.Range(0, n).Select(i => r != null && r.CurrentSlide == sld ? (r.ResponseOptionList.ContainsKey(i.ToString()) ? r.ResponseOptionList[i.ToString()] : 0)
                        : saved.ContainsKey((i + 1).ToString()) ? saved[(i + 1).ToString()] : 0).ToArray() };
                }
                else if (n > 0)
                {
                    mc.XValue = PPTOper.GetOptionTextBySlide(sld, n);
                    Response r = GlobalInfo.response;
                    if (type == ResponseType.SignIn) // signed in and not, as the labels count them (the sign-in keeps no option counts)
                    {
                        // An empty label tag falls back to the matching one of the two default
                        // option texts.
                        mc.XValue = new[] { ts.GetValue(TagKey.SingIn_TextOK).Value, ts.GetValue(TagKey.SingIn_TextNot).Value }.Select((t, i) => t != "" ? t : PPTOper.GetOptionText(type, 2)[i]).ToArray();
                        // With 18 submitted and 25 due the slices are 18 and 7; a due count below
                        // the submitted count gives 0, not a negative slice.
                        mc.YValues = new List<double[]> { new[] { ts.GetValue(TagKey.Slide_SubmitNum).ToDouble, Math.Max(0, ts.GetValue(TagKey.Slide_Dueno).ToDouble - ts.GetValue(TagKey.Slide_SubmitNum).ToDouble) } };
                    }
                    else if (type == ResponseType.Order && r != null && r.CurrentSlide == sld) // score mode 1: the options' scores, in the order their text shows them
                    {
                        r.GetOrderResult(sld);
                        string[] sorted = ts.GetValue(TagKey.Order_SortResult).Value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                        // With Order_SortResult "3,1,2", bar 0 sums the scores of option 3, bar 1
                        // of option 1; bars past the sorted list use option i+1.
                        mc.YValues = new List<double[]> { Enumerable.Range(0, n).Select(i => r.ListOrderScore.Where(o => o.No == (i < sorted.Length ? ConvertOper.Convert(sorted[i]).ToInt : i + 1)).Sum(o => o.Score)).ToArray() };
                    }
                    else
                        mc.YValues = new List<double[]> { Enumerable.Range(0, n).Select(i => r != null && r.CurrentSlide == sld && r.ResponseOptionList.ContainsKey(i.ToString()) ? r.ResponseOptionList[i.ToString()] : 0).ToArray() };
                }
                mc.UpdateChart(true);
                // Answer colours of the slide: per option for one series (and pies), per series otherwise.
                foreach (Series se in mc.MsChart.Series)
                    if (mc.MsChart.Series.Count == 1 || ct == ChartTypes.ctPie)
                        for (int j = 0; j < se.Points.Count; j++) se.Points[j].Color = FrmChartSet.GetTagSetColor(ts, j);
                    else se.Color = FrmChartSet.GetTagSetColor(ts, mc.MsChart.Series.IndexOf(se));
                Globals.TorteNixARSAddIn.PPTShow.SlideChart = mc;
                // The suffix picks which Picture_* tags hold the position; ColumnBox shares the
                // Column ones.
                string k = ct == ChartTypes.ctPie ? "Pie" : ct == ChartTypes.ctColumn || ct == ChartTypes.ctColumnBox ? "Column" : "Bar";
                ChartPositon cp = new ChartPositon();
                // The stored position is used only when its width tag is above 0; otherwise the
                // ChartPositon defaults size and place the picture.
                if (ts.GetValue(EnumName<TagKey>.GetEnum("Picture_Width_" + k)).ToFloat > 0)
                {
                    cp.Left = ts.GetValue(EnumName<TagKey>.GetEnum("Picture_Left_" + k)).ToFloat;
                    cp.Top = ts.GetValue(EnumName<TagKey>.GetEnum("Picture_Top_" + k)).ToFloat;
                    cp.Width = ts.GetValue(EnumName<TagKey>.GetEnum("Picture_Width_" + k)).ToFloat;
                    cp.Height = ts.GetValue(EnumName<TagKey>.GetEnum("Picture_Height_" + k)).ToFloat;
                }
                mc.Width = (int)cp.Width;
                mc.Height = (int)cp.Height;
                Directory.CreateDirectory(GlobalInfo.PICTURETEMP_PATH);
                string file = GlobalInfo.PICTURETEMP_PATH + "chart" + sld.SlideID + ".png";
                mc.MsChart.SaveImage(file, ChartImageFormat.Png);
                PPTShow show = Globals.TorteNixARSAddIn.PPTShow;
                if (sld == show.SlideShow && show.FrmChart != null) show.FrmChart.ShowChart(mc.MsChart);
                // LinkToFile false and SaveWithDocument true embed the picture, so the PNG can be
                // deleted right after.
                sld.Shapes.AddPicture(file, MsoTriState.msoFalse, MsoTriState.msoTrue, cp.Left, cp.Top, cp.Width, cp.Height).Name = "pic";
                File.Delete(file);
                // Saved again so the tags match the picture just inserted.
                PPTOper.SaveChartPosition(sld, ts);
                PPTOper.RefreshOneIsExistChart(sld);
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method returns; steps already done, such as
                // deleting the old picture, stay done.
                SystemLog.WriterLog(ex, "");
            }
        }

        // Writes optionCount option lines into the edit slide's option text box, keeping the lines it has.
        public void ModifyOptionText(int optionCount)
        {
            Shape shape = PPTOper.GetOptionTextLinkShape(SlideEdit);
            string[] text = PPTOper.GetOptionText(ResponseTypeSlideEdit, optionCount);
            // Nothing changes when the slide has no linked option shape or its type gives no
            // option text.
            if (shape == null || text == null) return;
            string[] old = PPTOper.GetShapeOptionText(shape) ?? new string[0];
            for (int i = 0; i < text.Length && i < old.Length; i++) text[i] = old[i];
            bool abc = TagSet.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 1;
            PPTOper.SetShapeOptionText(shape, PPTOper.FormatShapeOptionText(text), abc);
            // This overload applies the option mode after the text has been written.
            PPTOper.SetShapeOptionText(shape, abc);
        }

        // Comma-separated 1-based correct options of sld.
        public string GetSlideCorrectAnswer(Slide sld, ResponseType responseType)
        {
            TagSet ts = new TagSet(sld.Tags);
            switch (responseType)
            {
                case ResponseType.Choice: return ts.GetValue(TagKey.Choice_CorrectAnswer).Value;
                case ResponseType.Judge: return ts.GetValue(TagKey.Judge_CorrectAnswer).Value;
                case ResponseType.Order: return ts.GetValue(TagKey.Order_CorrectAnswer).Value;
                case ResponseType.Number: return ts.GetValue(TagKey.Number_CorrectAnswer).Value;
                // Other types have no correct answer and give "".
                default: return "";
            }
        }

        // Best voter of each group (the slide's RankChartColShow column, else ShowNameCol), best first, ties share a rank; at most 10.
        public List<RankGroupMVPData> GetRankGroupMVPData(Slide sld)
        {
            List<RankGroupMVPData> result = new List<RankGroupMVPData>();
            // GetVoterRank is best first and GroupBy keeps first-seen order, so First() is each
            // group's best voter and groups come out in order of their best; voters without a
            // group are left out.
            foreach (Tuple<string, string, double> o in GetVoterRank(sld).Where(o => o.Item1 != "").GroupBy(o => o.Item1).Select(g => g.First()).Take(10))
                result.Add(new RankGroupMVPData { rank = result.Count > 0 && result[result.Count - 1].score == o.Item3 ? result[result.Count - 1].rank : result.Count + 1, group = o.Item1, name = o.Item2, score = o.Item3 });
            return result;
        }

        /// <summary>
        /// Quoted list of the response types whose answers count toward a voter's score.
        /// </summary>
        const string RankResponseType = "'Group','Choice','Order','Judge','Number','Text','Vote','Grade'";

        // Voters by total score (ReportEx.GetVoterScorePar), best first: (group column value, name or keypad, score).
        private List<Tuple<string, string, double>> GetVoterRank(Slide sld)
        {
            RosterList rl = ReportEx.Roster;
            bool roster = rl.RosterEnabled;
            // Without an enabled roster the group column index is -1 and every voter's group is
            // "".
            if (roster) rl.LoadRoster();
            string col = new TagSet(sld.Tags).GetValue(TagKey.RankChartColShow).Value;
            // An empty RankChartColShow tag falls back to the response's ShowNameCol.
            if (col.Length < 1) col = GlobalInfo.response.ShowNameCol;
            int gi = roster ? rl.Columns.FindIndex(o => o.ColumnName == col) : -1;
            // Only voters with VoterID above 0 are kept, ordered by ascending Rank.
            return ReportEx.GetVoterScorePar(RankResponseType).Values.Where(o => o.VoterID > 0).OrderBy(o => o.Rank).Select(o =>
            {
                // The roster row is looked up by RosterID as a string; a missing row or column
                // gives group "".
                RosterRow row = gi >= 0 && rl.Rows.Contains(o.RosterID.ToString()) ? rl.Rows[o.RosterID.ToString()] : null;
                // An empty name falls back to the keypad ID.
                return Tuple.Create(row == null ? "" : row.Cells[gi], o.Name != "" ? o.Name : o.KeyID, o.ScoreSum);
            }).ToList();
        }
    }
}
