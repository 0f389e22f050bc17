// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonCheckBox : RibbonControl
    {
        public bool Checked { get; set; }

        public event RibbonControlEventHandler Click;

        // The host's click: toggles Checked, then raises Click as Office does.
        public void PerformClick()
        {
            Checked = !Checked;
            Click?.Invoke(this, new RibbonControlEventArgs(this));
        }
    }
}
