/*
 * Loads the roster afresh, finds the named column, and checks each roster row's keypad against
 * GlobalInfo.response.ResponseDataList, counting those whose stored answer is not empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolveNor
{
    // Score slide panel.
    public partial class PanelScore : UserControl
    {
        // Group name -> number of non-empty votes in that group of the roster column.
        public static Dictionary<string, int> GetScoreGroupVotedCount(string groupColName)
        {
            Dictionary<string, int> dic = new Dictionary<string, int>();
            RosterList roster = new RosterList();
            roster.LoadRoster();
            int col = roster.Columns.FindIndex(c => c.ColumnName == groupColName);
            // An unknown column name gives an empty dictionary instead of failing.
            if (col < 0) return dic;
            GeneralLib.TDictionary<string, ResponsePar> votes = GlobalInfo.response.ResponseDataList;
            foreach (RosterRow row in roster.Rows)
            {
                string group = row.Cells[col], keyID = row.Cells[roster.KeypadIdColumnIndex];
                // Every group seen gets an entry before any vote is counted, so a group where
                // nobody answered still appears with 0.
                if (!dic.ContainsKey(group)) dic.Add(group, 0);
                if (keyID != "" && votes.Contains(keyID) && !string.IsNullOrEmpty(votes[keyID].KeyValue)) dic[group]++;
            }
            return dic;
        }
    }
}
