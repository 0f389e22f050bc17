using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    public partial class FrmScoreGroupRate : Form
    {
        // Group -> rate of the slide; groupColName is the roster column of the groups (tag Score_JudgeGroupDetail_GroupName;
        // "" while the roster is off).
        // The groups are the column's values in roster order; a group's rate is the slide tag "<column>_<group>_Rate"
        // (beside its "_RemoveMax"/"_RemoveMin" tags), 1 when not set.
        public static Dictionary<string, double> GetDicScoreGroupRate(Slide slide, out string groupColName)
        {
            Dictionary<string, double> dic = new Dictionary<string, double>();
            groupColName = new TagSet(slide.Tags).GetValue(TagKey.Score_JudgeGroupDetail_GroupName).Value;
            RosterList roster = new RosterList();
            if (!roster.RosterEnabled) groupColName = "";
            if (groupColName.Length < 1) return dic;
            roster.LoadRoster();
            string col = groupColName;
            int index = roster.Columns.FindIndex(c => c.ColumnName == col);
            if (index < 0) return dic;
            foreach (RosterRow row in roster.Rows)
            {
                string group = row.Cells[index];
                if (group == "" || dic.ContainsKey(group)) continue;
                string rate = slide.Tags[groupColName + "_" + group + "_Rate"];
                dic.Add(group, string.IsNullOrEmpty(rate) ? 1 : GeneralLib.ConvertOper.Convert(rate).ToDouble);
            }
            return dic;
        }
    }
}
