// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
// Not a VSTO type: the host program's way to run an add-in's lifecycle in VSTO's order.
using System.Linq;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public static class AddInRunner
    {
        // Initialize, InitializeDataBindings, ribbons, FinishInitialization (Startup), then each ribbon's Load.
        public static RibbonBase[] Start(AddInBase addIn)
        {
            addIn.Initialize();
            addIn.InitializeDataBindings();
            RibbonBase[] ribbons = addIn.CreateRibbonObjects().OfType<RibbonBase>().ToArray();
            addIn.FinishInitialization();
            foreach (RibbonBase r in ribbons) r.OnLoad();
            return ribbons;
        }

        // OnShutdown (Shutdown).
        public static void Stop(AddInBase addIn) => addIn.OnShutdown();
    }
}
