using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Rush answer window of the vote bar (FrmVoteBar.frmRushAnswer).
    public partial class FrmRushAnswer : Form
    {
        public bool IsRun { get; private set; }

        public FrmRushAnswer()
        {
            InitializeComponent();
        }

        public void ShowRushAnswer(ResponsePar par)
        {
            throw new NotImplementedException();
        }
    }
}
