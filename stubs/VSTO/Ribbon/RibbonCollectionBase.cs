// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public abstract class RibbonCollectionBase
    {
        readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }

        protected T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();
    }
}
