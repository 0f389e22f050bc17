// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }
}
