using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    // Poll slide panel.
    public partial class PanelPoll : UserControl
    {
        public static bool IsUseMultiPoll(Slide slide)
        {
            throw new NotImplementedException();
        }

        public static bool IsMultiPollKeypad()
        {
            throw new NotImplementedException();
        }
    }
}
