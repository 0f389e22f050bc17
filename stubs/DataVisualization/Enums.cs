// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// The enum members the project uses, with the documented values.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Bar = 7, StackedBar = 8, Column = 10, StackedColumn = 11, Pie = 17 }

    public enum ChartImageFormat { Png = 1 }

    public enum Docking { Right = 1 }
}
