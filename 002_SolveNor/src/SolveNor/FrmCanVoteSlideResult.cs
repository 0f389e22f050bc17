using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Chooses the earlier slide result whose voters may vote on the edited slide.
    public partial class FrmCanVoteSlideResult : Form
    {
        public FrmCanVoteSlideResult()
        {
            InitializeComponent();
        }
    }
}
