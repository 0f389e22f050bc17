using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GeneralLib;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    /// <summary>
    /// 反馈结果与主题在演示文稿数据库中的读写（ST_Topic、ST_TopicPar、ST_Response、ST_Response2）
    /// </summary>
    public class ResponseDB
    {
        static DBOper DB { get { return GlobalInfo.DBOperation; } }

        // The stored answers of the current slide.
        public void LoadResponseData()
        {
            Response r = GlobalInfo.response;
            r.ResponseDataList = GetResponseData(r.CurrentSlide.SlideID.ToString(), PPTOper.GetSlideType(r.CurrentSlide), r.LstResponseData);
        }

        // The topic row and the parameters the reports read (ST_Topic, ST_TopicPar).
        public void SaveResponseInfo()
        {
            Response r = GlobalInfo.response;
            Slide sld = r.CurrentSlide;
            string id = sld.SlideID.ToString();
            ResponseType type = PPTOper.GetSlideType(sld);
            string tn = EnumName<ResponseType>.GetName(type);
            TagSet ts = new TagSet { Tags = sld.Tags };
            SaveTopic(sld);
            Dictionary<string, string> par = new Dictionary<string, string>();
            int count = type == ResponseType.Judge ? 2 : TagValue(ts, tn + "_OptionCount").ToInt;
            par["OptionCount"] = count.ToString();
            string[] texts = PPTOper.GetOptionTextBySlide(sld) ?? new string[0];
            for (int i = 0; i < texts.Length; i++) par["OptionText_" + (i + 1)] = texts[i];
            par["CorrectAnswer"] = Globals.TorteNixARSAddIn.PPTEdit.GetSlideCorrectAnswer(sld, type);
            par["OptionFormat"] = ts.GetValue(TagKey.KeypadPara_OptionMode).ToInt.ToString();
            par["ScoreMode"] = TagValue(ts, tn + "_ScoreMode").ToInt.ToString();
            par["ScoreRight"] = TagValue(ts, tn + "_ScoreRight").Value;
            foreach (KeyValuePair<int, double> kv in PublicFunction.GetItemScore(TagValue(ts, tn + "_ScoreOption").Value))
            {
                par["ScoreOption_" + kv.Key] = kv.Value.ToString();
                if (type == ResponseType.Order) par["OptionScore_" + kv.Key] = kv.Value.ToString();
            }
            IEnumerable<string> voters = r.IsAllPerson ? PublicFunction.KeyIDSort() : (IEnumerable<string>)r.AuthorKeypadList.Values;
            par["NoSubmitKeypads"] = string.Join(",", voters.Where(k => !r.ResponseDataList.Contains(k)));
            par["NameMode"] = ts.GetValue(TagKey.ResponsePara_NameMode).ToInt.ToString();
            par["VoterCount"] = r.GetParticipateNum().ToString();
            par["SubmitCount"] = r.ResponseDataList.Count.ToString();
            par["DataPercentBase"] = ts.GetValue(TagKey.ChartPara_DataPercentBase).Value;
            par["VoteRateCol"] = ts.GetValue(TagKey.ResponsePara_VoteRateField).Value;
            par["ResponseTime"] = ts.GetValue(TagKey.ResponseTimer).Value;
            DB.ExecuteNonQuery("DELETE FROM ST_TopicPar WHERE T_ID=?", id);
            foreach (KeyValuePair<string, string> kv in par)
                DB.ExecuteNonQuery("INSERT INTO ST_TopicPar (T_ID, TP_Name, TP_Value) VALUES (?, ?, ?)", id, kv.Key, kv.Value ?? "");
        }

        // A tag named by text (type prefix + suffix); empty when the type has no such tag.
        static ConvertOper TagValue(TagSet ts, string name)
        {
            TagKey key;
            return Enum.TryParse(name, out key) ? ts.GetValue(key) : new ConvertOper("");
        }

        static void SaveTopic(Slide sld)
        {
            string id = sld.SlideID.ToString();
            string tt = EnumName<ResponseType>.GetName(PPTOper.GetSlideType(sld));
            if (DB.GetDataSet("SELECT T_ID FROM ST_Topic WHERE T_ID=?", id).Tables[0].Rows.Count == 0)
                DB.ExecuteNonQuery("INSERT INTO ST_Topic (T_ID, TT_ID, T_Index, T_Title) VALUES (?, ?, ?, ?)", id, tt, sld.SlideIndex, PPTOper.GetSlideTitle(sld));
            else
                DB.ExecuteNonQuery("UPDATE ST_Topic SET TT_ID=?, T_Index=?, T_Title=? WHERE T_ID=?", tt, sld.SlideIndex, PPTOper.GetSlideTitle(sld), id);
        }

        // The keypad's voter (made on first use, joined to its roster row when there is one).
        static long VoterID(string keyID)
        {
            DataTable t = DB.GetDataSet("SELECT V_ID FROM ST_Voter WHERE V_KeypadID=?", keyID).Tables[0];
            if (t.Rows.Count > 0) return Convert.ToInt64(t.Rows[0][0]);
            DataTable rr = DB.GetDataSet("SELECT a.RR_ID FROM ST_RosterValue a, ST_RosterColumn b WHERE a.RC_ID=b.RC_ID AND b.RC_Index=1 AND a.RV_Text=?", keyID).Tables[0];
            DB.ExecuteNonQuery("INSERT INTO ST_Voter (V_KeypadID, RR_ID) VALUES (?, ?)", keyID, rr.Rows.Count > 0 ? rr.Rows[0][0] : null);
            return VoterID(keyID);
        }

        // ST_Response: the last answer of each keypad; ST_Response2: every press with its time.
        public void SaveResponseData()
        {
            Response r = GlobalInfo.response;
            string id = r.CurrentSlide.SlideID.ToString();
            SaveTopic(r.CurrentSlide);
            DeleteResponseInfo(id);
            for (int i = 0; i < r.ResponseDataList.Count; i++)
            {
                ResponsePar p = r.ResponseDataList[i];
                DB.ExecuteNonQuery("INSERT INTO ST_Response (T_ID, V_ID, R_KeypadID, R_Result, R_Speed, R_Correct, R_Score, R_Time) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                    id, VoterID(p.KeyID), p.KeyID, p.KeyValue, p.Speed, p.Correct, p.Score, p.Time);
            }
            foreach (ResponsePar p in r.LstResponseData)
                DB.ExecuteNonQuery("INSERT INTO ST_Response2 (T_ID, V_ID, R_KeypadID, R_Result, R_Speed, R_Time, R_Score) VALUES (?, ?, ?, ?, ?, ?, ?)",
                    id, VoterID(p.KeyID), p.KeyID, p.KeyValue, p.Speed, p.Time, p.Score);
        }

        // Who may vote (cvPerson): the roster rows whose column CanVoteGroup holds one of the chosen values; keypad -> keypad.
        public void LoadAuthorKeypadPerson(string slideId, TagSet tags)
        {
            string col = tags.GetValue(TagKey.ResponsePara_CanVoteGroup).Value;
            foreach (string v in FrmCanVoteVoterGroup.StoredValues(tags))
                foreach (DataRow row in DB.GetDataSet("SELECT k.RV_Text FROM ST_RosterValue k, ST_RosterColumn kc, ST_RosterValue v, ST_RosterColumn vc " +
                    "WHERE k.RC_ID=kc.RC_ID AND kc.RC_Index=1 AND k.RR_ID=v.RR_ID AND v.RC_ID=vc.RC_ID AND vc.RC_Name=? AND v.RV_Text=?", col, v).Tables[0].Rows)
                    AddAuthor(row[0].ToString());
        }

        // Who may vote (cvTopic): the keypads whose answer on the earlier slide CanVoteGroup has one of the chosen options (1-based).
        public void LoadAuthorKeypadTopic(TagSet tags, int slideIndex)
        {
            List<string> options = FrmCanVoteVoterGroup.StoredValues(tags);
            foreach (DataRow row in DB.GetDataSet("SELECT R_KeypadID, R_Result FROM ST_Response WHERE T_ID=?", tags.GetValue(TagKey.ResponsePara_CanVoteGroup).Value).Tables[0].Rows)
                if (row[1].ToString().Split(',').Intersect(options).Any()) AddAuthor(row[0].ToString());
        }

        static void AddAuthor(string keyID)
        {
            Dictionary<string, string> list = GlobalInfo.response.AuthorKeypadList;
            if (keyID != "" && !list.ContainsKey(keyID)) list.Add(keyID, keyID);
        }

        // The last answer of each keypad of the topic; lstAll gets every press.
        public TDictionary<string, ResponsePar> GetResponseData(string topicID, ResponseType responseType, List<ResponsePar> lstAll)
        {
            TDictionary<string, ResponsePar> res = new TDictionary<string, ResponsePar>();
            lstAll.Clear();
            foreach (DataRow row in DB.GetDataSet("SELECT * FROM ST_Response WHERE T_ID=? ORDER BY R_ID", topicID).Tables[0].Rows)
                if (!res.Contains(row["R_KeypadID"].ToString())) res.Add(row["R_KeypadID"].ToString(), Par(row));
            foreach (DataRow row in DB.GetDataSet("SELECT * FROM ST_Response2 WHERE T_ID=? ORDER BY R_ID", topicID).Tables[0].Rows)
                lstAll.Add(Par(row));
            return res;
        }

        static ResponsePar Par(DataRow row)
        {
            return new ResponsePar
            {
                KeyID = row["R_KeypadID"].ToString(),
                KeyValue = row["R_Result"].ToString(),
                Speed = ConvertOper.Convert(row["R_Speed"].ToString()).ToDouble,
                Score = ConvertOper.Convert(row["R_Score"].ToString()).ToDouble,
                Correct = row.Table.Columns.Contains("R_Correct") ? ConvertOper.Convert(row["R_Correct"].ToString()).ToInt : 0,
                Time = row["R_Time"] is DateTime ? (DateTime)row["R_Time"] : DateTime.MinValue
            };
        }

        // The current topic's saved result (its parameters: counts, who did not answer ...); the answers stay.
        public void DeleteTopicResult()
        {
            DB.ExecuteNonQuery("DELETE FROM ST_TopicPar WHERE T_ID=?", GlobalInfo.response.CurrentSlide.SlideID.ToString());
        }

        // The topic row and parameters of the slide, from the answers just loaded.
        public void SaveResponseResult(Slide sld)
        {
            Response r = GlobalInfo.response;
            Slide cur = r.CurrentSlide;
            r.CurrentSlide = sld;
            try { SaveResponseInfo(); }
            finally { r.CurrentSlide = cur; }
        }

        // The roster's keypads (the column of RC_Index 1): keypad -> keypad ID.
        public static Dictionary<string, string> LoadPersonList()
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            foreach (DataRow row in DB.GetDataSet("SELECT a.RV_Text FROM ST_RosterValue a, ST_RosterColumn b WHERE a.RC_ID=b.RC_ID AND b.RC_Index=1").Tables[0].Rows)
                if (!res.ContainsKey(row[0].ToString())) res.Add(row[0].ToString(), row[0].ToString());
            return res;
        }

        // The slide's answers.
        public static void DeleteResponseInfo(string slideId)
        {
            DB.ExecuteNonQuery("DELETE FROM ST_Response WHERE T_ID=?", slideId);
            DB.ExecuteNonQuery("DELETE FROM ST_Response2 WHERE T_ID=?", slideId);
        }

        // The slide's topic row and parameters.
        public static void DeleteResponseTopic(string slideId)
        {
            DB.ExecuteNonQuery("DELETE FROM ST_TopicPar WHERE T_ID=?", slideId);
            DB.ExecuteNonQuery("DELETE FROM ST_Topic WHERE T_ID=?", slideId);
        }

        // The number-rank table (ARS_TableNumberRank, made when missing and beInit): the most given answers of the slide
        // with their counts, one a rank row, the rest summed in the last row (Others).
        public static void ShowTableNumberRank(Slide sld, bool beInit)
        {
            Shape shape = null;
            foreach (Shape s in sld.Shapes) if (s.Name == "ARS_TableNumberRank") shape = s;
            if (shape == null && beInit) shape = PPTOper.InsertTableNumberRank(sld);
            if (shape == null || shape.HasTable != Microsoft.Office.Core.MsoTriState.msoTrue) return;
            FillRankTable(shape.Table, new TagSet(sld.Tags).GetValue(TagKey.Number_CorrectAnswer).Value.Length > 0 ? 3 : 2, 3,
                DB.GetDataSet("SELECT R_Result, Count(*) AS N FROM ST_Response WHERE T_ID=? GROUP BY R_Result ORDER BY Count(*) DESC, R_Result",
                sld.SlideID.ToString()).Tables[0].Rows.Cast<DataRow>().Select(r => Tuple.Create(new[] { r[0].ToString() }, Convert.ToInt32(r[1]))));
        }

        // The poll-rank table (ARS_TablePollRank): the candidates by votes (every filled slot of an answer is one), one a
        // rank row with number, name and votes, the rest summed in the last row (Others).
        public static void ShowTablePollRank(Slide sld)
        {
            Shape shape = null;
            foreach (Shape s in sld.Shapes) if (s.Name == "ARS_TablePollRank") shape = s;
            if (shape == null || shape.HasTable != Microsoft.Office.Core.MsoTriState.msoTrue) return;
            Response res = GlobalInfo.response;
            Dictionary<string, int> votes = new Dictionary<string, int>();
            for (int i = 0; i < res.ResponseDataList.Count; i++)
                foreach (string id in res.ResponseDataList[i].KeyValue.Split(','))
                    if (id != "") votes[id] = (votes.ContainsKey(id) ? votes[id] : 0) + 1;
            FillRankTable(shape.Table, 2, 4, votes.OrderByDescending(o => o.Value).ThenBy(o => ConvertOper.Convert(o.Key).ToInt).Select(v => Tuple.Create(
                new[] { v.Key, res.CandidateInfoList.ContainsKey(v.Key) ? res.CandidateInfoList[v.Key].CandidateName : "" }, v.Value)));
        }

        // A rank table from its first rank row on: each rank's cells from column 2 and its count in countCol; ranks that
        // do not fit are summed in the last row (Others), and the rows left over are emptied.
        private static void FillRankTable(Table table, int row, int countCol, IEnumerable<Tuple<string[], int>> ranks)
        {
            int others = 0;
            foreach (Tuple<string[], int> rank in ranks)
            {
                if (row >= table.Rows.Count) { others += rank.Item2; continue; }
                for (int c = 0; c < rank.Item1.Length; c++) table.Cell(row, 2 + c).Shape.TextFrame.TextRange.Text = rank.Item1[c];
                table.Cell(row++, countCol).Shape.TextFrame.TextRange.Text = rank.Item2.ToString();
            }
            for (; row < table.Rows.Count; row++)
                for (int c = 2; c <= countCol; c++) table.Cell(row, c).Shape.TextFrame.TextRange.Text = "";
            table.Cell(table.Rows.Count, countCol).Shape.TextFrame.TextRange.Text = others > 0 ? others.ToString() : "";
        }

        // The topics' slide indexes (ST_Topic.T_Index, which the reports order by) as the slides stand now.
        public static void UpdateSlideIndexToDB()
        {
            foreach (Slide sld in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides)
                DB.ExecuteNonQuery("UPDATE ST_Topic SET T_Index=? WHERE T_ID=?", sld.SlideIndex, sld.SlideID.ToString());
        }
    }
}
