using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    public partial class FrmScoreGroupRate : Form
    {
        // Group -> rate of the slide; groupColName is the roster column of the groups.
        public static Dictionary<string, double> GetDicScoreGroupRate(Slide slide, out string groupColName)
        {
            throw new NotImplementedException();
        }
    }
}
