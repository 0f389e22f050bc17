using System;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    // Poll slide panel.
    public partial class PanelPoll : UserControl
    {
        // The slide is set to multiple poll (tag Poll_Multi = 1): each keypad fills Poll_EffectiveVotes slots.
        public static bool IsUseMultiPoll(Slide slide)
        {
            return slide != null && new TagSet(slide.Tags).GetValue(TagKey.Poll_Multi).ToInt == 1;
        }

        // The keypads send "slot=candidate" in the election mode, which the old driver's keypads (SDK type 1) lack.
        public static bool IsMultiPollKeypad()
        {
            return GlobalInfo.GetSdkType() == 0;
        }
    }
}
