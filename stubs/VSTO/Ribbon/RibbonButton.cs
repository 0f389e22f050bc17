// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System.Drawing;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }

        public event RibbonControlEventHandler Click;

        // The host's click: raises Click as Office does when the button is pressed.
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs(this));
    }
}
