// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A legend, drawn at the chart's right side.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Legend
    {
        public string Name { get; set; } = "";
        public Docking Docking { get; set; } = Docking.Right;
        public Font Font { get; set; } = ChartPainter.DefaultFont;
    }
}
