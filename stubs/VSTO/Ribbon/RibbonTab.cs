// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonTab : RibbonControl
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }
}
