using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Chart-parameter block of the edit task pane (chart type, data labels, show time...).
    public partial class UcChartPara : UserControl
    {
        public UcChartPara()
        {
            InitializeComponent();
        }

        // Fills the vote-rate choices for the slide type.
        public void InitChartRateVote(ResponseType responseType)
        {
            throw new NotImplementedException();
        }
    }
}
