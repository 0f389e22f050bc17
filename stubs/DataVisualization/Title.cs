// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A title, drawn at the chart's top with its horizontal alignment.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Title
    {
        internal readonly string Text;
        public Title(string text) { Text = text; }
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleCenter;
        public Font Font { get; set; } = ChartPainter.DefaultFont;
    }
}
