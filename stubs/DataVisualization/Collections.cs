// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// The chart's element collections.
using System.Collections.ObjectModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class SeriesCollection : Collection<Series>
    {
        public Series Add(string name) { Series s = new Series(name); Add(s); return s; }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        public ChartArea Add(string name) { ChartArea a = new ChartArea(name); Add(a); return a; }
    }

    public class LegendCollection : Collection<Legend> { }

    public class TitleCollection : Collection<Title>
    {
        public Title Add(string text) { Title t = new Title(text); Add(t); return t; }
    }
}
