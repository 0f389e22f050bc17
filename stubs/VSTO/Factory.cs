// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();

        // The collection the add-in created, for the host to reach its task panes.
        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        public RibbonFactory GetRibbonFactory() => ribbonFactory;

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItemProvider,
            string primaryCookie, string identifier, object containerComponent) => CustomTaskPanes = new CustomTaskPaneCollection();
    }
}
