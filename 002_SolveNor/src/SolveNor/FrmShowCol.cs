using System.Collections.Generic;
using System.Windows.Forms;

namespace SolveNor
{
    // Choice of the roster columns shown on the vote detail map; LstShowCol stays empty on cancel.
    public partial class FrmShowCol : Form
    {
        public List<string> LstShowCol = new List<string>();

        public FrmShowCol()
        {
            InitializeComponent();
        }
    }
}
