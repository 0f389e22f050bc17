// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// A plot area with its category axis; the 3D flag is accepted and the area is drawn flat.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartArea
    {
        public ChartArea(string name) { Name = name; }
        public string Name { get; set; }
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
        public Axis AxisX { get; } = new Axis();
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
    }

    public class Axis
    {
        public double Interval { get; set; }
        public Grid MajorGrid { get; } = new Grid();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
    }

    public class Grid
    {
        public bool Enabled { get; set; } = true;
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = ChartPainter.DefaultFont;
    }
}
