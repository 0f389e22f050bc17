using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Chooses the voters or groups allowed to vote on the edited slide.
    public partial class FrmCanVoteVoterGroup : Form
    {
        public FrmCanVoteVoterGroup()
        {
            InitializeComponent();
        }
    }
}
