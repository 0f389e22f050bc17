/*
 * Reads quiz and vote data from the ST_Topic, ST_TopicPar, ST_Response, ST_Response2, ST_Voter and
 * ST_RosterRow tables through GlobalInfo.DBOperation and turns it into Excel reports through
 * GeneralLib.ExcelOper. The Get* methods run one or two queries each and fold the rows into
 * dictionaries keyed by topic ID and voter ID. The Export* methods combine those dictionaries into
 * object arrays, write the arrays to a sheet and then format the sheet one cell range at a time.
 * The static Roster decides, through RosterEnabled, whether the queries join through ST_RosterRow,
 * and it supplies weights, names and shown columns to the exports. GetTopicResultPar has to run
 * before the GetVoterResultPar overload that takes its result, because that overload hides the
 * answers of topics whose NameMode is 0. Methods that query or export wrap their work in a try
 * block that logs exceptions with SystemLog.WriterLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using GeneralLib;


namespace SolveNor
{
    /// <summary>
    /// Stateless report helper: every member is static, so all callers share the same Roster,
    /// LanguageText and colour values, and a change to any of them affects every later report.
    /// </summary>
    public class ReportEx
    {
        /// <summary>
        /// A ready-made SQL IN list. The quotes are part of the text because it is pasted directly
        /// into "TT_ID In (...)" clauses, so any list passed where this one is used must have the
        /// same quoted, comma-separated form.
        /// </summary>
        private const string cResponseType = "'Group','Choice','Order','Judge','Number','Text','Vote','Grade'";

        /// <summary>
        /// Extra keys that GetTopicPar adds to each topic's parameter dictionary from ST_Topic
        /// columns. They sit beside the TP_Name keys from ST_TopicPar and are added only when no
        /// parameter with the same name already exists.
        /// </summary>
        public const string cTPNameType = "SlideType";
        public const string cTPNameTitle = "SlideTitle";
        public const string cTPNameIndex = "SlideIndex";

        /// <summary>
        /// Shared roster. Its RosterEnabled flag makes the queries inner-join through ST_Voter to
        /// ST_RosterRow, which drops responses from voters without a roster row. Exports that read
        /// weights or names call LoadRoster on it before they use its Rows and Columns.
        /// </summary>
        public static RosterList Roster = new RosterList();
        /// <summary>
        /// Localized captions (NumberCount, CorrectRate, Rank and so on) that the exports place in
        /// header cells and labels.
        /// </summary>
        public static LanguageTextClass LanguageText = new LanguageTextClass();
        /// <summary>
        /// Fill colours are kept as ARGB ints because that is the form SetRangeColor receives here.
        /// ColorTitle marks caption rows, ColorOk marks correct-answer rows or right answers, and
        /// ColorWrong marks wrong answers.
        /// </summary>
        public static int ColorTitle = System.Drawing.Color.FromArgb(219, 229, 241).ToArgb();
        public static int ColorOk = System.Drawing.Color.FromArgb(66, 255, 66).ToArgb();
        public static int ColorWrong = System.Drawing.Color.FromArgb(255, 112, 112).ToArgb();
        /// <summary>
        /// Reserved key placed in the same per-topic dictionary as the answer tokens ("1", "2",
        /// ...). GetTopicResultOption raises it once for each response whose result is not empty,
        /// so it counts submissions rather than selected options.
        /// </summary>
        public static string KeyVotedCount = "VotedCount";

        /// <summary>
        /// Summary of one topic built by GetTopicResultPar. Aggregate fields come from the grouped
        /// response query, and option, answer and score fields come from the topic parameters or,
        /// for slides without stored parameters, from slide tags.
        /// </summary>
        public class TopicReusultPar
        {
            /// <summary>
            /// Topic key (T_ID, or the slide's SlideID text for slides added from tags); the
            /// exports use it to look up the other dictionaries.
            /// </summary>
            public string TopicID = "";
            /// <summary>
            /// Slide position (T_Index, or SlideIndex for tag-based slides); used in titles and to
            /// sort topics.
            /// </summary>
            public int Index = 0;
            /// <summary>
            /// Response type name such as "Choice" or "Order"; compared as text and also turned
            /// into a ResponseType with EnumName.
            /// </summary>
            public string Type = "";
            public string Title = "";
            /// <summary>
            /// Sum of R_Correct over the topic's counted responses, which is the numerator of the
            /// topic's correct rate.
            /// </summary>
            public int CorrectCount = 0;
            /// <summary>
            /// Stays "" when the topic has no CorrectAnswer parameter; the exports test its length
            /// to decide whether to show a correct rate and colour rows.
            /// </summary>
            public string CorrectAnswer = "";
            /// <summary>
            /// Option number to option text. The keys are "1", "2", ... unless OptionFormat is 1,
            /// in which case they are passed through PPTOper.FormatNumABCEx.
            /// </summary>
            public Dictionary<string, string> OptionResult = null;
            /// <summary>
            /// 1 switches option labels and answers to the form produced by the FormatNumABC
            /// helpers; any other value keeps plain numbers.
            /// </summary>
            public int OptionFormat = 0;
            /// <summary>
            /// 0 means a single score for a right answer, stored in OptionScore under "ScoreRight";
            /// 1 means per-option scores stored in ScoreOption.
            /// </summary>
            public int ScoreMode = 0;
            /// <summary>
            /// Holds "ScoreRight" in score mode 0 and, for Order topics, the OptionScore_n values
            /// keyed by option number. It stays null when none of these exist.
            /// </summary>
            public Dictionary<string, double> OptionScore = null;
            /// <summary>
            /// Per-option scores keyed "1", "2", ...; filled only in score mode 1.
            /// </summary>
            public Dictionary<string, double> ScoreOption = null;
            /// <summary>
            /// Sum of the Order topic's OptionScore_n values; ExportReportQuestion uses it as the
            /// percentage base in score mode.
            /// </summary>
            public double OptionScoreSum = 0;
            /// <summary>
            /// Comma-separated keypad IDs taken straight from the NoSubmitKeypads parameter;
            /// ExportReportScore and ExportReportScore2 split it.
            /// </summary>
            public string NoSubmitKeypads = "";
            /// <summary>
            /// 0 makes GetVoterResultPar replace the voter's answer with a localized text; the
            /// default 1 leaves answers visible.
            /// </summary>
            public int NameMode = 1;
        }

        /// <summary>
        /// One voter's totals for the score reports. It is also used as a placeholder for a roster
        /// row that has no response yet, so that every roster member gets a line.
        /// </summary>
        public class VoterScorePar
        {
            /// <summary>
            /// For roster placeholders this is the negated roster RowID, so it never clashes with a
            /// V_ID read from the database.
            /// </summary>
            public int VoterID = 0;
            public string Name = "";
            public string UID = "";
            /// <summary>
            /// Roster column indices to show. Callers subtract 1 before using a value with Columns
            /// or Cells. One list instance is shared by every voter built in the same call.
            /// </summary>
            public List<int> LstShowCol = new List<int>();
            public string KeyID = "";
            /// <summary>
            /// Roster row ID (RR_ID); converted to text to index Roster.Rows.
            /// </summary>
            public int RosterID = 0;
            /// <summary>
            /// Sum of R_Score over the voter's counted responses; ranking sorts on it.
            /// </summary>
            public double ScoreSum = 0;
            public int CorrectSum = 0;
            /// <summary>
            /// Competition rank set by GetVoterScorePar: equal scores share a rank and the next
            /// distinct score skips ahead.
            /// </summary>
            public int Rank = 0;
            /// <summary>
            /// 1-based row number; ExportReportScore adds 4 to it (plus 1 for the extra operator
            /// row) to find the voter's array row.
            /// </summary>
            public int RowIndex = 0;
        }

        /// <summary>
        /// One voter's response to one topic, built by both GetVoterResultPar overloads.
        /// </summary>
        public class VoterResultPar
        {
            public string TopicID = "";
            public int TopicIndex = 0;
            public int VoterID = 0;
            public string KeyID = "";
            /// <summary>
            /// R_Result with trailing commas removed, so "1,3," becomes "1,3".
            /// </summary>
            public string Result = "";
            /// <summary>
            /// R_Speed as stored; ExportReportVoterS2 shows it as is.
            /// </summary>
            public double Speed = 0;
            /// <summary>
            /// R_Correct; a value above 0 colours the answer cell with ColorOk in
            /// ExportReportScore.
            /// </summary>
            public int CorrectCount = 0;
            public double Score = 0;
        }


        /// <summary>
        /// 主题结果集
        /// </summary>
        /// <param name="topicId"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetTopicOption(string topicId)
        {
            // Maps option number text ("1", "2", ...) to option text for one topic. If the query
            // or a conversion throws, the catch only logs and the method returns what was
            // collected, which may be empty.
            Dictionary<string, string> result = new Dictionary<string, string>();
            try
            {
                // topicId is pasted in without added quotes, so it must already be in whatever
                // literal form the T_ID comparison needs.
                string sql = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value" +
                            " FROM ST_TopicPar" +
                            " WHERE (((ST_TopicPar.T_ID)=" + topicId + "));";
                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                // Holds every TP_Name/TP_Value pair of the topic. Only OptionCount and
                // OptionText_n entries are used below.
                Dictionary<string, string> data = new Dictionary<string, string>();

                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string id = row["TP_Name"].ToString();
                    string name = row["TP_Value"].ToString();
                    // A duplicate TP_Name keeps its first value.
                    if (!data.ContainsKey(id)) data.Add(id, name);
                }
                GlobalInfo.DBOperation.CloseDataSet();

                // OptionCount bounds the loop, so option texts numbered above it are ignored and
                // missing numbers leave gaps. For example, OptionCount "3" with only OptionText_1
                // and OptionText_3 yields the keys "1" and "3".
                string selectCountKey = "OptionCount";
                if (data.ContainsKey(selectCountKey))
                {
                    int selectCount = GeneralLib.ConvertOper.Convert(data[selectCountKey].ToString()).ToInt;
                    for (int i = 1; i <= selectCount; i++)
                    {
                        selectCountKey = "OptionText_" + i;
                        if (data.ContainsKey(selectCountKey))
                            result.Add(i.ToString(), data[selectCountKey].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        public static Dictionary<string, Dictionary<string, string>> GetTopicOption()
        {
            // Option texts of every topic in ST_TopicPar, keyed by topic ID and then by the full
            // parameter name "OptionText_n" (not by the bare number). The ExportSelectCount
            // methods build that same name from a response to look the text up.
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                string sql = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value" +
                            " FROM ST_TopicPar";
                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                Dictionary<string, string> data = new Dictionary<string, string>();

                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string slideID = row["T_ID"].ToString();
                    string name = row["TP_Name"].ToString();
                    string value = row["TP_Value"].ToString();

                    // IndexOf returning 0 means the name starts with "OptionText_"; other
                    // parameters are skipped, so a topic without option texts gets no entry.
                    if (name.IndexOf("OptionText_") == 0)
                    {
                        if (!result.ContainsKey(slideID)) result.Add(slideID, new Dictionary<string, string>());
                        // A repeated option name keeps its first value.
                        if (!result[slideID].ContainsKey(name)) result[slideID].Add(name, value);
                    }
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        /// <summary>
        /// 主题参数集
        /// </summary>
        /// <param name="responseType"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, string>> GetTopicPar(string responseType)
        {
            // Collects all parameters of the topics whose type appears in responseType, then adds
            // SlideType, SlideIndex and SlideTitle from ST_Topic. The result is keyed by T_ID and
            // then by parameter name.
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                // responseType must be a quoted IN list such as cResponseType. The Len(T_ID) < 12
                // filter keeps only topic IDs shorter than 12 characters; the same filter appears
                // in most queries of this class.
                string sql = "SELECT ST_TopicPar.*" +
                            " FROM ST_Topic INNER JOIN ST_TopicPar ON ST_Topic.T_ID = ST_TopicPar.T_ID" +
                            " WHERE (((ST_Topic.TT_ID) In (" + responseType + ")) AND ((Len([ST_Topic].[T_ID]))<12));";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string name = row["TP_Name"].ToString();
                    string value = row["TP_Value"].ToString();
                    // The first row seen for a topic creates its dictionary, and a repeated
                    // parameter name keeps its first value.
                    if (!result.ContainsKey(topicID)) result.Add(topicID, new Dictionary<string, string>());
                    if (!result[topicID].ContainsKey(name)) result[topicID].Add(name, value);
                }

                GlobalInfo.DBOperation.CloseDataSet();



                // This second query has no length filter, but only topics already found in the
                // first pass receive the three extra keys. A topic with no ST_TopicPar rows
                // therefore stays absent from the result.
                sql = "SELECT ST_Topic.* From ST_Topic WHERE ST_Topic.TT_ID In (" + responseType + ")";
                GlobalInfo.DBOperation.OpenDataSet(sql);
                d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = "" + row["T_ID"];
                    string index = "" + row["T_Index"];
                    string title = "" + row["T_Title"];
                    string slieTtype = "" + row["TT_ID"];
                    if (result.ContainsKey(topicID))
                    {
                        // An existing parameter with the same name wins over the ST_Topic column
                        // value.
                        if (!result[topicID].ContainsKey(cTPNameType)) result[topicID].Add(cTPNameType, slieTtype);
                        if (!result[topicID].ContainsKey(cTPNameIndex)) result[topicID].Add(cTPNameIndex, index);
                        if (!result[topicID].ContainsKey(cTPNameTitle)) result[topicID].Add(cTPNameTitle, title);
                    }
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        public static Dictionary<string, Dictionary<string, string>> GetTopicParA(string sIds)
        {
            // Same as the first pass of GetTopicPar, but filtered by an explicit list of T_IDs
            // instead of by type. It does not add SlideType, SlideIndex or SlideTitle.
            Dictionary<string, Dictionary<string, string>> result = new Dictionary<string, Dictionary<string, string>>();
            try
            {
                string sql = "SELECT ST_TopicPar.*" +
                            " FROM ST_Topic INNER JOIN ST_TopicPar ON ST_Topic.T_ID = ST_TopicPar.T_ID" +
                            " WHERE (((ST_Topic.T_ID) In (" + sIds + ")) AND ((Len([ST_Topic].[T_ID]))<12));";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string name = row["TP_Name"].ToString();
                    string value = row["TP_Value"].ToString();
                    if (!result.ContainsKey(topicID)) result.Add(topicID, new Dictionary<string, string>());
                    if (!result[topicID].ContainsKey(name)) result[topicID].Add(name, value);
                }

                GlobalInfo.DBOperation.CloseDataSet();

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }


        /// <summary>
        /// PPT里的概略统计
        /// 主题结果概--每个主题的概略统计结果集
        /// </summary>
        /// <param name="responseType"></param>
        /// <returns></returns>
        public static Dictionary<string, TopicReusultPar> GetTopicResultPar(string responseType, bool noVoteSlides = false)
        {
            // Builds one TopicReusultPar per topic that has at least one counted response, in
            // T_Index order. It then fills answer, option and score data from GetTopicPar. When
            // noVoteSlides is true it also adds slides of the active presentation that have no
            // stored parameters and reads their settings from slide tags.
            Dictionary<string, TopicReusultPar> result = new Dictionary<string, TopicReusultPar>();
            try
            {
                // Responses are grouped by T_ID. First() supplies the topic columns, which are
                // identical within a group, and Sum(R_Correct) gives the topic's correct count.
                string sql = "SELECT ST_Response.T_ID, First(ST_Topic.T_Index) AS T_Index_First, First(ST_Topic.TT_ID) AS TT_ID_First, First(ST_Topic.T_Title) AS T_Title_First," +
                             " Sum(ST_Response.R_Correct) AS R_Correct_Count";

                // With the roster on, responses are counted only when their voter links to a
                // roster row. The same join choice appears in the other response queries, so
                // counts match across reports.
                if (Roster.RosterEnabled)
                    sql += " FROM ST_RosterRow INNER JOIN (ST_Voter INNER JOIN (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID)" +
                                " ON ST_Voter.V_ID = ST_Response.V_ID) ON ST_RosterRow.RR_ID = ST_Voter.RR_ID";
                else
                    sql += " FROM ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID";

                // Topics are added to the dictionary in T_Index order; later loops enumerate it in
                // the order entries were added.
                sql += " WHERE (((ST_Topic.TT_ID) In (" + responseType + ")) AND ((Len([ST_Topic].[T_ID]))<12)) GROUP BY ST_Response.T_ID ORDER BY First(ST_Topic.T_Index);";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    TopicReusultPar rep = new TopicReusultPar();

                    rep.TopicID = row["T_ID"].ToString();
                    rep.Index = GeneralLib.ConvertOper.Convert(row["T_Index_First"].ToString()).ToInt;
                    rep.Type = row["TT_ID_First"].ToString();
                    rep.Title = row["T_Title_First"].ToString();
                    rep.CorrectCount = GeneralLib.ConvertOper.Convert(row["R_Correct_Count"].ToString()).ToInt;
                    // Topics from the database start with an empty OptionResult rather than null,
                    // so the exports can read OptionResult.Count safely.
                    if (rep.OptionResult == null) rep.OptionResult = new Dictionary<string, string>();
                    if (!result.ContainsKey(rep.TopicID)) result.Add(rep.TopicID, rep);
                }
                GlobalInfo.DBOperation.CloseDataSet();

                //获取主题参数
                Dictionary<string, Dictionary<string, string>> dicTopicPar = GetTopicPar(responseType);
                foreach (var v in result.Values)
                {

                    if (dicTopicPar.ContainsKey(v.TopicID))
                    {
                        Dictionary<string, string> dicPar = dicTopicPar[v.TopicID];

                        if (dicPar.ContainsKey("CorrectAnswer")) v.CorrectAnswer = dicPar["CorrectAnswer"];
                        int optionFormat = 0;
                        // OptionFormat defaults to 0 (plain numbers) when the parameter is absent.
                        if (dicPar.ContainsKey("OptionFormat")) optionFormat = GeneralLib.ConvertOper.Convert(dicPar["OptionFormat"]).ToInt;
                        v.OptionFormat = optionFormat;

                        string key = "ScoreMode";
                        // ScoreMode defaults to 0 when absent.
                        if (dicPar.ContainsKey(key)) v.ScoreMode = GeneralLib.ConvertOper.Convert(dicPar[key]).ToInt;
                        // Score mode 0 records the right-answer score under the key "ScoreRight"
                        // and adds it to OptionScoreSum.
                        if (v.ScoreMode == 0)
                        {
                            key = "ScoreRight";
                            if (dicPar.ContainsKey(key))
                            {
                                if (v.OptionScore == null) v.OptionScore = new Dictionary<string, double>();
                                double d = GeneralLib.ConvertOper.Convert(dicPar[key]).ToDouble;
                                v.OptionScore.Add("ScoreRight", d);
                                v.OptionScoreSum += d;
                            }
                        }


                        // Options run from 1 to OptionCount; without the parameter the loop does
                        // not run and OptionResult stays empty.
                        int selectCount = 0;
                        if (dicPar.ContainsKey("OptionCount")) selectCount = GeneralLib.ConvertOper.Convert(dicPar["OptionCount"]).ToInt;
                        // OptionScoreSum starts again from zero here, so from this point on it
                        // holds only the OptionScore_n values summed in the loop below.
                        v.OptionScoreSum = 0;
                        for (int i = 1; i <= selectCount; i++)
                        {
                            key = "OptionText_" + i;
                            if (dicPar.ContainsKey(key))
                            {
                                string optionNo = i.ToString();
                                // With OptionFormat 1 the option key becomes the FormatNumABCEx
                                // form of the number, and answers are later formatted the same
                                // way.
                                if (optionFormat == 1) optionNo = PPTOper.FormatNumABCEx(i.ToString());
                                if (v.OptionResult == null) v.OptionResult = new Dictionary<string, string>();
                                v.OptionResult.Add(optionNo, dicPar[key]);

                            }

                            // Order topics store a score for each position as OptionScore_n. These
                            // go into OptionScore keyed by the plain number and into
                            // OptionScoreSum. For example, scores 5, 3 and 2 give a sum of 10.
                            if (v.Type == "Order")
                            {
                                key = "OptionScore_" + i;
                                if (dicPar.ContainsKey(key))
                                {
                                    string optionNo = i.ToString();
                                    if (v.OptionScore == null) v.OptionScore = new Dictionary<string, double>();
                                    double d = GeneralLib.ConvertOper.Convert(dicPar[key]).ToDouble;
                                    v.OptionScore.Add(optionNo, d);
                                    v.OptionScoreSum += d;
                                }
                            }

                            // Per-option scores are read only in score mode 1 and only for Order,
                            // Judge and Choice topics.
                            if (v.ScoreMode == 1 && (v.Type == "Order" || v.Type == "Judge" || v.Type == "Choice"))
                            {
                                key = "ScoreOption_" + i;
                                if (dicPar.ContainsKey(key))
                                {
                                    string optionNo = i.ToString();
                                    if (v.ScoreOption == null) v.ScoreOption = new Dictionary<string, double>();
                                    double d = GeneralLib.ConvertOper.Convert(dicPar[key]).ToDouble;
                                    v.ScoreOption.Add(optionNo, d);
                                }
                            }


                        }

                        key = "NoSubmitKeypads";
                        // Kept as raw text; the score exports split it on commas.
                        if (dicPar.ContainsKey(key)) v.NoSubmitKeypads = dicPar[key];

                        key = "NameMode";
                        // Defaults to 1 (named) when absent.
                        if (dicPar.ContainsKey(key)) v.NameMode = GeneralLib.ConvertOper.Convert(dicPar[key]).ToInt;
                    }
                }

                //无投票题
                if (noVoteSlides)
                {
                    // Only slides whose SlideID text is not a key of dicTopicPar are considered,
                    // and topic keys are compared with SlideID in the same text form.
                    foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides)
                    {
                        string slideID = slide.SlideID.ToString();
                        if (!dicTopicPar.ContainsKey(slideID))
                        {
                            ResponseType slideType = PPTOper.GetSlideType(slide);
                            string responseType2 = slideType.ToString();
                            // responseType starts with a quote, so a listed type name is found at
                            // position 1 or later. A type not in the list returns -1 and the slide
                            // is skipped. This is a substring test on the whole list text.
                            if (responseType.IndexOf(responseType2) > 0)
                            {
                                TagSet ts = new TagSet(slide.Tags);

                                TopicReusultPar rep = new TopicReusultPar();
                                // The object is added first and filled afterwards; the dictionary
                                // holds the same instance.
                                result.Add(slideID, rep);

                                rep.TopicID = slideID;
                                rep.Index = slide.SlideIndex;
                                rep.Type = responseType2;
                                rep.Title = PPTOper.GetSlideTitle(slide);
                                // The option label format comes from the KeypadPara_OptionMode tag
                                // instead of the OptionFormat parameter.
                                rep.OptionFormat = ts.GetValue(TagKey.KeypadPara_OptionMode).ToInt;

                                //选项信息
                                var opTitle = PPTOper.GetOptionTextBySlide(slide);
                                if (opTitle != null)
                                {
                                    if (opTitle.Length > 0)
                                    {
                                        int i = 0;
                                        foreach (string s in opTitle)
                                        {
                                            i++;
                                            string optionNo = i.ToString();
                                            if (rep.OptionFormat == 1) optionNo = PPTOper.FormatNumABCEx(i.ToString());
                                            if (rep.OptionResult == null) rep.OptionResult = new Dictionary<string, string>();
                                            rep.OptionResult.Add(optionNo, s);
                                        }
                                    }
                                }

                                //评分
                                string sScoreRight = "", sScoreOption = "";
                                // Each of the three scorable types has its own tags. Mode 1 reads
                                // the per-option score text; any other mode reads the single
                                // right-answer score.
                                if (slideType == ResponseType.Choice)
                                {
                                    rep.ScoreMode = ts.GetValue(TagKey.Choice_ScoreMode).ToInt;
                                    if (rep.ScoreMode == 1) sScoreOption = ts.GetValue(TagKey.Choice_ScoreOption).Value;
                                    else sScoreRight = ts.GetValue(TagKey.Choice_ScoreRight).Value;
                                }
                                else if (slideType == ResponseType.Order)
                                {
                                    rep.ScoreMode = ts.GetValue(TagKey.Order_ScoreMode).ToInt;
                                    if (rep.ScoreMode == 1) sScoreOption = ts.GetValue(TagKey.Order_ScoreOption).Value;
                                    else sScoreRight = ts.GetValue(TagKey.Order_ScoreRight).Value;
                                }
                                else if (slideType == ResponseType.Judge)
                                {
                                    rep.ScoreMode = ts.GetValue(TagKey.Judge_ScoreMode).ToInt;
                                    if (rep.ScoreMode == 1) sScoreOption = ts.GetValue(TagKey.Judge_ScoreOption).Value;
                                    else sScoreRight = ts.GetValue(TagKey.Judge_ScoreRight).Value;

                                }

                                // Per-option scores from tags go into ScoreOption, as the
                                // database path stores ScoreMode 1 scores.
                                if (sScoreOption.Length > 0)
                                {
                                    // GetItemScore parses the tag text into number/score pairs.
                                    // The numbers become "1", "2", ... so these keys match the
                                    // ones built from the database.
                                    Dictionary<int, double> d = PublicFunction.GetItemScore(sScoreOption);
                                    rep.ScoreOption = d.ToDictionary(o => o.Key.ToString(), o => o.Value);
                                }
                                else if (sScoreRight.Length > 0)
                                {
                                    double score1 = 0;
                                    // double.TryParse uses the current culture; text that does not
                                    // parse leaves OptionScore null.
                                    if (double.TryParse(sScoreRight, out score1))
                                    {
                                        rep.OptionScore = new Dictionary<string, double>();
                                        rep.OptionScore.Add("ScoreRight", score1);

                                    }
                                }
                            }
                        }
                    }

                    // Re-sorting by slide index puts the slides added from tags between the
                    // database topics by position. The sort happens only in this branch.
                    if(result.Count > 0) result = result.OrderBy(o => o.Value.Index).ToDictionary(o => o.Key, o => o.Value);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the work early; the topics collected so far are still
                // returned.
                SystemLog.WriterLog(ex, "");
            }


            return result;
        }

        /// <summary>
        /// PPT里的概略统计
        /// 主题结果集--每个主题下的每个选项的选择情况
        /// </summary>
        /// <param name="responseType"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, double>> GetTopicResultOption(string responseType, Dictionary<string, int> dicRateCol)
        {
            // For each topic, maps each answer token to a possibly weighted count and adds
            // VotedCount. When a weight column applies it also stores VoterCount and RateCount.
            // Only topics with at least one counted response appear.
            Dictionary<string, Dictionary<string, double>> result = new Dictionary<string, Dictionary<string, double>>();
            try
            {
                // V_ID is selected so that a response can be matched to its voter's roster row for
                // weighting.
                string sql = "SELECT ST_Response.T_ID, ST_Response.R_Result, ST_Response.V_ID";

                if (Roster.RosterEnabled)
                    sql += " FROM ST_RosterRow INNER JOIN (ST_Voter INNER JOIN (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID)" +
                                " ON ST_Voter.V_ID = ST_Response.V_ID) ON ST_RosterRow.RR_ID = ST_Voter.RR_ID";
                else
                    sql += " FROM ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID";

                sql += " WHERE (((ST_Topic.TT_ID) In (" + responseType + ")) AND ((Len([ST_Topic].[T_ID]))<12));";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string answer = row["R_Result"].ToString();
                    string voterID = row["V_ID"].ToString();

                    // 1 is the unweighted count of one response; weighting replaces it with the
                    // voter's roster value.
                    double voteCount = 1;
                    double totalCount = 0;

                    //计算加权投票数
                    int rateCol = 0;
                    if (dicRateCol != null)
                    {
                        // dicRateCol maps a topic ID to a roster Cells index. A missing topic or a
                        // value of 0 means the topic is not weighted.
                        if (dicRateCol.ContainsKey(topicID)) rateCol = dicRateCol[topicID];
                        if (rateCol > 0)
                        {
                            // totalCount adds every roster row's weight, counting 0 as 1. For
                            // example, weights 2, 0 and 3 give 6.
                            for (int k = 0; k < Roster.Rows.Count; k++)
                            {
                                RosterRow roster = Roster.Rows[k];
                                double iRate = GeneralLib.ConvertOper.Convert(roster.Cells[rateCol]).ToDouble;
                                if (iRate == 0) iRate = 1;

                                totalCount += iRate;
                            }

                            // The responding voter's weight is taken from their cell as stored;
                            // the 0-to-1 substitution above applies only to the totals.
                            RosterRow userRoster = Roster.GetRowByVoterID(voterID);
                            voteCount = GeneralLib.ConvertOper.Convert(userRoster.Cells[rateCol]).ToDouble;
                        }
                    }


                    if (!result.ContainsKey(topicID)) result.Add(topicID, new Dictionary<string, double>());
                    // R_Result may list several options separated by commas, and each token gets
                    // the full weight. For example, "1,3," with weight 2 adds 2 to "1" and 2 to
                    // "3"; empty tokens are dropped.
                    string[] sa = answer.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in sa)
                    {
                        if (!result[topicID].ContainsKey(s)) result[topicID].Add(s, 0);
                        result[topicID][s] += voteCount;
                    }
                    // VotedCount is created for every topic that has rows but rises only for
                    // responses with a non-empty result.
                    if (!result[topicID].ContainsKey(KeyVotedCount)) result[topicID].Add(KeyVotedCount, 0);
                    if (answer.Length > 0) result[topicID][KeyVotedCount] += voteCount;

                    //参与人数，总计权重
                    if (rateCol > 0)
                    {
                        // RateCount keeps the total from the first weighted row. VoterCount is
                        // recomputed on every row with the same formula, so the two hold the same
                        // sum.
                        if (!result[topicID].ContainsKey("VoterCount")) result[topicID].Add("VoterCount", 0);
                        if (!result[topicID].ContainsKey("RateCount")) result[topicID].Add("RateCount", totalCount);

                        double sumVoter = 0;
                        for (int k = 0; k < Roster.Rows.Count; k++)
                        {
                            RosterRow roster = Roster.Rows[k];
                            double iRate = GeneralLib.ConvertOper.Convert(roster.Cells[rateCol]).ToDouble;
                            if (iRate == 0) iRate = 1;

                            sumVoter += iRate;
                        }
                        result[topicID]["VoterCount"] = sumVoter;
                    }
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        public static Dictionary<string, Dictionary<string, int>> GetTopticResultOptionA(string sIds)
        {
            // Unweighted version of GetTopicResultOption, filtered by a T_ID list instead of by
            // type. Counts are ints and each token adds 1.
            Dictionary<string, Dictionary<string, int>> result = new Dictionary<string, Dictionary<string, int>>();
            try
            {
                string sql = "SELECT ST_Response.T_ID, ST_Response.R_Result";

                // The join is chosen from GlobalInfo.response.EnableList here, not from
                // Roster.RosterEnabled.
                if(GlobalInfo.response.EnableList)
                    sql += " FROM ST_RosterRow INNER JOIN (ST_Voter INNER JOIN (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID)" +
                                                        " ON ST_Voter.V_ID = ST_Response.V_ID) ON ST_RosterRow.RR_ID = ST_Voter.RR_ID";
                else
                    sql += " FROM ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID";
                                                            
                                                            
                // sIds is pasted in as is, so it must already be quoted as the T_ID comparison
                // requires.
                sql += " WHERE (((ST_Topic.T_ID) In (" + sIds + ")) AND ((Len([ST_Topic].[T_ID]))<12));";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string slideID = row["T_ID"].ToString();
                    string answer = row["R_Result"].ToString();

                    if (!result.ContainsKey(slideID)) result.Add(slideID, new Dictionary<string, int>());
                    string[] sa = answer.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in sa)
                    {
                        if (!result[slideID].ContainsKey(s)) result[slideID].Add(s, 0);
                        result[slideID][s] += 1;
                    }
                    if (!result[slideID].ContainsKey(KeyVotedCount)) result[slideID].Add(KeyVotedCount, 0);
                    if(answer.Length > 0) result[slideID][KeyVotedCount] += 1;
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        /// <summary>
        /// PPT里的概略统计
        /// 成员总得分
        /// </summary>
        /// <param name="responseType"></param>
        /// <returns></returns>
        public static Dictionary<string, VoterScorePar> GetVoterScorePar(string responseType, bool beRoster = false)
        {
            // result holds roster placeholders keyed by negative RowID, and result2 becomes the
            // returned set in which real voters replace their placeholders. result3 is a sorted
            // copy used only to assign ranks.
            Dictionary<string, VoterScorePar> result = new Dictionary<string, VoterScorePar>(); ;
            Dictionary<string, VoterScorePar> result2 = new Dictionary<string, VoterScorePar>();
            Dictionary<string, VoterScorePar> result3 = new Dictionary<string, VoterScorePar>();

            try
            {
                // Per voter: the keypad, the roster row, the total score and the number of correct
                // answers.
                string sql = "SELECT ST_Response.V_ID, First(ST_Voter.V_KeypadID) AS V_KeypadID_First, First(ST_Voter.RR_ID) AS RR_ID_First," +
                             " Sum(ST_Response.R_Score) AS R_Score_Sum, Sum(ST_Response.R_Correct) AS R_Correct_Sum";

                if (Roster.RosterEnabled)
                    sql += " FROM ST_RosterRow INNER JOIN (ST_Voter INNER JOIN (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID)" +
                                " ON ST_Voter.V_ID = ST_Response.V_ID) ON ST_RosterRow.RR_ID = ST_Voter.RR_ID";
                else
                    sql += " FROM ST_Voter INNER JOIN (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID)" +
                                " ON ST_Voter.V_ID = ST_Response.V_ID";

                // Format pads a numeric keypad ID to twelve digits, so IDs sort by value (for
                // example 9 before 10) rather than as text.
                sql += " WHERE (((ST_Topic.TT_ID) In (" + responseType + ")) AND ((Len([ST_Topic].[T_ID]))<12)) GROUP BY ST_Response.V_ID" +
                             " ORDER BY First(Format(ST_Voter.V_KeypadID, '000000000000'));";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];

                bool beRosterEnabled = Roster.RosterEnabled;

                int userIDCol = -1;
                List<int> lstShowCol = new List<int>();
                if (beRosterEnabled)
                {
                    // UIDCol names a roster column. Its ColumnIndex is stored, and cells are later
                    // read at userIDCol - 1. -1 means no such column.
                    if (GlobalInfo.response.UIDCol.Length > 0)
                    {
                        for (int k = 0; k < Roster.Columns.Count; k++)
                        {
                            if (Roster.Columns[k].ColumnName == GlobalInfo.response.UIDCol)
                            {
                                userIDCol = Roster.Columns[k].ColumnIndex;
                                break;
                            }
                        }
                    }

                    if (GlobalInfo.response.ShowReportCol.Length > 0)
                    {
                        // ShowReportCol is a "||"-separated list of column names. Matching columns
                        // are added in roster column order, not in list order.
                        string[] sa = GlobalInfo.response.ShowReportCol.Split(new string[] { "||" }, StringSplitOptions.None);
                        for (int k = 0; k < Roster.Columns.Count; k++)
                        {
                            if (sa.Contains(Roster.Columns[k].ColumnName))
                            {
                                lstShowCol.Add(Roster.Columns[k].ColumnIndex);
                            }
                        }
                    }
                }

                //遍历名单
                if (beRosterEnabled)
                {
                    // Placeholders are built from RosterList.RosterLoad, so roster members who
                    // never answered still appear with zero score.
                    for (int i = 0; i < RosterList.RosterLoad.Rows.Count; i++)
                    {
                        RosterRow row = RosterList.RosterLoad.Rows[i];

                        VoterScorePar vs = new VoterScorePar();
                        // The negated RowID is used both as the ID and as the key, keeping
                        // placeholders apart from database V_IDs.
                        vs.VoterID = - row.RowID;
                        vs.KeyID = row.Cells[0];
                        vs.RosterID = row.RowID;
                        vs.ScoreSum = 0;
                        vs.CorrectSum = 0;
                        vs.RowIndex = row.RowIndex;

                        if (RosterList.RosterLoad.Columns.Count > 1) vs.Name = row.Cells[1];
                        // The UID is read only when that column exists in the loaded roster.
                        if (userIDCol != -1 && RosterList.RosterLoad.Columns.Count >= userIDCol) vs.UID = row.Cells[userIDCol - 1];

                        vs.LstShowCol = lstShowCol;

                        string key = (-row.RowID).ToString();
                        if(!result.ContainsKey(key)) result.Add(key, vs);
                    }
                }

                // result2 starts as a copy of the placeholders. result itself is left unchanged
                // and serves as the lookup table from roster row to placeholder.
                if(result.Count > 0) result2 = result.ToDictionary(o => o.Key, o => o.Value);
                
                //遍历答卷
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string key = row["V_ID"].ToString();

                    VoterScorePar vs = new VoterScorePar();
                    vs.VoterID = GeneralLib.ConvertOper.Convert(key).ToInt;
                    vs.KeyID = row["V_KeypadID_First"].ToString();
                    vs.RosterID = GeneralLib.ConvertOper.Convert(row["RR_ID_First"].ToString()).ToInt;
                    vs.ScoreSum = GeneralLib.ConvertOper.Convert(row["R_Score_Sum"].ToString()).ToDouble;
                    vs.CorrectSum = GeneralLib.ConvertOper.Convert(row["R_Correct_Sum"].ToString()).ToInt;

                    // A response row finds its placeholder through the negated RR_ID and takes
                    // over the placeholder's RowIndex, so the roster order decides the report row.
                    // Voters without a roster row use their position in the query instead. For
                    // example, V_ID 42 with RR_ID 5 takes the RowIndex of placeholder "-5".
                    string key1 = (-vs.RosterID).ToString();
                    if (result.ContainsKey(key1))
                        vs.RowIndex = result[key1].RowIndex;
                    else
                        vs.RowIndex = i + 1;

                    if (beRosterEnabled)
                    {
                        // Name and UID come from the voter's roster row, looked up by RosterID.
                        if (Roster.Columns.Count > 1) vs.Name = Roster.Rows[vs.RosterID.ToString()].Cells[1];
                        if (userIDCol != -1 && Roster.Columns.Count >= userIDCol) vs.UID = Roster.Rows[vs.RosterID.ToString()].Cells[userIDCol - 1];

                        vs.LstShowCol = lstShowCol;
                    }

                    // Removing the placeholder before adding the real entry means each roster
                    // member appears once.
                    if (result2.ContainsKey(key1))
                    {
                        result2.Remove(key1);
                    }


                    if(!result2.ContainsKey(key))result2.Add(key, vs);
                }
                GlobalInfo.DBOperation.CloseDataSet();

                if(result2.Count > 0)
                {
                    // OrderByDescending is stable, so voters with equal scores keep their relative
                    // order.
                    result3 = result2.OrderByDescending(o => o.Value.ScoreSum).ToDictionary(o => o.Key, p => p.Value);

                    // Competition ranking: a score equal to the previous one repeats the previous
                    // rank, otherwise the rank equals the position. For example, 90, 90, 80 gives
                    // 1, 1, 3.
                    int rank = 0, lastRank = 0;
                    double lastScore = 0;
                    foreach (var v in result3)
                    {
                        rank++;
                        if (rank > 1)
                        {
                            if (v.Value.ScoreSum == lastScore) v.Value.Rank = lastRank;
                            else v.Value.Rank = rank;
                        }
                        else v.Value.Rank = rank;

                        lastRank = v.Value.Rank;
                        lastScore = v.Value.ScoreSum;

                        // result3 holds the same objects as result2, so the rank is visible
                        // through result2, which is returned unsorted.
                        result2[v.Key].Rank = v.Value.Rank;
                    }
                }


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result2;
        }

        /// <summary>
        /// 统计结果--Excel报表
        /// 成员相关
        /// </summary>
        /// <param name="slideIDs"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, VoterResultPar>> GetVoterResultPar(string slideIDs)
        {
            // Answers per topic and voter for an explicit list of topic IDs. The first row of each
            // topic/voter pair is kept and later ones are ignored.
            Dictionary<string, Dictionary<string, VoterResultPar>> result = new Dictionary<string, Dictionary<string, VoterResultPar>>();
            try
            {
                // R_KeypadID is taken from the response row itself, not from ST_Voter.
                string sql = "SELECT ST_Topic.T_Index, ST_Response.T_ID, ST_Response.V_ID, ST_Response.R_Result, ST_Response.R_Speed, ST_Response.R_Correct," +
                             " ST_Response.R_Score, ST_Response.R_KeypadID";  //R_KeypadID,修改2018/10/30,避免更改名单匹配丢失

                if (Roster.RosterEnabled)
                    sql += " FROM (ST_RosterRow INNER JOIN ST_Voter ON ST_RosterRow.RR_ID = ST_Voter.RR_ID) INNER JOIN" +
                                " (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID) ON ST_Voter.V_ID = ST_Response.V_ID";
                else
                    sql += " FROM ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID";

                //ID确保能够区分不同类型题目的答案
                if (slideIDs.IndexOf("'") < 0)
                {
                    // Without quotes each ID is wrapped in them; for example "256,257" becomes
                    // "'256','257'". A list that already contains a quote is used unchanged.
                    string[] sa = slideIDs.Split(',');
                    for (int i = 0; i < sa.Length; i++) sa[i] = "'" + sa[i] + "'";
                    slideIDs = string.Join(",", sa);
                }

                // This query has no Len(T_ID) filter; rows come ordered by slide index and topic.
                sql += " WHERE (((ST_Topic.T_ID) In (" + slideIDs + ")))"
                     + " ORDER BY ST_Topic.T_Index, ST_Response.T_ID;";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string voterID = row["V_ID"].ToString();
                    if (!result.ContainsKey(topicID)) result.Add(topicID, new Dictionary<string, VoterResultPar>());
                    if (!result[topicID].ContainsKey(voterID))
                    {
                        VoterResultPar vp = new VoterResultPar();
                        vp.TopicID = row["T_ID"].ToString();
                        vp.TopicIndex = GeneralLib.ConvertOper.Convert(row["T_Index"].ToString()).ToInt;
                        vp.VoterID = GeneralLib.ConvertOper.Convert(voterID).ToInt;
                        vp.KeyID = row["R_KeypadID"].ToString();
                        // Trailing commas are trimmed, so "2,4," is stored as "2,4".
                        vp.Result = row["R_Result"].ToString().TrimEnd(new char[] { ',' });
                        vp.Speed = GeneralLib.ConvertOper.Convert(row["R_Speed"].ToString()).ToDouble;
                        vp.CorrectCount = GeneralLib.ConvertOper.Convert(row["R_Correct"].ToString()).ToInt;
                        vp.Score = GeneralLib.ConvertOper.Convert(row["R_Score"].ToString()).ToDouble;
                        result[topicID].Add(voterID, vp);
                    }
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }

        /// <summary>
        /// PPT里的概略统计
        /// 统计结果--Excel报表
        /// 成员相关
        /// </summary>
        /// <param name="responseType"></param>
        /// <returns></returns>
        public static Dictionary<string, Dictionary<string, VoterResultPar>> GetVoterResultPar(string responseType, Dictionary<string, TopicReusultPar> dicTopicResult = null)
        {
            // Same answers selected by topic type. A call with only one string argument binds to
            // the slideIDs overload, so this one is reached only when a second argument, even
            // null, is given.
            Dictionary<string, Dictionary<string, VoterResultPar>> result = new Dictionary<string, Dictionary<string, VoterResultPar>>();
            try
            {
                string sql = "SELECT ST_Topic.T_Index, ST_Response.T_ID, ST_Response.V_ID, ST_Response.R_Result, ST_Response.R_Speed, ST_Response.R_Correct," +
                             " ST_Response.R_Score, ST_Response.R_KeypadID";  //R_KeypadID,修改2018/10/30,避免更改名单匹配丢失

                if (Roster.RosterEnabled)
                    sql += " FROM (ST_RosterRow INNER JOIN ST_Voter ON ST_RosterRow.RR_ID = ST_Voter.RR_ID) INNER JOIN" +
                                " (ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID) ON ST_Voter.V_ID = ST_Response.V_ID";
                else
                    sql += " FROM ST_Topic INNER JOIN ST_Response ON ST_Topic.T_ID = ST_Response.T_ID";

                sql += " WHERE (((ST_Topic.TT_ID) In (" + responseType + ")) AND ((Len([ST_Topic].[T_ID]))<12))"
                     + " ORDER BY ST_Topic.T_Index, ST_Response.T_ID;";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];

                // The replacement text for anonymous topics is read once from the language file,
                // with a built-in default.
                string s_noName = GlobalInfo.SysLanguage.LPT.ReadString("ucResponsePara", "rbtNameModeOff", "不记名");

                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string voterID = row["V_ID"].ToString();
                    if (!result.ContainsKey(topicID)) result.Add(topicID, new Dictionary<string, VoterResultPar>());
                    if (!result[topicID].ContainsKey(voterID))
                    {
                        VoterResultPar vp = new VoterResultPar();
                        vp.TopicID = row["T_ID"].ToString();
                        vp.TopicIndex = GeneralLib.ConvertOper.Convert(row["T_Index"].ToString()).ToInt;
                        vp.VoterID = GeneralLib.ConvertOper.Convert(voterID).ToInt;
                        vp.KeyID = row["R_KeypadID"].ToString();
                        vp.Result = row["R_Result"].ToString().TrimEnd(new char[] { ',' });

                        if(dicTopicResult != null)
                        {
                            if(dicTopicResult.ContainsKey(vp.TopicID))
                            {
                                // For topics with NameMode 0 the answer is hidden behind the
                                // localized text, while speed, correctness and score stay.
                                if (dicTopicResult[vp.TopicID].NameMode == 0) vp.Result = s_noName;
                            }
                        }

                        vp.Speed = GeneralLib.ConvertOper.Convert(row["R_Speed"].ToString()).ToDouble;
                        vp.CorrectCount = GeneralLib.ConvertOper.Convert(row["R_Correct"].ToString()).ToInt;
                        vp.Score = GeneralLib.ConvertOper.Convert(row["R_Score"].ToString()).ToDouble;
                        result[topicID].Add(voterID, vp);
                    }
                }
                GlobalInfo.DBOperation.CloseDataSet();


            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            return result;
        }


        /// <summary>
        /// 报表导出--正确率统计
        /// </summary>
        public static void ExportReportCorrectRate()
        {
            // Builds a correct-rate sheet: a four-row header, then one block per topic with a
            // merged title, a row per option with count and percentage, and a row for the number
            // of submissions. Rows of correct options are coloured green.
            try
            {
                object[,] exportArray = null;
                // The roster is loaded first because voterCount below is replaced by the roster
                // size when the roster is on.
                if (Roster.RosterEnabled) Roster.LoadRoster();

                string responseType = cResponseType;
                Dictionary<string, Dictionary<string, string>> dicTopicPar = GetTopicPar(responseType);
                Dictionary<string, Dictionary<string, double>> dicTopicOption = GetTopicResultOption(responseType, null);
                // All three lookups use the same type list, so every topic in dicTopicResult also
                // has responses in dicTopicOption.
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnReportCorrectRate.Label);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int row1 = 0, row2 = 0;

                // Nine columns: the title in column 1, the option label and text in columns 2 and
                // 3, and the count and percentage in columns 8 and 9.
                int expCols = 9, symbolRow = 0;

                double rowHeight = (double)sheet.Rows.RowHeight;
                Microsoft.Office.Interop.Excel.Range range = null;
                // The header array's fourth row carries only the captions of the count and
                // percentage columns.
                exportArray = new Object[4, expCols];
                exportArray[0, 0] = Globals.Ribbons.rbTorteNixARS.btnReportCorrectRate.Label;
                exportArray[1, 0] = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                exportArray[2, 0] = DateTime.Now.ToString();
          
                symbolRow = 3;
                exportArray[symbolRow, 7] = LanguageText.NumberCount;
                exportArray[symbolRow, 8] = LanguageText.NumberPercent;

                // The returned row number is treated as the last row written; each block starts
                // one row after it.
                row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);
                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, expCols);
                GeneralLib.ExcelOper.MergeCells(range);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                range = GeneralLib.ExcelOper.GetRange(sheet, row2, 1, row2, expCols);
                GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);

                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    // OptionCount, VoterCount and CorrectAnswer are read without a key check, so a
                    // topic missing any of them throws and the outer catch ends the report.
                    int selectCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["OptionCount"]).ToInt;
                    int voterCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["VoterCount"]).ToInt;
                    // With the roster on, percentages use the roster size instead of the stored
                    // VoterCount.
                    if (Roster.RosterEnabled) voterCount = Roster.Rows.Count;
                    string answer = dicTopicPar[d.TopicID]["CorrectAnswer"];

                    // Block size: a title row, one row per option and a submitted row.
                    exportArray = new Object[selectCount + 2, expCols];
                    string title = d.Index + ". " + d.Title;
                    // The correct rate is appended on a second title line only when the topic has
                    // a correct answer.
                    if (answer.Length > 0) title += "\r\n" + LanguageText.CorrectRate + ":" + GeneralLib.ConvertOper.GetPercent(d.CorrectCount, voterCount);

                    exportArray[0, 0] = title;
                    for (int i = 1; i <= selectCount; i++)
                    {
                        exportArray[i, 1] = PPTOper.FormatNumABC(i, true);
                        exportArray[i, 2] = dicTopicPar[d.TopicID]["OptionText_" + i];
                        string optionNo = i.ToString();
                        // An option nobody chose still gets a row with 0 and its percentage.
                        if (dicTopicOption[d.TopicID].ContainsKey(optionNo))
                        {
                            double optionCount = dicTopicOption[d.TopicID][optionNo];
                            exportArray[i, 7] = optionCount;
                            exportArray[i, 8] = GeneralLib.ConvertOper.GetPercent(optionCount, voterCount);
                        }
                        else
                        {
                            //选项没有选择的情况
                            exportArray[i, 7] = 0;
                            exportArray[i, 8] = GeneralLib.ConvertOper.GetPercent(0, voterCount);
                        }
                    }

                    // Every topic in dicTopicResult had response rows, and every response row
                    // creates the VotedCount key, so this lookup finds a value.
                    double votedCount = dicTopicOption[d.TopicID][KeyVotedCount];
                    exportArray[selectCount + 1, 7] = votedCount;
                    exportArray[selectCount + 1, 8] = GeneralLib.ConvertOper.GetPercent(votedCount, voterCount);


                    row1 = row2 + 1;
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row1, 1);
                    // row2 moves one past the block, so the next block starts after a blank row.
                    row2++;
                    range = GeneralLib.ExcelOper.GetRange(sheet, row1, 1, row1, expCols);
                    // The title row grows by one line height for each line in the title, which has
                    // two lines when a correct rate is shown.
                    range.RowHeight = rowHeight * GeneralLib.ConvertOper.GetStrRows(exportArray[0, 0].ToString());
                    GeneralLib.ExcelOper.MergeCells(range);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);

                    if (answer.Length > 0)
                    {
                        // Adding a trailing comma lets each option be found as "i,". For example,
                        // answer "1,3" becomes "1,3," and rows 1 and 3 are coloured.
                        string s = answer + ",";
                        for (int i = 1; i <= selectCount; i++)
                        {
                            if (s.Contains(i + ","))
                            {
                                // Option i is i rows below the block's title row.
                                int rowt = row1 + i;
                                range = GeneralLib.ExcelOper.GetRange(sheet, rowt, 1, rowt, expCols);
                                GeneralLib.ExcelOper.SetRangeColor(range, ColorOk);
                            }
                        }
                    }

                    // The border range begins at the blank row before the block.
                    range = GeneralLib.ExcelOper.GetRange(sheet, row1 - 1, 1, row2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);
                }
                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;

                GeneralLib.ExcelOper.SetFontName(sheet);
                // Freezing at row 5 keeps the header rows in view while scrolling.
                GeneralLib.ExcelOper.FreezeSheet(sheet, 5, 1);

                exl.ShowExcel(false);

                

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }


        /// <summary>
        /// 报表导出--问题分析
        /// </summary>
        public static void ExportReportQuestion()
        {
            // An empty file name makes the other overload show the workbook instead of saving it.
            ExportReportQuestion("");
        }

        /// <summary>
        /// 报表导出--问题分析
        /// </summary>
        public static void ExportReportQuestion(string fileSave)
        {
            // Builds a three-column question report: one block per topic with type and correct
            // rate in the title row, option counts or scores, and percentages. The percentage base
            // is chosen by each topic's DataPercentBase parameter.
            try
            {
                object[,] exportArray = null;
                if (Roster.RosterEnabled) Roster.LoadRoster();

                string responseType = cResponseType;
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                // The last assignment wins, so these types are the ones queried.
                responseType = "'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade'";
                Dictionary<string, Dictionary<string, string>> dicTopicPar = GetTopicPar(responseType);

                Dictionary<string, int> dicRateCol = new Dictionary<string, int>();
                // VoteRateCol names a roster column. Its position k in Roster.Columns becomes the
                // topic's Cells index for weighting. Position 0 cannot be used, because 0 means
                // unweighted.
                foreach (var pair in dicTopicPar)
                {
                    if (pair.Value.ContainsKey("VoteRateCol"))
                    {
                        if (!dicRateCol.ContainsKey(pair.Key))
                        {
                            string rateCol = pair.Value["VoteRateCol"];
                            int rateCol2 = 0;
                            for (int k = 0; k < Roster.Columns.Count; k++)
                            {
                                if (Roster.Columns[k].ColumnName == rateCol)
                                {
                                    rateCol2 = k;
                                    break;
                                }
                            }
                            if (rateCol2 > 0) dicRateCol.Add(pair.Key, rateCol2);
                        }
                    }
                }


                // Passing dicRateCol makes counts of weighted topics sums of roster values.
                Dictionary<string, Dictionary<string, double>> dicTopicOption = GetTopicResultOption(responseType, dicRateCol);
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnReportQuestion.Label);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int row1 = 0, row2 = 0;

                double rowHeight = (double)sheet.Rows.RowHeight;
                Microsoft.Office.Interop.Excel.Range range = null;


                int expCols = 3, symbolRow = 0;
                // OEM builds of type oemOptionMaker get a fifth header row with the operator name,
                // which shifts nothing else because each block is placed from the returned row.
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray = new Object[5, expCols];
                else exportArray = new Object[4, expCols];

                exportArray[0, 0] = Globals.Ribbons.rbTorteNixARS.btnReportQuestion.Label;
                exportArray[1, 0] = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                exportArray[2, 0] = DateTime.Now.ToString();
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray[3, 0] = LanguageText.OpratorHead + ARSClass.APanel.GetPptOperatorName();

                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 4, 1, 4, expCols);
                    GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                }
                // Text format on the first column of the top three rows keeps the title, file path
                // and date as written.
                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 3, 1);
                GeneralLib.ExcelOper.SetRangeFormat(range, "@");

                // row1 ends up one past the header, and each block starts at row1 + 1.
                row1 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);
                row1++;

                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    int selectCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["OptionCount"]).ToInt;
                    // DataPercentBase, VoterCount and SubmitCount are read without a key check, so
                    // a topic missing one throws and ends the report through the outer catch.
                    string voterCountType = dicTopicPar[d.TopicID]["DataPercentBase"];
                    double voterCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["VoterCount"]).ToDouble;
                    double submitCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["SubmitCount"]).ToDouble;
                    

                    int expRows = selectCount;
                    // totalCouont keeps the stored VoterCount, so the correct rate uses it
                    // whatever DataPercentBase says.
                    double totalCouont = voterCount;

                    // The counted VotedCount replaces the stored SubmitCount whenever it exists,
                    // which is the case for every topic listed here.
                    if (dicTopicOption[d.TopicID].ContainsKey("VotedCount"))
                        submitCount = dicTopicOption[d.TopicID][KeyVotedCount];

                    // "crResponse": percentages are taken over submissions only, so voterCount
                    // ends equal to submitCount.
                    if (voterCountType == "crResponse")
                    {
                        if (dicTopicOption[d.TopicID].ContainsKey("VotedCount")) voterCount = dicTopicOption[d.TopicID]["VotedCount"];
                        voterCount = submitCount;
                    }

                    // "crParticipant": the weighted roster total is used when GetTopicResultOption
                    // produced one. Otherwise the stored VoterCount stays.
                    if (voterCountType == "crParticipant")
                    {
                        if (dicTopicOption[d.TopicID].ContainsKey("VoterCount")) voterCount = dicTopicOption[d.TopicID]["VoterCount"];
                    }

                    if (voterCountType == "crParticipant")
                    {
                        // Only "crParticipant" adds a "not submitted" row.
                        expRows++;
                    }
                    // For example, 30 participants and 24 submissions leave 6 not submitted.
                    double unSubmiteCount = voterCount - submitCount;

                    string answer = dicTopicPar[d.TopicID]["CorrectAnswer"];
                    // Rows: title, caption, one per option, a submitted row, and the not-submitted
                    // row when expRows was raised.
                    exportArray = new Object[expRows + 3, expCols];
                    string title = d.Index + ". " + d.Title;


                    exportArray[0, 0] = title;

                    ResponseType rType = GeneralLib.EnumName<ResponseType>.GetEnum(d.Type);
                    string rTitle = PPTOper.GetTitle(rType);

                    exportArray[0, 1] = LanguageText.ResponseType + ": " + rTitle;
                    if (answer.Length > 0)
                        exportArray[0, 2] = LanguageText.CorrectRate + ": " + GeneralLib.ConvertOper.GetPercent(d.CorrectCount, totalCouont);

                    bool scoreMode = false;
                    // Score mode applies only to Order topics with ScoreMode 1; their rows show
                    // option scores instead of counts.
                    if (d.Type == "Order") if (d.ScoreMode == 1) scoreMode = true;
                    bool beRate = false;
                    // A non-empty VoteRateCol switches the count caption to the weighted wording.
                    if (dicTopicPar[d.TopicID].ContainsKey("VoteRateCol")) beRate = !(string.IsNullOrEmpty(dicTopicPar[d.TopicID]["VoteRateCol"]));
                    string sNameCount = LanguageText.NumberCount;
                    if (beRate) sNameCount = LanguageText.NumberCountRate;

                    exportArray[1, 0] = GlobalInfo.SysLanguage.LPT.ReadString("FrmCanVoteSlideResult", "lvwOption_1", "选项内容");
                    exportArray[1, 1] = scoreMode ? LanguageText.Score : sNameCount;
                    exportArray[1, 2] = LanguageText.NumberPercent;
                    if (scoreMode)
                    {
                        for (int i = 1; i <= selectCount; i++)
                        {
                            int rowt = i + 1;
                            exportArray[rowt, 0] = PPTOper.FormatNumABC(i, true) + ". " + dicTopicPar[d.TopicID]["OptionText_" + i];
                            string optionNo = i.ToString();
                           if(d.OptionScore != null && d.OptionScore.ContainsKey(optionNo))
                            {
                                double optionScore = d.OptionScore[optionNo];
                                exportArray[rowt, 1] = optionScore;
                                // In score mode the percentage is the share of OptionScoreSum; for
                                // example, scores 5, 3 and 2 give 50%, 30% and 20%.
                                exportArray[rowt, 2] = GeneralLib.ConvertOper.GetPercent(optionScore, d.OptionScoreSum);
                            }
                            else
                            {
                                //选项没有选择的情况
                                exportArray[rowt, 1] = 0;
                                exportArray[rowt, 2] = GeneralLib.ConvertOper.GetPercent(0, voterCount);
                            }
                        }
                    }
                    else
                    {
                        for (int i = 1; i <= selectCount; i++)
                        {
                            int rowt = i + 1;
                            exportArray[rowt, 0] = PPTOper.FormatNumABC(i, true) + ". " + dicTopicPar[d.TopicID]["OptionText_" + i];
                            string optionNo = i.ToString();
                            if (dicTopicOption[d.TopicID].ContainsKey(optionNo))
                            {
                                double optionCount = dicTopicOption[d.TopicID][optionNo];
                                exportArray[rowt, 1] = optionCount;
                                exportArray[rowt, 2] = GeneralLib.ConvertOper.GetPercent(optionCount, voterCount);
                            }
                            else
                            {
                                //选项没有选择的情况
                                exportArray[rowt, 1] = 0;
                                exportArray[rowt, 2] = GeneralLib.ConvertOper.GetPercent(0, voterCount);
                            }
                        }
                    }

                    // The submitted row sits right after the last option.
                    exportArray[selectCount + 2, 0] = sNameCount;
                    exportArray[selectCount + 2, 1] = submitCount;
                    exportArray[selectCount + 2, 2] = GeneralLib.ConvertOper.GetPercent(submitCount, voterCount);

                    if (voterCountType == "crParticipant")
                    {
                        // The not-submitted row follows the submitted row.
                        int rowt = expRows + 2;
                        exportArray[rowt, 0] = GlobalInfo.SysLanguage.LPT.ReadString("FrmVoteDetail", "lblNoPress_UnResponse", "未提交");
                        exportArray[rowt, 1] = unSubmiteCount;
                        exportArray[rowt, 2] = GeneralLib.ConvertOper.GetPercent(unSubmiteCount, voterCount);
                    }

                    int colt = 3;
                    // Percent format is applied to column 3 before the data is written. It starts
                    // at the first option row (title at row1 + 1, caption at row1 + 2) and covers
                    // OptionResult.Count + 1 rows.
                    range = GeneralLib.ExcelOper.GetRange(sheet, row1 + 3, colt, row1 + 3 + d.OptionResult.Count, colt);
                    GeneralLib.ExcelOper.SetRangeFormat(range, "0.00%");

                    row2 = row1 + 1;
                    // row2 is the block's title row and row1 is moved past the block.
                    row1 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row2, 1);
                    row1++;

                    // The caption row is one below the title.
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 + 1, 1, row2 + 1, expCols);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);

                    if (answer.Length > 0)
                    {
                        string s = answer + ",";
                        for (int i = 1; i <= selectCount; i++)
                        {
                            if (s.Contains(i + ","))
                            {
                                // Option i is i + 1 rows below the title, because of the caption
                                // row.
                                int rowt = row2 + i + 1;
                                range = GeneralLib.ExcelOper.GetRange(sheet, rowt, 1, rowt, expCols);
                                GeneralLib.ExcelOper.SetRangeColor(range, ColorOk);
                            }
                        }
                    }

                    range = GeneralLib.ExcelOper.GetRange(sheet, row2, 1, row2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom);

                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 + 1, 1, row2 + 1, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom);
                    // The submitted row is the last row written, or the row before it when a
                    // not-submitted row follows.
                    if (voterCountType == "crParticipant")
                        range = GeneralLib.ExcelOper.GetRange(sheet, row1 - 2, 1, row1 - 2, expCols);
                    else
                        range = GeneralLib.ExcelOper.GetRange(sheet, row1 - 1, 1, row1 - 1, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop);
                }

                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);
                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;

                GeneralLib.ExcelOper.SetFontName(sheet);

                // With no file name the workbook is shown; otherwise it is saved to fileSave.
                if (string.IsNullOrEmpty(fileSave))
                    exl.ShowExcel(true);
                else
                    exl.SaveExcel(fileSave, true);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportReportQuestionDetailPic(Microsoft.Office.Interop.PowerPoint.Presentation pres, string fileSave = "")
        {
            // For each question slide it places a PNG of the slide and a screenshot of its result
            // window on one sheet, 58 rows per slide with a page break after each. A progress form
            // tracks the slides.
            FrmProgress frm = new FrmProgress();

            try
            {
                frm.TopMost = true;
                frm.proBar.Minimum = 0;
                // One progress step for starting Excel plus one for each slide.
                frm.proBar.Maximum = 1 + pres.Slides.Count;
                frm.proBar.Value = 0;
                frm.Show();

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                frm.proBar.Value += 1;

                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);

                //页边距
                double margin = exl.app.InchesToPoints(0.3);
                sheet.PageSetup.TopMargin = margin;
                sheet.PageSetup.BottomMargin = margin;
                sheet.PageSetup.LeftMargin = margin;
                sheet.PageSetup.RightMargin = margin;
                sheet.PageSetup.CenterHorizontally = true;
                sheet.PageSetup.CenterVertically = true;

                // Images are written to APP_DIR\Temp, which is created when missing.
                string dir = GlobalInfo.APP_DIR + "\\Temp\\";
                if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);

                int iRow = 1;


                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in pres.Slides)
                {
                    ResponseType slideType = PPTOper.GetSlideType(slide);
                    // Only slides with a question type are exported; chart, ranking, operator and
                    // comparison slides are skipped.
                    if (slideType != default(ResponseType) && slideType != ResponseType.None && slideType != ResponseType.OperatorSlide &&
                        slideType != ResponseType.ScoreRankChart && slideType != ResponseType.ScoreRankGroupChart && slideType != ResponseType.ScoreRankGroupMVP &&
                        slideType != ResponseType.SlideCompChart && slideType != ResponseType.SlideCompGroup && slideType != ResponseType.CompVote)
                    {
                        // The file is named after the slide position, and an older file of that
                        // name is deleted before the export.
                        string filename = GlobalInfo.APP_DIR + "\\Temp\\" + slide.SlideIndex + ".png";
                        if (System.IO.File.Exists(filename)) System.IO.File.Delete(filename);
                        // The slide is exported at its master's width and height.
                        slide.Export(filename, "png", (int)slide.Design.SlideMaster.Width, (int)slide.Design.SlideMaster.Height);

                        Microsoft.Office.Interop.Excel.Range range = GeneralLib.ExcelOper.GetRange(sheet, iRow, 1, iRow, 10);

                        float width1 = 470;
                        float width = width1;
                        // The picture is 470 points wide and keeps the slide's aspect ratio; for
                        // example, a 960×540 master gives 470×264.375.
                        float height = slide.Design.SlideMaster.Height * width / slide.Design.SlideMaster.Width;
                        float left = 3;
                        // The picture's top edge is one point below the top of the slide's first
                        // row.
                        float top = GeneralLib.ConvertOper.Convert(range.Top + "").ToFloat + 1;

                        sheet.Shapes.AddPicture(filename, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, left, top, width, height);

                        // The shared response state is pointed at this slide and its results are
                        // loaded before FrmVoteDetail is created for it.
                        slide.Select();
                        GlobalInfo.response.CurrentSlide = slide;
                        GlobalInfo.response.TagSet.Tags = slide.Tags;
                        GlobalInfo.response.LoadTopicResult(slide.SlideID.ToString(), slideType);

                        FrmVoteDetail frmVD = new FrmVoteDetail(slide);
                        frmVD.Show();
                        // Fixed size, centred on the primary screen's working area.
                        frmVD.Size = new Size(1024, 730);

                        int frmMainWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                        int frmMainHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;

                        frmVD.Location = new Point((frmMainWidth - frmVD.Width) / 2, (frmMainHeight - frmVD.Height) / 2);

                        frmVD.InitSignInMode();
                        frmVD.InitMap(true);
                        frmVD.CloseIsHide = false;

                        // The last entry of cboShowData is selected when there is one.
                        if (frmVD.cboShowData.Items.Count > 0)
                            frmVD.cboShowData.SelectedIndex = frmVD.cboShowData.Items.Count - 1;

                        // A short pause before the screen copy.
                        GeneralLib.TimerCount.Delay(100);

                        int frmW = frmVD.Width - 6;
                        int frmH = frmVD.Height - 6;
                        Bitmap bitmap = new Bitmap(frmW, frmH);
                        Graphics g = System.Drawing.Graphics.FromImage(bitmap);
                        // CopyFromScreen copies screen pixels, so the capture shows whatever is
                        // visible at the form's location at that moment.
                        g.CopyFromScreen(new Point(frmVD.Location.X + 7, frmVD.Location.Y), new Point(0, 0), new Size(frmW - 8, frmH - 1));

                        IntPtr dc1 = g.GetHdc();
                        g.ReleaseHdc(dc1);

                        filename = GlobalInfo.APP_DIR + "\\Temp\\" + slide.SlideIndex + "d.png";
                        // The capture is saved as "<index>d.png" next to the slide image.
                        using (System.IO.FileStream fs = System.IO.File.Create(filename)) bitmap.Save(fs, System.Drawing.Imaging.ImageFormat.Png);
                        g.Dispose();
                        bitmap.Dispose();

                        // The capture goes 3 points below the slide picture.
                        float top2 = height + 3;

                        width = width1;
                        // The capture is also 470 wide, scaled by the form's aspect ratio;
                        // 1024×730 gives about 335.
                        height = width * frmVD.Height / frmVD.Width;
                        left = 3;
                        sheet.Shapes.AddPicture(filename, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, left, top + top2, width, height);

                        frmVD.Close();

                        // The page break goes on the band's last row, iRow + 57, and the next
                        // slide starts 58 rows lower.
                        Microsoft.Office.Interop.Excel.Range xlRange = sheet.Rows[iRow + 58 - 1, Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                        xlRange.PageBreak = 1;

                        iRow += 58;
                    }


                    // The progress form is shown and activated again after each slide, since
                    // result windows opened and closed in front of it.
                    frm.Show();
                    frm.Activate();
                    frm.proBar.Value += 1;
                }

                // A vertical page break before column 11 keeps the ten-column band within one page
                // width.
                Microsoft.Office.Interop.Excel.Range xlRange2 = sheet.Columns[11, Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                xlRange2.PageBreak = 1;

                // The loop left the shared response state on the last exported slide, so it is
                // reset to the slide open in the editor.
                Microsoft.Office.Interop.PowerPoint.Slide activeSlide = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
                GlobalInfo.response.CurrentSlide = activeSlide;
                GlobalInfo.response.TagSet.Tags = activeSlide.Tags;
                ResponseType activeSlideType = PPTOper.GetSlideType(activeSlide);
                GlobalInfo.response.LoadTopicResult(activeSlide.SlideID.ToString(), activeSlideType);

                if (string.IsNullOrEmpty(fileSave))
                    exl.ShowExcel(true);
                else
                    exl.SaveExcel(fileSave, false);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }

            // The progress form is closed after the try block, so it also closes after a logged
            // exception.
            if (frm != null && !frm.IsDisposed)
            {
                frm.Close();
                frm = null;
            }
        }

        /// <summary>
        /// 报表导出--问题分析
        /// </summary>
        public static void ExportReportQuestion_Old()
        {
            // Builds the same nine-column block layout as ExportReportCorrectRate under the
            // question-report title, without page orientation or font settings.
            try
            {
                object[,] exportArray = null;
                if (Roster.RosterEnabled) Roster.LoadRoster();

                string responseType = cResponseType;
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                responseType = "'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade'";
                Dictionary<string, Dictionary<string, string>> dicTopicPar = GetTopicPar(responseType);
                Dictionary<string, Dictionary<string, double>> dicTopicOption = GetTopicResultOption(responseType, null);
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnReportQuestion.Label);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int row1 = 0, row2 = 0;

                int expCols = 9, symbolRow = 0;

                double rowHeight = (double)sheet.Rows.RowHeight;
                Microsoft.Office.Interop.Excel.Range range = null;
                exportArray = new Object[4, expCols];
                exportArray[0, 0] = Globals.Ribbons.rbTorteNixARS.btnReportQuestion.Label;
                exportArray[1, 0] = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                exportArray[2, 0] = DateTime.Now.ToString();

                symbolRow = 3;
                exportArray[symbolRow, 7] = LanguageText.NumberCount;
                exportArray[symbolRow, 8] = LanguageText.NumberPercent;

                row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);
                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, expCols);
                GeneralLib.ExcelOper.MergeCells(range);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                range = GeneralLib.ExcelOper.GetRange(sheet, row2, 1, row2, expCols);
                GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);

                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    int selectCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["OptionCount"]).ToInt;
                    int voterCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["VoterCount"]).ToInt;
                    // With the roster on, percentages use the roster size.
                    if (Roster.RosterEnabled) voterCount = Roster.Rows.Count;
                    string answer = dicTopicPar[d.TopicID]["CorrectAnswer"];

                    exportArray = new Object[selectCount + 2, expCols];
                    string title = d.Index + ". " + d.Title;
                    if (answer.Length > 0) title += "\r\n" + LanguageText.CorrectRate + ":" + GeneralLib.ConvertOper.GetPercent(d.CorrectCount, voterCount);

                    exportArray[0, 0] = title;
                    for (int i = 1; i <= selectCount; i++)
                    {
                        exportArray[i, 1] = PPTOper.FormatNumABC(i, true);
                        exportArray[i, 2] = dicTopicPar[d.TopicID]["OptionText_" + i];
                        string optionNo = i.ToString();
                        if (dicTopicOption[d.TopicID].ContainsKey(optionNo))
                        {
                            double optionCount = dicTopicOption[d.TopicID][optionNo];
                            exportArray[i, 7] = optionCount;
                            exportArray[i, 8] = GeneralLib.ConvertOper.GetPercent(optionCount, voterCount);
                        }
                        else
                        {
                            //选项没有选择的情况
                            exportArray[i, 7] = 0;
                            exportArray[i, 8] = GeneralLib.ConvertOper.GetPercent(0, voterCount);
                        }
                    }

                    // The VotedCount key exists for every topic listed, since each had response
                    // rows.
                    double votedCount = dicTopicOption[d.TopicID][KeyVotedCount];
                    exportArray[selectCount + 1, 7] = votedCount;
                    exportArray[selectCount + 1, 8] = GeneralLib.ConvertOper.GetPercent(votedCount, voterCount);


                    row1 = row2 + 1;
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row1, 1);
                    row2++;
                    range = GeneralLib.ExcelOper.GetRange(sheet, row1, 1, row1, expCols);
                    range.RowHeight = rowHeight * GeneralLib.ConvertOper.GetStrRows(exportArray[0, 0].ToString());
                    GeneralLib.ExcelOper.MergeCells(range);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);

                    if (answer.Length > 0)
                    {
                        // A trailing comma lets each option number be matched as "i,".
                        string s = answer + ",";
                        for (int i = 1; i <= selectCount; i++)
                        {
                            if (s.Contains(i + ","))
                            {
                                int rowt = row1 + i;
                                range = GeneralLib.ExcelOper.GetRange(sheet, rowt, 1, rowt, expCols);
                                GeneralLib.ExcelOper.SetRangeColor(range, ColorOk);
                            }
                        }
                    }

                    range = GeneralLib.ExcelOper.GetRange(sheet, row1 - 1, 1, row2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);
                }



                GeneralLib.ExcelOper.FreezeSheet(sheet, 5, 1);

                exl.ShowExcel(false);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 报表导出--评分
        /// </summary>
        public static void ExportReportScore(string showNameCol)
        {
            // An empty file name shows the workbook instead of saving it.
            ExportReportScore(showNameCol, "");
        }

        /// <summary>
        /// 报表导出--评分
        /// </summary>
        public static void ExportReportScore(string showNameCol, string fileSave)
        {
            // Builds the score grid: one row per voter with keypad, shown roster columns, score,
            // correct rate and rank, followed by one column per topic with the voter's answer
            // coloured right or wrong. Keypads marked as not submitting and absent from the score
            // list are appended below.
            try
            {
                object[,] exportArray = null;
                // The roster is loaded unconditionally because shown columns, names and contestant
                // limits are read from it.
                Roster.LoadRoster();

                List<int> lstShowCol = new List<int>();
                int contestantCode = 0;
                bool beRoster = Roster.RosterEnabled;
                if (beRoster)
                {
                    if (GlobalInfo.response.ShowReportCol.Length > 0)
                    {
                        string[] sa = GlobalInfo.response.ShowReportCol.Split(new string[] { "||" }, StringSplitOptions.None);
                        for (int k = 0; k < Roster.Columns.Count; k++)
                        {
                            if (sa.Contains(Roster.Columns[k].ColumnName))
                            {
                                lstShowCol.Add(Roster.Columns[k].ColumnIndex);
                            }
                            else if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo && GlobalInfo.OEMLogo2 == OEMLogos2.oemLorlaZoForWELVENO)
                            {
                                //专业版选手编号列特殊处理一下
                                if (Roster.Columns[k].ColumnName == GlobalInfo.response.VoteWeightCol)
                                {
                                    lstShowCol.Add(Roster.Columns[k].ColumnIndex);
                                }
                            }

                            if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo && GlobalInfo.OEMLogo2 == OEMLogos2.oemLorlaZoForWELVENO)
                            {
                                //专业版选手编号列特殊处理一下
                                if (Roster.Columns[k].ColumnName == GlobalInfo.response.VoteWeightCol)
                                {
                                    // contestantCode keeps that column's position and is later
                                    // used directly as a Cells index for the per-contestant limit.
                                    contestantCode = k;
                                }
                            }
                        }
                    }
                    else
                    {
                        //专业版选手编号列特殊处理一下
                        if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo && GlobalInfo.OEMLogo2 == OEMLogos2.oemLorlaZoForWELVENO)
                        {
                            for (int k = 0; k < Roster.Columns.Count; k++)
                            {
                                if (Roster.Columns[k].ColumnName == GlobalInfo.response.VoteWeightCol)
                                {
                                    lstShowCol.Add(Roster.Columns[k].ColumnIndex);
                                    contestantCode = k;
                                }
                            }
                        }
                    }
                }
                
                string responseType = cResponseType;
                // The last assignment wins, so sign-in, poll and score slides are included too.
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                Dictionary<string, VoterScorePar> dicVoterScorePar = GetVoterScorePar(responseType, false);

                // Passing dicTopicResult makes answers of anonymous topics appear as the localized
                // text.
                Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar = GetVoterResultPar(responseType, dicTopicResult);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnReportScore.Label);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int row1 = 0, row2 = 0;
                int symbolRow = 0;
                Microsoft.Office.Interop.Excel.Range range = null;

                // Columns: keypad, score, rate and rank (4), one per topic with responses, and one
                // per shown roster column.
                int expCols = 4 + dicVoterResultPar.Count;
                expCols += lstShowCol.Count;

                // Header rows: title, voted count, file, date and captions, plus the operator row
                // for oemOptionMaker; then one row per voter entry.
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray = new Object[6 + dicVoterScorePar.Count, expCols];
                else exportArray = new Object[5 + dicVoterScorePar.Count, expCols];

                exportArray[0, 0] = Globals.Ribbons.rbTorteNixARS.btnReportScore.Label;
                // The count includes roster placeholders, not only voters who answered.
                exportArray[1, 0] = LanguageText.VotedCount + ":" + dicVoterScorePar.Count;
                exportArray[2, 0] = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                exportArray[3, 0] = DateTime.Now.ToString();
                symbolRow = 4;
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    exportArray[symbolRow, 0] = LanguageText.OpratorHead + ARSClass.APanel.GetPptOperatorName();
                    symbolRow++;
                }

                exportArray[symbolRow, 0] = LanguageText.KeypadID;
                int colt = 1;
                foreach (int i in lstShowCol)
                {
                    // ColumnIndex values are one above the Columns position, hence i - 1.
                    exportArray[symbolRow, colt] = Roster.Columns[i - 1].ColumnName;
                    colt++;

                }

                exportArray[symbolRow, colt] = LanguageText.Score;
                exportArray[symbolRow, colt + 1] = LanguageText.CorrectRate;
                exportArray[symbolRow, colt + 2] = LanguageText.Rank;

                // Each topic's header is its running number followed by "-S" and the slide index
                // taken from the topic's first voter entry.
                int i2 = 0;
                foreach (var pair in dicVoterResultPar)
                {
                    i2++;
                    foreach (var pair2 in pair.Value)
                    {
                        exportArray[symbolRow, colt + 2 + i2] = i2 + "-S" + pair2.Value.TopicIndex;
                        break;
                    }
                }

                //不提交
                Dictionary<string, string> dicNoSubmit = new Dictionary<string, string>();
                Dictionary<string, int> dicNoSubmitCount = new Dictionary<string, int>();
                List<string> lstNoSubmit = new List<string>();
                // dicNoSubmit collects every keypad listed in any topic's NoSubmitKeypads;
                // dicNoSubmitCount counts in how many topics each keypad is listed.
                foreach (var pair in dicTopicResult)
                {
                    string[] sa = pair.Value.NoSubmitKeypads.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in sa)
                    {
                        if (!dicNoSubmit.ContainsKey(s)) dicNoSubmit.Add(s, "");
                        if (dicNoSubmitCount.ContainsKey(s))
                            dicNoSubmitCount[s] += 1;
                        else
                            dicNoSubmitCount.Add(s, 1);
                    }

                }
                foreach (var pair in dicNoSubmitCount)
                {
                    // Keypads listed for every topic count as absent. For example, with 3 topics a
                    // keypad listed 3 times is absent.
                    if (pair.Value >= dicTopicResult.Count) lstNoSubmit.Add(pair.Key);
                }

                //正确率的总数要求所有题作答的
                int questionCount = 0;
                // questionCount is the number of topics with a correct answer; each voter's
                // correct rate is CorrectSum over it.
                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    if (!string.IsNullOrEmpty(d.CorrectAnswer))
                    {
                        questionCount++;
                    }
                }
                //不提交结束


                symbolRow = 5;
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) symbolRow++;
                foreach (var pair in dicVoterScorePar)
                {
                    // A keypad that has a row in the grid is taken off the not-submitted list, so
                    // only keypads with no row are appended later.
                    if (dicNoSubmit.ContainsKey(pair.Value.KeyID)) dicNoSubmit.Remove(pair.Value.KeyID);


                    exportArray[symbolRow, 0] = pair.Value.KeyID;
                    colt = 1;
                    if (lstShowCol.Count > 0)
                    {
                        foreach (int i in lstShowCol)
                        {
                            string key = pair.Value.RosterID.ToString();
                            // Roster cells are filled only when the voter's RosterID is a roster
                            // row key; otherwise they stay empty.
                            if (Roster.Rows.Contains(key))
                                exportArray[symbolRow, colt] = Roster.Rows[key].Cells[i - 1];
                            else
                                exportArray[symbolRow, colt] = "";
                            colt++;
                        }
                    }


                    // oemEasyTest builds print ABSENT instead of the score for keypads listed as
                    // not submitting on every topic.
                    if (GlobalInfo.OEMLogo == OEMLogos.oemEasyTest)
                    {
                        if (lstNoSubmit.Contains(pair.Value.KeyID))
                            exportArray[symbolRow, colt] = "ABSENT";
                        else
                            exportArray[symbolRow, colt] = pair.Value.ScoreSum;
                    }
                    else
                    {
                        exportArray[symbolRow, colt] = pair.Value.ScoreSum;
                    }
                    exportArray[symbolRow, colt + 1] = GeneralLib.ConvertOper.GetPercent(pair.Value.CorrectSum, questionCount);
                    exportArray[symbolRow, colt + 2] = pair.Value.Rank;
                    symbolRow++;
                }

                int colorBad = System.Drawing.Color.FromArgb(255, 0, 0).ToArgb();

                i2 = 0;
                Dictionary<string, int> dicTopJs = new Dictionary<string, int>();
                Dictionary<string, int> dicCols = new Dictionary<string, int>();
                // expColT is the 0-based column just before the first topic column, so topic i2
                // sits at expColT + i2.
                int expColT = expCols - dicVoterResultPar.Count - 1;
                List<int[]> lstColors = new List<int[]>();
                foreach (var pair in dicVoterResultPar)
                {
                    i2++;
                    foreach (var pair2 in pair.Value)
                    {
                        string voterID = pair2.Value.VoterID.ToString();
                        if (dicVoterScorePar.ContainsKey(voterID))
                        {
                            // RowIndex 1 maps to array row 5, the first data row; the operator row
                            // moves everything down one.
                            int rowt = 4 + dicVoterScorePar[voterID].RowIndex;  //上一个循环搞出来的
                            if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) rowt++;
                            string v = pair2.Value.Result;
                            // Answers of OptionFormat 1 topics are shown in the FormatNumABC form.
                            if (dicTopicResult[pair2.Value.TopicID].OptionFormat == 1) v = PPTOper.FormatNumABC(pair2.Value.Result);
                            exportArray[rowt, expColT + i2] = v;

                            // A positive R_Correct gives ColorOk, otherwise ColorWrong. Cells are
                            // coloured only for topics with a correct answer.
                            int colorType = pair2.Value.CorrectCount > 0 ? ColorOk : ColorWrong;

                            // The stored coordinates are 1-based sheet positions, converted from
                            // the 0-based array ones.
                            if (dicTopicResult[pair2.Value.TopicID].CorrectAnswer.Length > 0)
                                lstColors.Add(new int[] { rowt + 1, expColT + i2 + 1, colorType });


                            // dicTopJs keeps each voter's 1-based sheet row for the contestant
                            // check below.
                            if (!dicTopJs.ContainsKey(voterID)) dicTopJs.Add(voterID, rowt + 1);
                        }
                    }
                    // dicCols maps each topic ID to its 1-based sheet column.
                    dicCols.Add(pair.Key, expColT + i2 + 1);
                }

                // Column 3 + shown-column count is the correct-rate column; its data rows get
                // percent format before the write.
                int colCounts = 3 + lstShowCol.Count;
                int startCol = 6;

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) startCol++;
                range = GeneralLib.ExcelOper.GetRange(sheet, startCol, colCounts, startCol - 1 + dicVoterScorePar.Count, colCounts);
                GeneralLib.ExcelOper.SetRangeFormat(range, "0.00%");
                colCounts = 1;
                // Keypad cells in column 1 are formatted as text before the write, so the IDs are
                // stored as text.
                range = GeneralLib.ExcelOper.GetRange(sheet, startCol, colCounts, startCol - 1 + dicVoterScorePar.Count, colCounts);
                GeneralLib.ExcelOper.SetRangeFormat(range, "@");

                row1 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);

                colt = expCols;
                // Header rows are merged across at most 15 columns.
                if (colt > 15) colt = 15;
                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 4, 1, 4, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                // The caption row is row 6 with the operator row and row 5 without it.
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 5, 1, 5, colt);
                    GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                    range = GeneralLib.ExcelOper.GetRange(sheet, 6, 1, 6, expCols);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                }
                else
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 5, 1, 5, expCols);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                }
                // Colours are applied after the data has been written, one cell at a time.
                foreach (var c in lstColors)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, c[0], c[1], c[0], c[1]);
                    GeneralLib.ExcelOper.SetRangeColor(range, c[2]);
                }


                //专业版选手编号列特殊处理一下
                if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo && GlobalInfo.OEMLogo2 == OEMLogos2.oemLorlaZoForWELVENO)
                {
                    if (contestantCode > 0 && Globals.TorteNixARSAddIn.Application.ActivePresentation != null)
                    {
                        foreach (var pair in dicTopJs)
                        {
                            RosterRow user = Roster.GetRowByVoterID(pair.Key);
                            int maxV = GeneralLib.ConvertOper.Convert(user.Cells[contestantCode]).ToInt;

                            foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides)
                            {
                                TagSet ts = new TagSet(slide.Tags);
                                string ids = ts.GetValue(TagKey.SlideCompVoteIds).Value;
                                if (!string.IsNullOrEmpty(ids))
                                {
                                    string[] sa = ids.Split(new char[] { ',' });
                                    int ii3 = 0;
                                    List<int> lstClos = new List<int>();
                                    foreach (string s in sa)
                                    {
                                        if (dicCols.ContainsKey(s))
                                        {
                                            lstClos.Add(dicCols[s]);
                                            // The array is 0-based, so the 1-based sheet row and
                                            // column are reduced by one to read the written answer
                                            // back.
                                            string s2 = exportArray[pair.Value - 1, dicCols[s] - 1] + "";
                                            ii3 += GeneralLib.ConvertOper.Convert(s2).ToInt;
                                        }
                                    }



                                    if (ii3 > maxV)
                                    {
                                        int rt = pair.Value;
                                        foreach (int c in lstClos)
                                        {
                                            range = GeneralLib.ExcelOper.GetRange(sheet, rt, c, rt, c);
                                            GeneralLib.ExcelOper.SetRangeFontColor(range, colorBad);

                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // A border line is drawn under the last data row.
                range = GeneralLib.ExcelOper.GetRange(sheet, row1, 1, row1, expCols);
                GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);

                if (dicNoSubmit.Count > 0)
                {
                    // One row per remaining keypad: the keypad plus its shown roster cells, left
                    // empty when the keypad has no roster row.
                    exportArray = new Object[dicNoSubmit.Count, 1 + lstShowCol.Count];
                    int idx = 0;
                    foreach (var pair in dicNoSubmit)
                    {
                        exportArray[idx, 0] = pair.Key;
                        RosterRow r = Roster.GetRowByKeyId(pair.Key);
                        for (int i = 1; i <= lstShowCol.Count; i++)
                        {
                            if (r != null)
                                exportArray[idx, i] = r.Cells[lstShowCol[i - 1] - 1];
                            else
                                exportArray[idx, i] = "";
                        }
                        idx++;
                    }
                    // The list starts right below the grid, and its keypad column is formatted as
                    // text afterwards.
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row1 + 1, 1);
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 - dicNoSubmit.Count + 1, 1, row2, 1);
                    GeneralLib.ExcelOper.SetRangeFormat(range, "@");
                }

                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;
                // A failure while setting margins is ignored and the report continues.
                try
                {
                    sheet.PageSetup.TopMargin = exl.app.InchesToPoints(0.590551181102362);
                    sheet.PageSetup.BottomMargin = exl.app.InchesToPoints(0.590551181102362);
                    sheet.PageSetup.LeftMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.RightMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.HeaderMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.FooterMargin = exl.app.InchesToPoints(0.393700787401575);
                }
                catch { }

                GeneralLib.ExcelOper.SetFontName(sheet);

                // The freeze sits below the caption row, which is one row lower with the operator
                // row.
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) GeneralLib.ExcelOper.FreezeSheet(sheet, 7, 1);
                else GeneralLib.ExcelOper.FreezeSheet(sheet, 6, 1);

                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);

                Microsoft.Office.Interop.Excel.Range rV = sheet.Columns[1, Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                // Column A is widened by a fifth after autofit.
                rV.ColumnWidth = (double)rV.ColumnWidth * 1.2f;

                if (string.IsNullOrEmpty(fileSave))
                {
                    //学生姓名全是阿拉伯数字时，保存不上
                    if (GlobalInfo.OEMLogo == OEMLogos.oemEasyTest)
                    {
                        try
                        {
                            // For oemEasyTest the sheet is saved to Reports_DIR under its name
                            // plus a timestamp, closed, and reopened read-only from that file. A
                            // failure is logged and the workbook is still shown.
                            if (!System.IO.Directory.Exists(GlobalInfo.Reports_DIR)) System.IO.Directory.CreateDirectory(GlobalInfo.Reports_DIR);
                            string fileSave2 = GlobalInfo.Reports_DIR + sheet.Name + DateTime.Now.ToString("yyyy-MM-dd_HHmmss") + ".xlsx";
                            sheet.SaveAs(fileSave2, Type.Missing, Type.Missing, "2304", Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            (sheet.Parent as Microsoft.Office.Interop.Excel.Workbook).Close(true, Type.Missing, Type.Missing);
                            exl.app.Workbooks.Open(fileSave2, Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        }
                        catch (Exception ex)
                        {
                            SystemLog.WriterLog(ex, "");
                        }
                    }


                    exl.ShowExcel(true);
                }
                else
                    exl.SaveExcel(fileSave, true);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportReportScore2(string showNameCol, string fileSave)
        {
            // Variant of the score grid: keypad, shown roster columns and one answer column per
            // topic, without score, rate or rank. Topic headers are running numbers with the slide
            // title attached as a cell comment.
            try
            {
                object[,] exportArray = null;
                Roster.LoadRoster();

                List<int> lstShowCol = new List<int>();
                // Shown columns are taken from ShowReportCol without checking RosterEnabled.
                if (GlobalInfo.response.ShowReportCol.Length > 0)
                {
                    string[] sa = GlobalInfo.response.ShowReportCol.Split(new string[] { "||" }, StringSplitOptions.None);
                    for (int k = 0; k < Roster.Columns.Count; k++)
                    {
                        if (sa.Contains(Roster.Columns[k].ColumnName))
                        {
                            lstShowCol.Add(Roster.Columns[k].ColumnIndex);
                        }
                    }
                }

                string responseType = cResponseType;
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                Dictionary<string, VoterScorePar> dicVoterScorePar = GetVoterScorePar(responseType, false);

                Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar = GetVoterResultPar(responseType, dicTopicResult);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnReportScore.Label);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int row1 = 0, row2 = 0;
                int symbolRow = 0;
                Microsoft.Office.Interop.Excel.Range range = null;

                // Columns: keypad, shown roster columns, and one per topic.
                int expCols = 1 + dicVoterResultPar.Count;
                expCols += lstShowCol.Count;

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray = new Object[6 + dicVoterScorePar.Count, expCols];
                else exportArray = new Object[5 + dicVoterScorePar.Count, expCols];

                exportArray[0, 0] = Globals.Ribbons.rbTorteNixARS.btnReportScore.Label;
                exportArray[1, 0] = LanguageText.VotedCount + ":" + dicVoterScorePar.Count;
                exportArray[2, 0] = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                exportArray[3, 0] = DateTime.Now.ToString();
                symbolRow = 4;
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    exportArray[symbolRow, 0] = LanguageText.OpratorHead + ARSClass.APanel.GetPptOperatorName();
                    symbolRow++;
                }

                exportArray[symbolRow, 0] = LanguageText.KeypadID;
                int colt = 1;
                foreach (int i in lstShowCol)
                {
                    exportArray[symbolRow, colt] = Roster.Columns[i - 1].ColumnName;
                    colt++;
                }

                int i2 = 0;
                Dictionary<System.Drawing.Rectangle, string> cmtRect = new Dictionary<System.Drawing.Rectangle, string>();
                foreach (var pair in dicVoterResultPar)
                {
                    i2++;
                    foreach (var pair2 in pair.Value)
                    {
                        // colt + i2 - 1 is topic i2's 0-based column, right after the shown roster
                        // columns.
                        exportArray[symbolRow, colt + 2 + i2 - 3] = i2;
                        string s1 = (pair2.Value.TopicIndex) + ". ";
                        if (dicTopicResult.ContainsKey(pair2.Value.TopicID))
                        {
                            s1 += dicTopicResult[pair2.Value.TopicID].Title;
                            int r1 = symbolRow + 1;
                            int c1 = colt + i2;
                            // The Rectangle is used only as a holder for a 1-based (row, column,
                            // row, column) cell address, which GetRange reads back from X, Y,
                            // Width and Height.
                            System.Drawing.Rectangle cmtArea = new System.Drawing.Rectangle(r1, c1, r1, c1);
                            cmtRect.Add(cmtArea, s1);
                        }
                        break;
                    }
                }

                //不提交
                Dictionary<string, string> dicNoSubmit = new Dictionary<string, string>();
                // Only the union of not-submitting keypads is kept here; there is no absent
                // marking.
                foreach (var pair in dicTopicResult)
                {
                    string[] sa = pair.Value.NoSubmitKeypads.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in sa)
                    {
                        if (!dicNoSubmit.ContainsKey(s)) dicNoSubmit.Add(s, "");
                    }

                }

                //正确率的总数要求所有题作答的
                int questionCount = 0;
                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    if (!string.IsNullOrEmpty(d.CorrectAnswer))
                    {
                        questionCount++;
                    }
                }
                //不提交结束


                symbolRow = 5;
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) symbolRow++;
                foreach (var pair in dicVoterScorePar)
                {
                    // Keypads with a row in the grid are dropped from the list appended below.
                    if (dicNoSubmit.ContainsKey(pair.Value.KeyID)) dicNoSubmit.Remove(pair.Value.KeyID);


                    exportArray[symbolRow, 0] = pair.Value.KeyID;
                    colt = 1;
                    if (lstShowCol.Count > 0)
                    {
                        foreach (int i in lstShowCol)
                        {
                            string key = pair.Value.RosterID.ToString();
                            if (Roster.Rows.Contains(key))
                                exportArray[symbolRow, colt] = Roster.Rows[key].Cells[i - 1];
                            else
                                exportArray[symbolRow, colt] = "";
                            colt++;
                        }
                    }

                    symbolRow++;
                }

                i2 = 0;
                int expColT = expCols - dicVoterResultPar.Count - 1;
                List<int[]> lstColors = new List<int[]>();
                foreach (var pair in dicVoterResultPar)
                {
                    i2++;
                    foreach (var pair2 in pair.Value)
                    {
                        string voterID = pair2.Value.VoterID.ToString();
                        if (dicVoterScorePar.ContainsKey(voterID))
                        {
                            // Same row mapping as in ExportReportScore: RowIndex 1 is array row 5.
                            int rowt = 4 + dicVoterScorePar[voterID].RowIndex;  //上一个循环搞出来的
                            if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) rowt++;
                            string v = pair2.Value.Result;
                            if (dicTopicResult[pair2.Value.TopicID].OptionFormat == 1) v = PPTOper.FormatNumABC(pair2.Value.Result);
                            exportArray[rowt, expColT + i2] = v;

                            int colorType = pair2.Value.CorrectCount > 0 ? ColorOk : ColorWrong;

                            if (dicTopicResult[pair2.Value.TopicID].CorrectAnswer.Length > 0)
                                lstColors.Add(new int[] { rowt + 1, expColT + i2 + 1, colorType });
                        }
                    }
                }

                int colCounts = 3 + lstShowCol.Count;
                int startCol = 6;

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) startCol++;
                // Column 3 + shown-column count and column 1 are both formatted as text over the
                // data rows.
                range = GeneralLib.ExcelOper.GetRange(sheet, startCol, colCounts, startCol - 1 + dicVoterScorePar.Count, colCounts);
                GeneralLib.ExcelOper.SetRangeFormat(range, "@");
                colCounts = 1;
                range = GeneralLib.ExcelOper.GetRange(sheet, startCol, colCounts, startCol - 1 + dicVoterScorePar.Count, colCounts);
                GeneralLib.ExcelOper.SetRangeFormat(range, "@");

                row1 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);

                colt = expCols;
                if (colt > 15) colt = 15;
                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                // Comment failures are logged and the export goes on.
                try
                {
                    foreach (var pair in cmtRect)
                    {
                        range = GeneralLib.ExcelOper.GetRange(sheet, pair.Key.X, pair.Key.Y, pair.Key.Width, pair.Key.Height);
                        range.AddComment(pair.Value);
                    }
                }
                catch (Exception ex)
                {
                    SystemLog.WriterLog(ex, false, "");
                }

                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 4, 1, 4, colt);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 5, 1, 5, colt);
                    GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                    range = GeneralLib.ExcelOper.GetRange(sheet, 6, 1, 6, expCols);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                }
                else
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 5, 1, 5, expCols);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);

                    // Without the operator row, the keypad column of the data rows is also
                    // coloured like the caption row.
                    range = GeneralLib.ExcelOper.GetRange(sheet, 6, 1, 5 + dicVoterScorePar.Count, 1);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                }

                range = GeneralLib.ExcelOper.GetRange(sheet, row1, 1, row1, expCols);
                GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlInsideHorizontal);

                // A border is drawn around every used cell.
                GeneralLib.ExcelOper.SetBorderLine(sheet.UsedRange);

                if (dicNoSubmit.Count > 0)
                {
                    exportArray = new Object[dicNoSubmit.Count, 1 + lstShowCol.Count];
                    int idx = 0;
                    foreach (var pair in dicNoSubmit)
                    {
                        exportArray[idx, 0] = pair.Key;
                        RosterRow r = Roster.GetRowByKeyId(pair.Key);
                        for (int i = 1; i <= lstShowCol.Count; i++)
                        {
                            if (r != null)
                                exportArray[idx, i] = r.Cells[lstShowCol[i - 1] - 1];
                            else
                                exportArray[idx, i] = "";
                        }
                        idx++;
                    }
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row1 + 1, 1);
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 - dicNoSubmit.Count + 1, 1, row2, 1);
                    GeneralLib.ExcelOper.SetRangeFormat(range, "@");
                }

                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;
                try
                {
                    sheet.PageSetup.TopMargin = exl.app.InchesToPoints(0.590551181102362);
                    sheet.PageSetup.BottomMargin = exl.app.InchesToPoints(0.590551181102362);
                    sheet.PageSetup.LeftMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.RightMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.HeaderMargin = exl.app.InchesToPoints(0.393700787401575);
                    sheet.PageSetup.FooterMargin = exl.app.InchesToPoints(0.393700787401575);
                }
                catch { }

                GeneralLib.ExcelOper.SetFontName(sheet);

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) GeneralLib.ExcelOper.FreezeSheet(sheet, 7, 1);
                else GeneralLib.ExcelOper.FreezeSheet(sheet, 6, 1);

                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);

                if (string.IsNullOrEmpty(fileSave))
                    exl.ShowExcel(true);
                else
                    exl.SaveExcel(fileSave, true);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportReportVoterS1(GeneralLib.ExcelOper exl, Dictionary<string, TopicReusultPar> dicTopicResult, Dictionary<string, VoterScorePar> dicVoterScorePar, Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar)
        {
            // Writes sheet 1 of the given workbook: a header, then for each voter two summary
            // rows, a caption row and one row per topic with the answer, type title and score. The
            // caller supplies the three dictionaries, so this sheet and sheet 2 show the same
            // data.
            try
            {
                string s1 = Globals.Ribbons.rbTorteNixARS.btnReportVoter.Label;
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                Microsoft.Office.Interop.Excel.Range range = null;

                GeneralLib.ExcelOper.SetSheetName(sheet, s1);

                List<List<object>> exportArray = new List<List<object>>();
                int row1 = 0, row2 = 0;
                int expCols = 4;

                exportArray.Add(new List<object>() { s1 });
                exportArray.Add(new List<object>() { System.DateTime.Now.ToString() });
                exportArray.Add(new List<object>() { LanguageText.QuestionCount + ": " + dicTopicResult.Count });
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray.Add(new List<object>() { LanguageText.OpratorHead + ARSClass.APanel.GetPptOperatorName() });


                // ExportArrayToSheet also accepts ragged row lists; short rows leave the remaining
                // cells empty.
                row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, 4, 1, 4, expCols);
                    GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                }

                // Three rows are skipped between the header and the first voter block.
                row2 += 3;


                // Topics with a correct answer are the base of each voter's correct rate.
                int questionCount = 0;
                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    if (d.CorrectAnswer.Length > 0) questionCount++;
                }

                List<int[]> lstColors = new List<int[]>();
                foreach (var pair in dicVoterScorePar)
                {
                    exportArray.Clear();
                    string Str1 = "";

                    if (GlobalInfo.response.UIDCol.Length > 0)
                    {
                        Str1 = "    " + GlobalInfo.response.UIDCol + ":" + pair.Value.UID;
                    }

                    string Str2 = "";
                    if (GlobalInfo.response.ShowReportCol.Length > 0)
                    {
                        // Each shown column is written as "name: value" on its own line, read from
                        // the voter's roster row by RosterID.
                        foreach (int k in pair.Value.LstShowCol)
                        {
                            if (Str2.Length > 0) Str2 += "\r\n";
                            int k2 = k - 1;
                            Str2 += Roster.Columns[k2].ColumnName + ": " + Roster.Rows[pair.Value.RosterID.ToString()].Cells[k2];
                        }
                    }
                    else
                        Str2 = LanguageText.Name + ": " + pair.Value.Name;

                    exportArray.Add(new List<object>() { LanguageText.KeypadID + " " + pair.Value.KeyID, LanguageText.CorrectCount + ": " + pair.Value.CorrectSum, LanguageText.Score + ": " + pair.Value.ScoreSum });
                    // The rank is shown against the number of entries, for example "2/30".
                    exportArray.Add(new List<object>() { Str2, LanguageText.CorrectRate + ": " + GeneralLib.ConvertOper.GetPercent(pair.Value.CorrectSum, questionCount), LanguageText.Rank + ": " + pair.Value.Rank + "/" + dicVoterScorePar.Count });


                    exportArray.Add(new List<object>() { LanguageText.TopicTitle, LanguageText.Result, LanguageText.ResponseType, LanguageText.Score });

                    foreach (var pair2 in dicTopicResult)
                    {
                        string s2 = pair2.Value.Index + "." + pair2.Value.Title;
                        string Str21 = "";
                        string rType = pair2.Value.Type;
                        ResponseType rType2 = GeneralLib.EnumName<ResponseType>.GetEnum(rType);
                        string rTitle = PPTOper.GetTitle(rType2);
                        object x1 = null;
                        // A topic the voter did not answer keeps an empty answer and score.
                        if (dicVoterResultPar.ContainsKey(pair2.Value.TopicID))
                        {
                            Dictionary<string, VoterResultPar> dicVr = dicVoterResultPar[pair2.Value.TopicID];
                            if (dicVr.ContainsKey(pair.Value.VoterID.ToString()))
                            {
                                VoterResultPar vr = dicVr[pair.Value.VoterID.ToString()];
                                if (pair2.Value.OptionFormat == 1) Str21 = PPTOper.FormatNumABCEx(vr.Result);
                                else Str21 = vr.Result;
                                // A zero score is left blank.
                                if (vr.Score != 0) x1 = vr.Score;
                            }
                        }

                        exportArray.Add(new List<object>() { s2, Str21, rTitle, x1 });
                    }

                    // Borders and caption colour are set on the rows about to be written: the top
                    // edge of the block, and the caption row two rows below.
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2, 1, row2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop);
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 + 2, 1, row2 + 2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row2, 1);
                    // Two rows are left between voter blocks.
                    row2 += 2;
                }

                foreach (int[] vs in lstColors)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, vs[0], vs[1], vs[0], vs[1]);
                    GeneralLib.ExcelOper.SetRangeColor(range, vs[2]);
                }

                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, row2, 3);
                range.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);

                // Setting ColumnWidth on this range sets the width of all of column A.
                range = GeneralLib.ExcelOper.GetRange(sheet, 6, 1, row2, 1);
                range.ColumnWidth = 60;

                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;
                GeneralLib.ExcelOper.SetFontName(sheet);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportReportVoterS2(GeneralLib.ExcelOper exl, Dictionary<string, TopicReusultPar> dicTopicResult, Dictionary<string, VoterScorePar> dicVoterScorePar, Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar)
        {
            // Writes sheet 2 with the same per-voter blocks as sheet 1, plus the topic's option
            // list, the correct answer and the answer speed.
            try
            {
                string s1 = Globals.Ribbons.rbTorteNixARS.btnReportVoterDetail.Label;
                // The sheet is fetched by number, so this call writes into the workbook's second
                // sheet.
                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(2);
                Microsoft.Office.Interop.Excel.Range range = null;

                GeneralLib.ExcelOper.SetSheetName(sheet, s1);

                List<List<object>> exportArray = new List<List<object>>();
                int row1 = 0, row2 = 0;
                int expCols = 7;

                exportArray.Add(new List<object>() { s1 });
                exportArray.Add(new List<object>() { System.DateTime.Now.ToString() });
                exportArray.Add(new List<object>() { LanguageText.QuestionCount + ": " + dicTopicResult.Count });
                if (GlobalInfo.OEMLogo == OEMLogos.oemOptionMaker) exportArray.Add(new List<object>() { LanguageText.OpratorHead + ARSClass.APanel.GetPptOperatorName() });
                row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);

                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter);
                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, 2, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 3, 1, 3, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);
                range = GeneralLib.ExcelOper.GetRange(sheet, 4, 1, 4, expCols);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft);

                row2 += 3;

                int questionCount = 0;
                foreach (var pair in dicTopicResult)
                {
                    TopicReusultPar d = pair.Value;
                    if (d.CorrectAnswer.Length > 0) questionCount++;
                }

                List<int[]> lstColors = new List<int[]>();
                foreach (var pair in dicVoterScorePar)
                {
                    exportArray.Clear();

                    string Str1 = "";

                    if (GlobalInfo.response.UIDCol.Length > 0)
                    {
                        Str1 = "    " + GlobalInfo.response.UIDCol + ":" + pair.Value.UID;
                    }

                    string Str2 = "";
                    if (GlobalInfo.response.ShowReportCol.Length > 0)
                    {
                        foreach (int k in pair.Value.LstShowCol)
                        {
                            if (Str2.Length > 0) Str2 += "\r\n";
                            int k2 = k - 1;
                            Str2 += Roster.Columns[k2].ColumnName + ": " + Roster.Rows[pair.Value.RosterID.ToString()].Cells[k2];
                        }
                    }
                    else
                        Str2 = LanguageText.Name + ": " + pair.Value.Name;


                    exportArray.Add(new List<object>() { LanguageText.KeypadID + " " + pair.Value.KeyID, LanguageText.CorrectCount + ": " + pair.Value.CorrectSum, LanguageText.Score + ": " + pair.Value.ScoreSum });
                    exportArray.Add(new List<object>() { Str2, LanguageText.CorrectRate + ": " + GeneralLib.ConvertOper.GetPercent(pair.Value.CorrectSum, questionCount), LanguageText.Rank + ": " + pair.Value.Rank + "/" + dicVoterScorePar.Count });

                    exportArray.Add(new List<object>() { LanguageText.TopicTitle, LanguageText.Option, LanguageText.Result, LanguageText.ResponseType, LanguageText.CorrectAnswer, LanguageText.Speed, LanguageText.Score });

                    foreach (var pair2 in dicTopicResult)
                    {
                        string s2 = pair2.Value.Index + "." + pair2.Value.Title;
                        string s3 = "", Str21 = "";
                        string rType = pair2.Value.Type;
                        ResponseType rType2 = GeneralLib.EnumName<ResponseType>.GetEnum(rType);
                        string rTitle = PPTOper.GetTitle(rType2);
                        string rCorrect = "";
                        double rSpeed = 0;
                        object x1 = null;
                        if (pair2.Value.OptionResult != null)
                        {
                            // Options are listed one per line as "key.text".
                            foreach (var P in pair2.Value.OptionResult)
                            {
                                if (s3.Length > 0) s3 += "\r\n";
                                s3 += P.Key + "." + P.Value;
                            }
                        }
                        if (dicVoterResultPar.ContainsKey(pair2.Value.TopicID))
                        {
                            Dictionary<string, VoterResultPar> dicVr = dicVoterResultPar[pair2.Value.TopicID];
                            if (dicVr.ContainsKey(pair.Value.VoterID.ToString()))
                            {
                                VoterResultPar vr = dicVr[pair.Value.VoterID.ToString()];
                                // The answer and the correct answer are shown in the
                                // FormatNumABCEx form for OptionFormat 1 topics; both stay empty
                                // when the voter did not answer.
                                if (pair2.Value.OptionFormat == 1) Str21 = PPTOper.FormatNumABCEx(vr.Result);
                                else Str21 = vr.Result;
                                if (vr.Score != 0) x1 = vr.Score;
                                if (pair2.Value.OptionFormat == 1) rCorrect = PPTOper.FormatNumABCEx(pair2.Value.CorrectAnswer);
                                else rCorrect = pair2.Value.CorrectAnswer;
                                rSpeed = vr.Speed;
                            }
                        }

                        exportArray.Add(new List<object>() { s2, s3, Str21, rTitle, rCorrect, rSpeed, x1 });

                    }

                    range = GeneralLib.ExcelOper.GetRange(sheet, row2, 1, row2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop);
                    range = GeneralLib.ExcelOper.GetRange(sheet, row2 + 2, 1, row2 + 2, expCols);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeTop);
                    GeneralLib.ExcelOper.SetBorderLine(range, Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom);
                    GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
                    row2 = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, row2, 1);
                    row2 += 2;
                }

                foreach (int[] vs in lstColors)
                {
                    range = GeneralLib.ExcelOper.GetRange(sheet, vs[0], vs[1], vs[0], vs[1]);
                    GeneralLib.ExcelOper.SetRangeColor(range, vs[2]);
                }

                range = GeneralLib.ExcelOper.GetRange(sheet, 2, 1, row2, 5);
                range.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);

                range = GeneralLib.ExcelOper.GetRange(sheet, 6, 1, row2, 1);
                // Column A is set to width 50 for the whole column.
                range.ColumnWidth = 50;

                sheet.PageSetup.Orientation = Microsoft.Office.Interop.Excel.XlPageOrientation.xlLandscape;
                sheet.PageSetup.CenterHorizontally = true;
                GeneralLib.ExcelOper.SetFontName(sheet);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 报表导出--成员评分
        /// </summary>
        public static void ExportReportVoter()
        {
            ExportReportVoter("");
        }

        /// <summary>
        /// 报表导出--成员评分
        /// </summary>
        public static void ExportReportVoter(string fileSave)
        {
            // Creates one workbook, loads the roster, runs the three lookups once and passes the
            // results to both sheet writers, then activates sheet 1.
            try
            {
                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();

                Roster.LoadRoster();

                string responseType = cResponseType;
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                responseType = "'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade'";
                // The last assignment wins, so sign-in, poll and score slides are included.
                responseType = "'SignIn', 'Group', 'Choice','Order','Judge','Number','Text','Vote','Grade', 'Poll', 'Score'";
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);




                Dictionary<string, VoterScorePar> dicVoterScorePar = GetVoterScorePar(responseType, false);




                Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar = GetVoterResultPar(responseType, dicTopicResult);

                ExportReportVoterS1(exl, dicTopicResult, dicVoterScorePar, dicVoterResultPar);
                ExportReportVoterS2(exl, dicTopicResult, dicVoterScorePar, dicVoterResultPar);

                exl.GetSheetByNum(1).Activate();

                if (string.IsNullOrEmpty(fileSave))
                    exl.ShowExcel(true);
                else
                    exl.SaveExcel(fileSave, true);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportSelectCountDetail()
        {
            // Lists every ST_Response2 row of Choice topics, ordered by time and then by keypad,
            // with serial number, roster name, keypad, time, option, option text and score.
            try
            {
                List<List<Object>> exportArray = new List<List<Object>>();

                // The option texts are keyed by the full "OptionText_n" name, matching the key
                // built below.
                Dictionary<string, Dictionary<string, string>> dicOption = GetTopicOption();

                List<object> L1 = new List<object>() { Globals.Ribbons.rbTorteNixARS.btnSelectCountDetail.Label };
                exportArray.Add(L1);

                exportArray.Add(new List<object>());

                string Col1 = "S.No";
                string Col2 = "Name";
                string Col3 = "Keypad ID";
                string Col4 = "Time";
                string Col5 = "Option";
                string Col6 = "Option Details";
                string Col7 = "Score";

                List<object> L2 = new List<object>() { Col1, Col2, Col3, Col4, Col5, Col6, Col7 };

                exportArray.Add(L2);



                // ST_Response2 is read here instead of ST_Response, with no roster join.
                string sql = "SELECT ST_Response2.* FROM ST_Response2 INNER JOIN ST_Topic ON ST_Response2.T_ID = ST_Topic.T_ID" +
                             " WHERE (((ST_Topic.TT_ID)='Choice')) ORDER BY ST_Response2.R_Time, Format(ST_Response2.R_KeypadID, '000000000000')";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    int idx = i + 1;
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string keyID = row["R_KeypadID"].ToString();
                    string time = row["R_Time"].ToString();
                    double score = GeneralLib.ConvertOper.Convert(row["R_Score"].ToString()).ToDouble;

                    RosterRow rosterRow = RosterList.RosterLoad.GetRowByKeyId(keyID);

                    string name = "";
                    // The name is roster cell 1 of the row found by keypad, or empty when the
                    // keypad has no roster row.
                    if (rosterRow != null) name = rosterRow.Cells[1].ToString();

                    string option = row["R_Result"].ToString().TrimEnd(new char[] { ',' });
                    string optionText = "";

                    if (dicOption.ContainsKey(topicID))
                    {
                        // Only a single-option result such as "2" finds a text under
                        // "OptionText_2"; a multi-option result such as "1,3" finds none and the
                        // text stays empty.
                        string key = "OptionText_" + option;
                        if (dicOption[topicID].ContainsKey(key)) optionText = dicOption[topicID][key];
                    }


                    // The leading apostrophe makes Excel store keypad, time and option as text.
                    List<object> L3 = new List<object>() { idx, name, "'" + keyID, "'" + time, "'" + option, optionText, score };

                    exportArray.Add(L3);
                }

                GlobalInfo.DBOperation.CloseDataSet();


                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();

                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnSelectCountDetail.Label);
                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int lastRow = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);


                sheet.UsedRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                sheet.UsedRange.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                // The title row is merged across as many columns as there are captions.
                Microsoft.Office.Interop.Excel.Range range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, L2.Count);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter, Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter);
                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);
                exl.ShowExcel(true);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        public static void ExportSelectCountVoter()
        {
            // Groups ST_Response2 rows of Choice topics by keypad. Each group gets a name/total
            // row, a caption row, its responses numbered from 1, and an empty separator row.
            try
            {
                List<List<Object>> exportArray = new List<List<Object>>();

                Dictionary<string, Dictionary<string, string>> dicOption = GetTopicOption();

                List<object> L1 = new List<object>() { Globals.Ribbons.rbTorteNixARS.btnSelectCountVoter.Label };
                exportArray.Add(L1);

                exportArray.Add(new List<object>());

                string Col1 = "S.No";
                string Col2 = "Name";
                string Col3 = "Keypad ID";
                string Col4 = "Time";
                string Col5 = "Option";
                string Col6 = "Option Details";
                string Col7 = "Score";
                string Col8 = "Total Score";

                List<object> L2 = new List<object>() { Col1, Col2, Col3, Col4, Col5, Col6, Col7 };

                string lastKeyID = "", lastName = "";
                int icount = 0;
                double tScore = 0;


                List<object> L3 = null;
                // Ordering by padded keypad first keeps each keypad's rows together, with their
                // times in order.
                string sql = "SELECT ST_Response2.* FROM ST_Response2 INNER JOIN ST_Topic ON ST_Response2.T_ID = ST_Topic.T_ID" +
                             " WHERE (((ST_Topic.TT_ID)='Choice')) ORDER BY Format(ST_Response2.R_KeypadID, '000000000000'), ST_Response2.R_Time";

                GlobalInfo.DBOperation.OpenDataSet(sql);
                DataTable d_table = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < d_table.Rows.Count; i++)
                {
                    int idx = i + 1;
                    DataRow row = d_table.Rows[i];
                    string topicID = row["T_ID"].ToString();
                    string keyID = row["R_KeypadID"].ToString();
                    string time = row["R_Time"].ToString();
                    double score = GeneralLib.ConvertOper.Convert(row["R_Score"].ToString()).ToDouble;

                    RosterRow rosterRow = RosterList.RosterLoad.GetRowByKeyId(keyID);

                    string name = "";
                    if (rosterRow != null) name = rosterRow.Cells[1].ToString();

                    string option = row["R_Result"].ToString().TrimEnd(new char[] { ',' });
                    string optionText = "";

                    if (dicOption.ContainsKey(topicID))
                    {
                        string key = "OptionText_" + option;
                        if (dicOption[topicID].ContainsKey(key)) optionText = dicOption[topicID][key];
                    }


                    // When the keypad changes, the previous group's icount rows are the last
                    // entries in the list. The captions are inserted before them and the total row
                    // before the captions. Trace with two rows a1 and a2 after the title and empty
                    // rows: the captions go in at index 2 and the total at index 2 again, giving
                    // title, empty, total, captions, a1, a2.
                    if (lastKeyID.Length > 0 && lastKeyID != keyID)
                    {
                        exportArray.Insert(exportArray.Count - icount, L2);
                        L3 = new List<object>() { Col2 + ":" + lastName, "", Col8 + ":" + tScore };
                        exportArray.Insert(exportArray.Count - icount - 1, L3);

                        L3 = new List<object>();
                        exportArray.Add(L3);

                        // The current row opens the new group, so the count restarts at 1 and the
                        // total starts with its score.
                        icount = 1;
                        tScore = score;
                    }
                    else
                    {
                        icount++;
                        tScore += score;
                    }
                    lastKeyID = keyID;
                    lastName = name;
                    // icount doubles as the serial number within the keypad's group.
                    L3 = new List<object>() { icount, name, "'" + keyID, "'" + time, "'" + option, optionText, score };

                    exportArray.Add(L3);


                    // The last row closes its group the same way but adds no separator. With no
                    // rows at all, the sheet gets only the title and an empty row.
                    if (i == d_table.Rows.Count - 1)
                    {
                        exportArray.Insert(exportArray.Count - icount, L2);
                        L3 = new List<object>() { Col2 + ":" + lastName, "", Col8 + ":" + tScore };
                        exportArray.Insert(exportArray.Count - icount - 1, L3);
                    }
                }

                GlobalInfo.DBOperation.CloseDataSet();


                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();

                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnSelectCountVoter.Label);
                GeneralLib.ExcelOper.CloseMergeDisplayAlerts(sheet);

                int lastRow = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 1, 1);


                sheet.UsedRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                sheet.UsedRange.Borders.LineStyle = Microsoft.Office.Interop.Excel.XlLineStyle.xlContinuous;
                Microsoft.Office.Interop.Excel.Range range = GeneralLib.ExcelOper.GetRange(sheet, 1, 1, 1, L2.Count);
                GeneralLib.ExcelOper.MergeCells(range, Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignCenter, Microsoft.Office.Interop.Excel.XlVAlign.xlVAlignCenter);
                GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);
                exl.ShowExcel(true);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }


        public static void ExportVoterDetailScore()
        {
            // Builds a grid for Choice, Grade and Vote topics: three array columns per topic,
            // holding the voter's name, the result under the "Score" caption, and a spacer column,
            // with one row per voter.
            try
            {
                List<List<Object>> exportArray = new List<List<Object>>();

                string responseType = cResponseType;
                responseType = "'Choice','Grade','Vote'";
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);

                Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar = GetVoterResultPar(responseType, dicTopicResult);

                // The roster is loaded after the queries; the queries read only RosterEnabled.
                if (Roster.RosterEnabled) Roster.LoadRoster();

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();

                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                GeneralLib.ExcelOper.SetSheetName(sheet, Globals.Ribbons.rbTorteNixARS.btnVoterDetailPV.Label);

                if (dicVoterResultPar.Count > 0)
                {
                    // Maps keypad ID to a 1-based serial and a display name. Roster members come
                    // first (cell 0 as keypad, cell 1 as name), then keypads found only in
                    // responses, shown by keypad.
                    Dictionary<string, object[]> dicVoter = new Dictionary<string, object[]>();

                    if (Roster.RosterEnabled)
                    {
                        for (int i = 0; i < Roster.Rows.Count; i++)
                        {
                            string key = Roster.Rows[i].Cells[0];
                            if (key != null)
                            {
                                if (!dicVoter.ContainsKey(key))
                                    dicVoter.Add(key, new object[] { dicVoter.Count + 1, Roster.Rows[i].Cells[1] });
                            }
                        }
                    }

                    foreach (var pair in dicVoterResultPar)
                    {
                        Dictionary<string, VoterResultPar> dic = pair.Value;
                     
                        foreach (var pair2 in dic)
                        {
                            if (!dicVoter.ContainsKey(pair2.Value.KeyID))
                                dicVoter.Add(pair2.Value.KeyID, new object[] { dicVoter.Count + 1, pair2.Value.KeyID });
                        }
                    }

                    // Each topic takes three columns, except that the last spacer is left out; two
                    // topics give five columns.
                    object[,] exportArray2 = new object[dicVoter.Count + 3, dicTopicResult.Count * 3 - 1];

                    List<string> lstTitle = new List<string>();
                    foreach (var pair in dicTopicResult) lstTitle.Add(pair.Value.Title);

                    int colt = 0, rowt = 0;
                    foreach (KeyValuePair<string, TopicReusultPar> vr in dicTopicResult)
                    {
                        // Three header rows: question number, title and captions.
                        exportArray2[0, colt] = "Question " + vr.Value.Index;
                        exportArray2[1, colt] = vr.Value.Title;
                        exportArray2[2, colt] = "Participants";
                        exportArray2[2, colt + 1] = "Score";

                        colt += 3;
                    }

                    foreach (var pair in dicVoter)
                    {
                        colt = 0;

                        foreach (var pair2 in dicTopicResult)
                        {
                            // The voter's name is repeated in every topic's first column.
                            exportArray2[rowt + 3, colt] = pair.Value[1];
                            colt += 3;
                        }

                        rowt += 1;
                    }

                    colt = 0;

                    foreach (KeyValuePair<string, TopicReusultPar> vr in dicTopicResult)
                    {
                        if (dicVoterResultPar.ContainsKey(vr.Key))
                        {
                            Dictionary<string, VoterResultPar> vp = dicVoterResultPar[vr.Key];

                            foreach (var pair2 in vp)
                            {
                                string id = pair2.Value.KeyID;
                                // The serial decides the row: serial 1 lands on array row 3, the
                                // first data row.
                                rowt = (int)dicVoter[id][0];

                                exportArray2[rowt + 2, colt + 1] = pair2.Value.Result;
                            }
                        }
                        colt += 3;
                    }

                    int count = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray2, 1, 1);

                    sheet.UsedRange.HorizontalAlignment = Microsoft.Office.Interop.Excel.XlHAlign.xlHAlignLeft;
                }





                exl.ShowExcel(true);

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 导出投票结果
        /// </summary>
        public static void ExportVoteResult()
        {
            // Writes one sheet per Vote topic: motion, time, result and counts, followed by tables
            // of voters who chose For, Against and, when there are three options, Abstentions.
            try
            {
                object[,] exportArray = null;
                if (Roster.RosterEnabled) Roster.LoadRoster();

                string responseType = "'Vote'";
                Dictionary<string, Dictionary<string, string>> dicTopicPar = GetTopicPar(responseType);

                // Same weight-column lookup as ExportReportQuestion: the VoteRateCol column's
                // position is used, and position 0 means unweighted.
                Dictionary<string, int> dicRateCol = new Dictionary<string, int>();
                foreach (var pair in dicTopicPar)
                {
                    if (pair.Value.ContainsKey("VoteRateCol"))
                    {
                        if (!dicRateCol.ContainsKey(pair.Key))
                        {
                            string rateCol = pair.Value["VoteRateCol"];
                            int rateCol2 = 0;
                            for (int k = 0; k < Roster.Columns.Count; k++)
                            {
                                if (Roster.Columns[k].ColumnName == rateCol)
                                {
                                    rateCol2 = k;
                                    break;
                                }
                            }
                            if (rateCol2 > 0) dicRateCol.Add(pair.Key, rateCol2);
                        }
                    }
                }

                Dictionary<string, Dictionary<string, double>> dicTopicOption = GetTopicResultOption(responseType, dicRateCol);
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, false);
                Dictionary<string, Dictionary<string, VoterResultPar>> dicVt = GetVoterResultPar(responseType, dicTopicResult);

                bool beRoster = Roster.RosterEnabled;

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                exl.NewExcel();


                int iSheet = 0;
                foreach (var pair in dicTopicResult)
                {
                    iSheet++;
                    TopicReusultPar d = pair.Value;
                    int selectCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["OptionCount"]).ToInt;
                    // SlideTitle and SlideIndex come from the keys GetTopicPar adds from ST_Topic.
                    string topicTitle = dicTopicPar[d.TopicID][cTPNameTitle];
                    string topicIndex = dicTopicPar[d.TopicID][cTPNameIndex];

                    string voteTime = System.DateTime.Now.ToString();
                    // The stored ResponseTime is shown when present, otherwise the current time.
                    if (dicTopicPar[d.TopicID].ContainsKey("ResponseTime")) voteTime = dicTopicPar[d.TopicID]["ResponseTime"];

                    double voteYes = 0, voteNo = 0, voteAb = 0;
                    // VoterCount is the number of eligible voters; those not counted under options
                    // 1 to 3 are reported as not voting.
                    double votedCount = GeneralLib.ConvertOper.Convert(dicTopicPar[d.TopicID]["VoterCount"]).ToDouble;
                    // Options 1, 2 and 3 are read as yes, no and abstain; their counts are
                    // weighted when a weight column applies.
                    if (dicTopicOption[d.TopicID].ContainsKey("1")) voteYes = dicTopicOption[d.TopicID]["1"];
                    if (dicTopicOption[d.TopicID].ContainsKey("2")) voteNo = dicTopicOption[d.TopicID]["2"];
                    if (dicTopicOption[d.TopicID].ContainsKey("3")) voteAb = dicTopicOption[d.TopicID]["3"];

                    // For example, 20 eligible with 12 yes, 5 no and 1 abstain leaves 2 not
                    // voting.
                    double voteNot = votedCount - voteYes - voteNo - voteAb;

                    string rs = "";
                    // The result is decided by yes against no only, and only when some vote was
                    // cast; 12 against 5 gives "Passed".
                    if (voteYes > 0 || voteNo > 0 || voteAb > 0)
                    {
                        if (voteYes > voteNo) rs = "Passed";
                        else if (voteYes == voteNo) rs = "Tie";
                        else rs = "Defeated";
                    }

                    // Each topic writes to the sheet numbered by its position in the loop.
                    Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(iSheet);
                    GeneralLib.ExcelOper.SetSheetName(sheet, topicIndex + "." + topicTitle, topicIndex);

                    //汇总
                    int iRow = 1;

                    // Enough rows for the summary through the "Not voting" row, which sits at
                    // index 7 or at index 8 when there is an abstention row.
                    exportArray = new Object[6 + Math.Max(selectCount, 2), 2];
                    exportArray[0, 0] = "Motion:";
                    exportArray[1, 0] = "Date and Time:";
                    exportArray[2, 0] = "Result:";
                    exportArray[0, 1] = topicIndex + "." + topicTitle;
                    exportArray[1, 1] = voteTime;
                    exportArray[2, 1] = rs;

                    exportArray[4, 0] = "Summary";
                    exportArray[5, 0] = "Yes votes:";
                    exportArray[5, 1] = voteYes;
                    exportArray[6, 0] = "No votes:";
                    exportArray[6, 1] = voteNo;
                    int iRow2 = 7;
                    if (selectCount >= 3)
                    {
                        exportArray[7, 0] = "Abstentions:";
                        exportArray[7, 1] = voteAb;
                        iRow2 = 8;
                    }
                    exportArray[iRow2, 0] = "Not voting:";
                    exportArray[iRow2, 1] = voteNot;

                    iRow = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, iRow, 1);
                    // Cell B1 holds the motion text and wraps.
                    Microsoft.Office.Interop.Excel.Range range = GeneralLib.ExcelOper.GetRange(sheet, 1, 2, 1, 2);
                    range.WrapText = true;

                    List<List<string>> voterLists = new List<List<string>>();
                    for (int i = 1; i <= 2; i++) voterLists.Add(new List<string>());
    
                    if (selectCount >= 3) voterLists.Add(new List<string>());

                    foreach (var pair2 in dicVt[d.TopicID])
                    {
                        // With the roster on, voters are identified by V_ID so that their roster
                        // row can be found; otherwise by keypad.
                        string key = beRoster ? pair2.Key : pair2.Value.KeyID;

                        for (int i = 1; i <= voterLists.Count; i++)
                        {
                            // Only a result exactly equal to "1", "2" or "3" is sorted into a
                            // list; a multi-token result matches none of them.
                            if (pair2.Value.Result == i.ToString())
                            {
                                int i2 = i - 1;
                                if(!voterLists[i2].Contains(key)) voterLists[i2].Add(key);
                                break;
                            }
                        }
                    }

                    int colCount = 1;
                    // With the roster on, each voter row shows every roster column.
                    if (beRoster) colCount = Roster.Columns.Count;

                    List<string> tbTitle = new List<string>() { "For", "Against" };
                    if (selectCount >= 3) tbTitle.Add("Abstentions");
                    for (int i = 0; i < tbTitle.Count; i++)
                    {
                        iRow += 2;
                        // Table rows: the title, a column header when the roster is on, and one
                        // row per voter.
                        exportArray = new Object[1 + (beRoster ? 1 : 0) + voterLists[i].Count, colCount];
                        int iRow3 = 0;
                        exportArray[iRow3, 0] = tbTitle[i];
                        iRow3 += 1;

                        if (beRoster)
                        {
                            for (int j = 0; j < Roster.Columns.Count; j++)
                            {
                                exportArray[iRow3, j] = Roster.Columns[j].ColumnName;
                            }
                            iRow3 += 1;
                        }

                        foreach (string s in voterLists[i])
                        {
                            if (beRoster)
                            {
                                RosterRow row = Roster.GetRowByVoterID(s);
                                for (int j = 0; j < Roster.Columns.Count; j++)
                                {
                                    exportArray[iRow3, j] = row.Cells[j];
                                }
                            }
                            else
                                exportArray[iRow3, 0] = s;
                            iRow3 += 1;
                        }

                        // The table title cell is formatted first, then row iRow + 1 is coloured:
                        // the column header with the roster, or the first voter row without it.
                        range = GeneralLib.ExcelOper.GetRange(sheet, iRow, 1, iRow, 1);
                        GeneralLib.ExcelOper.SetRangeTextFont(range, "", true);
                        range = GeneralLib.ExcelOper.GetRange(sheet, iRow + 1, 1, iRow + 1, colCount);
                        GeneralLib.ExcelOper.SetRangeColor(range, ColorTitle);
 
                        // iRow moves to the returned row, and the next table starts two rows
                        // later.
                        iRow = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, iRow, 1);
                    }

                    GeneralLib.ExcelOper.SetAutoFit(sheet, true, true);
                }
                exl.ShowExcel(false);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }
        
            
                
        /// <summary>
        /// 导出选举统计
        /// 专用报表模板
        /// </summary>
        public static void ExportSynthesis()
        {
            // Copies the Synthesis.xlsx template into the Sessions folder under the presentation
            // name and a timestamp, fills its "Votes" sheet at fixed cell anchors with topics,
            // roster headers, voters and answers, then saves and shows it.
            try
            {
                string dirResource = GlobalInfo.APP_DIR + "\\Export\\";
                string fileSource = dirResource + "Synthesis.xlsx";


                if (!System.IO.Directory.Exists(dirResource)) System.IO.Directory.CreateDirectory(dirResource);
                // A missing template is reported in a message box and nothing is exported.
                if (!System.IO.File.Exists(fileSource))
                {
                    string s= GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "SynthesisNotExist", "Synthesis is not available:");
                    System.Windows.Forms.MessageBox.Show(s + "\r\n" + fileSource);
                    return;
                }

                string dirTemp = GlobalInfo.APP_DIR + "\\Sessions\\";
                if (!System.IO.Directory.Exists(dirTemp)) System.IO.Directory.CreateDirectory(dirTemp);
                string sessionName = "";
                // If the presentation name cannot be read, the file name is only the timestamp.
                try
                {
                    sessionName = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                    sessionName = System.IO.Path.GetFileNameWithoutExtension(sessionName) + "-";
                }
                catch { }
                string fileTemp = dirTemp + sessionName + System.DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".xlsx";
                // File.Copy throws when the target already exists, so two exports within the same
                // second end in the logged catch.
                System.IO.File.Copy(fileSource, fileTemp);

                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                // If the copy cannot be opened the method returns without a message.
                if (!exl.OpenExcel(fileTemp)) return;


                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByName("Votes");
                if(sheet == null)
                {
                    System.Windows.Forms.MessageBox.Show("Sheet name 'Votes' Not found.");
                    exl.ShowExcel(true);
                    return;
                }

                string responseType = "'Group', 'Choice','Order','Judge','Vote','Grade'";
                // noVoteSlides true adds question slides that have no stored parameters, so topics
                // without answers also get columns.
                Dictionary<string, TopicReusultPar> dicTopicResult = GetTopicResultPar(responseType, true);
                Dictionary<string, VoterScorePar> dicVoterScorePar = GetVoterScorePar(responseType, true);

                Dictionary<string, Dictionary<string, VoterResultPar>> dicVoterResultPar = GetVoterResultPar(responseType, dicTopicResult);

                //-------------------------------------------------------------------
                int row = 0;
                List<List<object>> exportArray = null;
                List<object> L = null;

                exportArray = new List<List<object>>();
                exportArray.Add(new List<object> { Globals.TorteNixARSAddIn.Application.ActivePresentation.Name });
                // The presentation name goes to row 2, column 4, and the export time to row 2,
                // column 8.
                row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 2, 4);

                exportArray = new List<List<object>>();
                exportArray.Add(new List<object> { System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 2, 8); //vote time

                exportArray = new List<List<object>>();
                // Four row lists: topic indices, titles with types, an empty row, and option texts
                // with option scores. Each topic uses two columns.
                for (int i = 1; i <= 4; i++)
                {
                    exportArray.Add(new List<object>());
                }

                foreach (var pair1 in dicTopicResult)
                {
                    L = exportArray[0];
                    // A blank cell before each index after the first keeps the index above the
                    // topic's title column.
                    if (L.Count > 0) L.Add("");
                    L.Add(pair1.Value.Index);

                    L = exportArray[1];
                    L.Add(pair1.Value.Title);
                    L.Add(pair1.Value.Type);

                    L = exportArray[3];
                    string s1 = "";
                    if(pair1.Value.OptionResult != null && pair1.Value.OptionResult.Count>0)
                    {
                        foreach (var pair in pair1.Value.OptionResult)
                        {
                            if (s1.Length > 0) s1 += "\r\n";
                            s1 += pair.Key + "." + pair.Value;
                        }
                    }
                    L.Add(s1);

                    s1 = "";
                    if(pair1.Value.ScoreOption != null && pair1.Value.ScoreOption.Count>0)
                    {
                        // One score per option, with a missing score shown as "0". For example,
                        // ScoreOption {1: 5, 3: 2} with three options gives "5", "0", "2" on
                        // separate lines.
                        for (int i = 1; i <= pair1.Value.OptionResult.Count; i++)
                        {
                            string s2 = i + "";
                            if (s1.Length > 0) s1 += "\r\n";
                            if (pair1.Value.ScoreOption.ContainsKey(s2))
                            {
                                s1 += pair1.Value.ScoreOption[s2];
                            }
                            else
                            {
                                s1 += "0";
                            }

                        }
                    }
                    else
                    {
                        // Without per-option scores each option shows 0.
                        if (pair1.Value.OptionResult != null)
                        {
                            for (int i = 0; i < pair1.Value.OptionResult.Count; i++)
                            {
                                if (s1.Length > 0) s1 += "\r\n";
                                s1 += 0;
                            }

                        }
                    }

                    L.Add(s1);
                }

                // The topic block starts at row 3, column 13.
                row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 3, 13);

                //-------------------------------------------------------------------
                if (RosterList.RosterLoad.RosterEnabled)
                {
                    exportArray = new List<List<object>>();
                    exportArray.Add(new List<object>());

                    int t = 0;
                    for (int i = 0; i < RosterList.RosterLoad.Columns.Count; i++)
                    {
                        t++;

                        if(t <= 8)
                        {
                            RosterCloumn r = RosterList.RosterLoad.Columns[i];

                            L = exportArray[0];
                            L.Add(r.ColumnName);
                        }


                    }

                    row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 6, 4);
                }



                //-------------------------------------------------------------------
                exportArray = new List<List<object>>();
                Dictionary<string, int> dicVoter = new Dictionary<string, int>();
                foreach (KeyValuePair<string, VoterScorePar> vr in dicVoterScorePar)
                {
                    string voterID = vr.Key;
                    dicVoter.Add(voterID, dicVoter.Count);

                    L = new List<object>();
                    exportArray.Add(L);

                  
                    // Each voter row holds the keypad followed by roster cells 1 to 7, lining up
                    // with the eight column names.
                    L.Add(vr.Value.KeyID);

                    // The roster row is looked up by voter ID, then by RosterID when that fails.
                    RosterRow user = RosterList.RosterLoad.GetRowByVoterID(voterID);

                    if (user == null)
                    {
                        string key = vr.Value.RosterID.ToString();
                        if (RosterList.RosterLoad.Rows.Contains(key)) user = RosterList.RosterLoad.Rows[key];
                    }


                    if (user != null)
                    {
                        int t = 1;
                        for (int i = 1; i < RosterList.RosterLoad.Columns.Count; i++)
                        {
                            t++;

                            if (t <= 8)
                            {
                                L.Add(user.Cells[i]);
                            }

                        }
                    }
                }
                row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 7, 4);

                //-------------------------------------------------------------------
                exportArray = new List<List<object>>();
                foreach (KeyValuePair<string, VoterScorePar> vr in dicVoterScorePar)
                {

                    L = new List<object>();
                    exportArray.Add(L);

                    // Two columns per topic: result and score. A voter without an answer gets ""
                    // and 0; a topic with no responses at all gets two empty cells.
                    foreach (KeyValuePair<string, TopicReusultPar> tp in dicTopicResult)
                    {

                        if(dicVoterResultPar.ContainsKey(tp.Key))
                        {
                            if(dicVoterResultPar[tp.Key].ContainsKey(vr.Key))
                            {
                                L.Add(dicVoterResultPar[tp.Key][vr.Key].Result);
                                L.Add(dicVoterResultPar[tp.Key][vr.Key].Score);
                            }
                            else
                            {
                                L.Add("");
                                L.Add(0);
                            }
                        }
                        else
                        {
                            L.Add("");
                            L.Add("");
                        }
                    }
                }
                // Answers start at row 7, column 13, under the topic columns.
                row = GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray, 7, 13);


                // The filled copy is saved in place before it is shown.
                sheet.Select(System.Type.Missing);
                (sheet.Parent as Microsoft.Office.Interop.Excel.Workbook).Save();
                exl.ShowExcel(true);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }


        /// <summary>
        /// 导出群体调查
        /// 专用报表模板
        /// </summary>
        public static void ExportGroupSurvey(string title = "")
        {
            // Fills the GroupSurvey.xlsx template with a cross table. Choice topics form row
            // blocks and Group topics form column blocks, and each cell counts voters who chose
            // that option together with that group.
            try
            {
                string dirResource = GlobalInfo.APP_DIR + "\\Resources\\Template\\";
                string fileSource = dirResource + "GroupSurvey.xlsx";

                if (!System.IO.Directory.Exists(dirResource)) System.IO.Directory.CreateDirectory(dirResource);
                if (!System.IO.File.Exists(fileSource))
                {
                    // A missing template ends the method without a message.
                    return;
                }

                string dirTemp = GlobalInfo.APP_DIR + "\\Resources\\TemReport\\";
                if (!System.IO.Directory.Exists(dirTemp)) System.IO.Directory.CreateDirectory(dirTemp);
                string sessionName = "";

               // The title defaults to a fixed text and becomes the presentation name when that
               // can be read.
               title = "群体调查分析";
                try
                {
                    sessionName = Globals.TorteNixARSAddIn.Application.ActivePresentation.FullName;
                    sessionName = System.IO.Path.GetFileNameWithoutExtension(sessionName);
                    title = sessionName;
                }
                catch { }
                string fileTemp = dirTemp + sessionName + " " + System.DateTime.Now.ToString("yyyy-MM-dd HHmmss") + ".xlsx";
                System.IO.File.Copy(fileSource, fileTemp);


                string responseType = "'Group', 'Choice'";

                Dictionary<string, Dictionary<string, string>> dicGroupPar = GetTopicPar("'Group'");
                Dictionary<string, Dictionary<string, string>> dicChoicePar = GetTopicPar("'Choice'");
                Dictionary<string, Dictionary<string, double>> dicTopicOption = GetTopicResultOption(responseType, null);

                // The null argument selects the topic-type overload without name masking.
                Dictionary<string, Dictionary<string, VoterResultPar>> dicVt = GetVoterResultPar(responseType, null);


                GeneralLib.ExcelOper exl = new GeneralLib.ExcelOper();
                if (!exl.OpenExcel(fileTemp)) return;


                Microsoft.Office.Interop.Excel.Worksheet sheet = exl.GetSheetByNum(1);
                (sheet.Cells[1, 1] as Microsoft.Office.Interop.Excel.Range).Value2 = title;
                GeneralLib.ExcelOper.SetSheetName(sheet, title);

                int groupCount = dicGroupPar.Count;
                // The E:F columns are copied and inserted before column G once for each group
                // topic beyond the first.
                for (int i = 1; i < groupCount; i++)
                {
                    ((Microsoft.Office.Interop.Excel._Worksheet)sheet)["$E:$F", System.Type.Missing].Copy(System.Type.Missing);
                    ((Microsoft.Office.Interop.Excel._Worksheet)sheet)["$G:$G", System.Type.Missing].Insert(System.Type.Missing, System.Type.Missing);
                }

                int choiceCount = dicChoicePar.Count;
                // Rows 4 and 5 are copied and inserted before row 6 once for each choice topic
                // beyond the first.
                for (int i = 1; i < choiceCount; i++)
                {
                    ((Microsoft.Office.Interop.Excel._Worksheet)sheet)["$4:$5", System.Type.Missing].Copy(System.Type.Missing);
                    ((Microsoft.Office.Interop.Excel._Worksheet)sheet)["$6:$6", System.Type.Missing].Insert(System.Type.Missing, System.Type.Missing);
                }

                // Group blocks start at column E.
                int iCol = 5;
                double sTotal = 0;

                List<string> groupIds = dicGroupPar.Keys.ToList();
                for (int i = 1; i <= groupCount; i++)
                {
                    double sumTopic = 0;
                    string id = groupIds[i - 1];
                    int optionCount = GeneralLib.ConvertOper.Convert(dicGroupPar[id]["OptionCount"]).ToInt;
                    // Each group block is at least two columns wide. Extra columns are inserted
                    // after the first, optionCount - 2 times; for example, 4 options means 2
                    // inserts.
                    if (optionCount < 2) optionCount = 2;
                    for (int j = 1; j < optionCount - 1; j++)
                    {
                        (sheet.Columns[iCol + 1, Type.Missing] as Microsoft.Office.Interop.Excel.Range).Insert(Type.Missing, Type.Missing);
                    }
                    (sheet.Cells[2, iCol] as Microsoft.Office.Interop.Excel.Range).Value2 = dicGroupPar[id][cTPNameTitle].Trim('\r', '\n');
                    for (int j = 1; j <= optionCount; j++)
                    {
                        // The default caption is built from j and is replaced by the option text
                        // when one exists.
                        string sText = "组" + j;
                        string key = "OptionText_" + j;
                        if (dicGroupPar[id].ContainsKey(key)) sText = dicGroupPar[id][key];
                        key = j + "";
                        double v1 = 0;
                        if (dicTopicOption.ContainsKey(id) && dicTopicOption[id].ContainsKey(key)) v1 = dicTopicOption[id][key];
                        // The count goes under the caption in parentheses, for example "Team A"
                        // followed by "(12)".
                        sText = sText + "\r\n(" + v1 + ")";

                        sumTopic += v1;

                        (sheet.Cells[3, iCol + j - 1] as Microsoft.Office.Interop.Excel.Range).Value2 = sText;
                    }

                    // sTotal ends as the largest total of any group topic and is appended to cell
                    // D2.
                    if (sumTopic > sTotal) sTotal = sumTopic;

                    iCol += optionCount;
                }

                if (sTotal > 0)
                {
                    (sheet.Cells[2, 4] as Microsoft.Office.Interop.Excel.Range).Value2 = (sheet.Cells[2, 4] as Microsoft.Office.Interop.Excel.Range).Value2 + "\r\n(" + sTotal + ")";
                }

                // The first choice block starts at row 4.
                int iRow = 4;
                List<string> choiceIds = dicChoicePar.Keys.ToList();
                for (int i = 1; i <= choiceCount; i++)
                {
                    string id = choiceIds[i - 1];
                    // Rows are inserted optionCount - 1 times; together with the template's second
                    // row this gives the block optionCount + 1 rows.
                    int optionCount = GeneralLib.ConvertOper.Convert(dicChoicePar[id]["OptionCount"]).ToInt;
                    for (int j = 1; j < optionCount; j++)
                    {
                        (sheet.Rows[iRow + 1, Type.Missing] as Microsoft.Office.Interop.Excel.Range).Insert(Type.Missing, Type.Missing);
                    }
                    (sheet.Cells[iRow, 1] as Microsoft.Office.Interop.Excel.Range).Value2 = dicChoicePar[id][cTPNameTitle].Trim('\r', '\n');

                    // Option texts go to column 2 and their counts to column 4.
                    for (int j = 1; j <= optionCount; j++)
                    {
                        string sText = "选项" + j;
                        string key = "OptionText_" + j;
                        if (dicChoicePar[id].ContainsKey(key)) sText = dicChoicePar[id][key];

                        (sheet.Cells[iRow + j - 1, 2] as Microsoft.Office.Interop.Excel.Range).Value2 = sText;

                        key = j + "";
                        double v1 = 0;
                        if (dicTopicOption.ContainsKey(id))
                        {
                            if (dicTopicOption[id].ContainsKey(key)) v1 = dicTopicOption[id][key];
                        }
                        (sheet.Cells[iRow + j - 1, 4] as Microsoft.Office.Interop.Excel.Range).Value2 = v1;
                    }

                    iCol = 5;
                    for (int i2 = 1; i2 <= groupCount; i2++)
                    {
                        string id2 = groupIds[i2 - 1];
                        int groupWidth = GeneralLib.ConvertOper.Convert(dicGroupPar[id2]["OptionCount"]).ToInt;
                        if (groupWidth < 2) groupWidth = 2;

                        // A cross table is written only when both the choice topic and the group
                        // topic have responses.
                        if (dicVt.ContainsKey(id))
                        {
                            if (dicVt.ContainsKey(id2))
                            {

                                object[,] exportArray1 = new Object[optionCount, groupWidth];

                                foreach (var pair in dicVt[id])
                                {
                                    string voterID = pair.Key;
                                    // Every choice token is paired with every group token of the
                                    // same voter. For example, choices "1,2" with group "3" add
                                    // one to cells (1, 3) and (2, 3).
                                    string[] choiceAnswers = pair.Value.Result.TrimEnd(new char[] { ',' }).Split(new char[] { ',' });
                                    if (dicVt[id2].ContainsKey(voterID))
                                    {
                                        string[] groupAnswers = dicVt[id2][voterID].Result.TrimEnd(new char[] { ',' }).Split(new char[] { ',' });
                                        foreach (string s in choiceAnswers)
                                        {
                                            foreach (string s2 in groupAnswers)
                                            {
                                                int choiceNo = GeneralLib.ConvertOper.Convert(s).ToInt;
                                                int groupNo = GeneralLib.ConvertOper.Convert(s2).ToInt;

                                                // Pairs outside the block's options or group width
                                                // are skipped.
                                                if (choiceNo >= 1 && choiceNo <= optionCount && groupNo >= 1 && groupNo <= groupWidth)
                                                {
                                                    // The running count is kept in the object array
                                                    // itself and incremented in place.
                                                    int pairCount = GeneralLib.ConvertOper.Convert(exportArray1[choiceNo - 1, groupNo - 1] + "").ToInt;
                                                    exportArray1[choiceNo - 1, groupNo - 1] = pairCount + 1;
                                                }
                                            }
                                        }
                                    }
                                }

                                GeneralLib.ExcelOper.ExportArrayToSheet(sheet, exportArray1, iRow, iCol);

                            }
                        }

                        // Columns move on by the group width even when nothing was written, so
                        // later groups stay aligned.
                        iCol += groupWidth;
                    }

                    // The next choice block starts after this one's rows and its trailing row.
                    iRow += optionCount + 1;
                }

                // The filled copy is saved in place before it is shown.
                sheet.Select(System.Type.Missing);
                (sheet.Parent as Microsoft.Office.Interop.Excel.Workbook).Save();
                exl.ShowExcel(true);
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }
    }
}
