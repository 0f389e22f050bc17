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

        public void LoadAuthorKeypadPerson(string slideId, TagSet tags) { throw new NotImplementedException(); }

        public void LoadAuthorKeypadTopic(TagSet tags, int slideIndex) { throw new NotImplementedException(); }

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

        public void DeleteTopicResult() { throw new NotImplementedException(); }

        public void SaveResponseResult(Slide sld) { throw new NotImplementedException(); }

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

        public static void ShowTableNumberRank(Slide sld, bool beInit) { throw new NotImplementedException(); }

        public static void UpdateSlideIndexToDB() { throw new NotImplementedException(); }
    }
}
