/*
 * Holds the roster in memory as ordered columns and rows of string cells, rebuilt by LoadRoster
 * from the roster tables. Roster-wide settings are ST_TopicPar rows with a null T_ID, read and
 * written through Scalar on the shared connection. The lookups search only the loaded Rows, so
 * LoadRoster must run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;

namespace SolveNor
{
    /// <summary>
    /// 反馈人员名单，读自 ST_RosterColumn / ST_RosterRow / ST_RosterValue；名单设置存于 ST_TopicPar（无 T_ID 的行）
    /// </summary>
    public class RosterList
    {
        /// <summary>
        /// Rows are keyed by their RR_ID as text, so value rows can find their row; adding a
        /// duplicate RR_ID throws.
        /// </summary>
        public class RowCollection : KeyedCollection<string, RosterRow>
        {
            protected override string GetKeyForItem(RosterRow item) { return item.RowID.ToString(); }
        }

        public static RosterList RosterLoad { get; set; } = new RosterList();

        public List<RosterCloumn> Columns { get; } = new List<RosterCloumn>();

        public RowCollection Rows { get; } = new RowCollection();

        /// <summary>
        /// Cells[0] is the column with the lowest RC_Index, because the columns are loaded sorted
        /// by RC_Index.
        /// </summary>
        public int KeypadIdColumnIndex { get { return 0; } }

        public bool RosterEnabled
        {
            get { return GetSetting("RosterEnabled", "0") == "1"; }
            set { SetSetting("RosterEnabled", value ? "1" : "0"); }
        }

        public int SignInCodeIndex
        {
            get { int v; return int.TryParse(GetSetting("SignInCodeIndex", "0"), out v) ? v : 0; }
            set { SetSetting("SignInCodeIndex", value.ToString()); }
        }

        public int VoteRateIndex
        {
            get { int v; return int.TryParse(GetSetting("VoteRateIndex", "0"), out v) ? v : 0; }
            set { SetSetting("VoteRateIndex", value.ToString()); }
        }

        public void LoadCloumn(DBOper db)
        {
            Columns.Clear();
            DataTable dt = db.GetDataSet("SELECT RC_ID, RC_Index, RC_Name FROM ST_RosterColumn ORDER BY RC_Index").Tables[0];
            foreach (DataRow dr in dt.Rows)
                Columns.Add(new RosterCloumn { ColumnID = Convert.ToInt32(dr["RC_ID"]), ColumnIndex = Convert.ToInt32(dr["RC_Index"]), ColumnName = dr["RC_Name"] + "" });
        }

        public void LoadRoster()
        {
            DBOper db = GlobalInfo.DBOperation;
            LoadCloumn(db);
            Rows.Clear();
            Dictionary<int, int> colPos = new Dictionary<int, int>();
            // Maps each RC_ID to its position in Columns, so every value lands in the right cell
            // whatever the IDs are.
            for (int i = 0; i < Columns.Count; i++) colPos[Columns[i].ColumnID] = i;
            DataTable dt = db.GetDataSet("SELECT RR_ID FROM ST_RosterRow ORDER BY RR_Index, RR_ID").Tables[0];
            foreach (DataRow dr in dt.Rows)
            {
                // RowIndex is the 1-based load order, not RR_ID; LoadRandomCodes addresses rows by
                // it.
                RosterRow row = new RosterRow { RowID = Convert.ToInt32(dr["RR_ID"]), RowIndex = Rows.Count + 1 };
                // Each row starts with one empty cell per column, so a cell with no ST_RosterValue
                // row reads as "".
                for (int i = 0; i < Columns.Count; i++) row.Cells.Add("");
                Rows.Add(row);
            }
            foreach (DataRow dr in db.GetDataSet("SELECT RR_ID, RC_ID, RV_Text FROM ST_RosterValue").Tables[0].Rows)
            {
                string key = dr["RR_ID"] + "";
                int pos;
                if (Rows.Contains(key) && colPos.TryGetValue(Convert.ToInt32(dr["RC_ID"]), out pos))
                    Rows[key].Cells[pos] = dr["RV_Text"] + "";
            }
            LoadRandomCodes();
        }

        // The random sign-in codes of the sign-in pane (presentation tag SignInUIDRandom, "code=RowIndex|..."): a last,
        // temporary column for this session only, not written to the roster.
        void LoadRandomCodes()
        {
            Microsoft.Office.Interop.PowerPoint.Application app = Globals.TorteNixARSAddIn.Application;
            string codes = app.Presentations.Count > 0 ? new TagSet(app.ActivePresentation.Tags).GetValue(TagKey.SignInUIDRandom).Value : "";
            if (codes.Length < 1) return;
            // The extra column gets only the next index, with no ColumnID set, and each row gets a
            // blank cell for it.
            Columns.Add(new RosterCloumn { ColumnIndex = Columns.Count + 1, ColumnName = "UID" });
            foreach (RosterRow row in Rows) row.Cells.Add("");
            foreach (string pair in codes.Split('|'))
            {
                string[] p = pair.Split('=');
                int index;
                // A pair needs exactly one '=' and a 1-based row index in range: with 3 rows,
                // "X=3" sets row 3's code and "Y=4" is ignored.
                if (p.Length == 2 && int.TryParse(p[1], out index) && index >= 1 && index <= Rows.Count)
                    Rows[index - 1].Cells[Columns.Count - 1] = p[0];
            }
        }

        public RosterRow GetRowByKeyId(string keypadId)
        {
            foreach (RosterRow row in Rows)
                if (row.Cells.Count > KeypadIdColumnIndex && row.Cells[KeypadIdColumnIndex] == keypadId) return row;
            return null;
        }

        public RosterRow GetRowByVoterID(string voterId)
        {
            object rr = Scalar("SELECT RR_ID FROM ST_Voter WHERE V_ID=@p", voterId);
            // A missing voter, or a voter with no roster row, yields an empty key that matches no
            // row, so the result is null.
            string key = rr == null || rr is DBNull ? "" : rr.ToString();
            return Rows.Contains(key) ? Rows[key] : null;
        }

        static object Scalar(string sql, params object[] values)
        {
            DbConnection conn = GlobalInfo.DBOperation == null ? null : GlobalInfo.DBOperation.DBConnection;
            if (conn == null) return null;
            using (DbCommand cmd = Jet.JetEngine.Command(conn, sql))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter p = cmd.CreateParameter();
                    // The first value is named @p and any later one @v, so the SQL text here can
                    // use at most these two names.
                    p.ParameterName = i == 0 ? "@p" : "@v";
                    p.Value = values[i];
                    cmd.Parameters.Add(p);
                }
                return cmd.ExecuteScalar();
            }
        }

        static string GetSetting(string name, string def)
        {
            object v = Scalar("SELECT TP_Value FROM ST_TopicPar WHERE T_ID IS NULL AND TP_Name=@p", name);
            return v == null || v is DBNull ? def : v.ToString();
        }

        static void SetSetting(string name, string value)
        {
            object n = Scalar("SELECT COUNT(*) FROM ST_TopicPar WHERE T_ID IS NULL AND TP_Name=@p", name);
            // With no connection, Scalar returns null and the setting is not saved.
            if (n == null) return;
            // An existing row with a null T_ID is updated, otherwise one is inserted; Scalar runs
            // the write as well.
            Scalar(Convert.ToInt32(n) > 0 ? "UPDATE ST_TopicPar SET TP_Value=@v WHERE T_ID IS NULL AND TP_Name=@p"
                : "INSERT INTO ST_TopicPar (TP_Name, TP_Value) VALUES (@p, @v)", name, value);
        }
    }
}
