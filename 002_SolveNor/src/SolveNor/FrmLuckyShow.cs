using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Lucky draw window of the vote bar (FrmVoteBar.frmLuckyShow); tmrRoll rolls the names.
    public partial class FrmLuckyShow : Form
    {
        public FrmLuckyShow()
        {
            InitializeComponent();
        }

        public void PressSpace()
        {
            throw new NotImplementedException();
        }
    }
}
