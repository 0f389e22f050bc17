// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Font
    {
        public float Size { get; set; } = 18;
        public MsoTriState Bold { get; set; }
        public ColorFormat Color { get; } = new ColorFormat();
    }
}
