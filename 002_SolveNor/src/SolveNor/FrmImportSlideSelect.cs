using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolveNor
{
    public partial class FrmImportSlideSelect : Form
    {
        // "1-10,15" -> 1..10, 15
        public static List<int> GetNumRange(string range)
        {
            throw new NotImplementedException();
        }
    }
}
