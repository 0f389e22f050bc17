// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A data series; ChartArea and Legend name the area and legend it is drawn in.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Series
    {
        public Series() { }
        public Series(string name) { Name = name; }
        public string Name { get; set; } = "";
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;
        public Font Font { get; set; } = ChartPainter.DefaultFont;
        public string LegendText { get; set; } = "";
        public bool IsVisibleInLegend { get; set; } = true;
        public Color Color { get; set; } = Color.Empty;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }
}
