// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Cell
    {
        internal Cell(Slide slide) { Shape = new Shape(slide, 0, MsoShapeType.msoTextBox); }
        public Shape Shape { get; }
    }
}
