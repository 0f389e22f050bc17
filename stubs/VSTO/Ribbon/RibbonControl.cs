// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System.ComponentModel;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonControl : Component
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }

        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }
}
