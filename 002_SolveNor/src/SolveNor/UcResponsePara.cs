using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Response-parameter block shared by the panels (timer, who can vote, name mode...), bound to the panel's TagSet.
    public partial class UcResponsePara : UserControl
    {
        public TagSet TagSet { get; set; }

        public UcResponsePara()
        {
            InitializeComponent();
        }

        public void ShowSet(bool showTimer, bool showCanVote)
        {
            throw new NotImplementedException();
        }

        public void LoadData()
        {
            throw new NotImplementedException();
        }
    }
}
