// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A point: its X text (the category), its Y value, the label drawn beside it and its colour (empty: the series' or the palette's).
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPoint
    {
        internal string X;
        internal double Y;
        public string Label { get; set; } = "";
        public Color Color { get; set; } = Color.Empty;
    }
}
