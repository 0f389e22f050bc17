// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A point: its X text (the category), its Y value and the label drawn beside it.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public class DataPoint
    {
        internal string X;
        internal double Y;
        public string Label { get; set; } = "";
    }
}
