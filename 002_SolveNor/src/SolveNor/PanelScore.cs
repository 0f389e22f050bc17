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
            throw new NotImplementedException();
        }
    }
}
