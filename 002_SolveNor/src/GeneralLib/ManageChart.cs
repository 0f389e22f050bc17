/*
 * Rebuilds a Windows Forms chart from settings held in its properties. UpdateChart or UpdateChart2
 * passes legend text to Draw, which clears series, areas and legends, then adds one series per
 * YValues row and one point per XValue entry. Chart type, 3D, stacking and the legend come from
 * the enum and bool properties, and LabelText turns LabelType into each point's label. Callers set
 * data and options first, then call an Update method; Width and Height only resize MsChart.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace GeneralLib
{
    /// <summary>
    /// 图表管理：按设置把数据画到 MsChart 上（水平/垂直柱状图、饼图，数据标签类型）
    /// 数据：YValues[i][j] 是图例 LegentText[i] 在坐标 XValue[j] 上的值
    /// </summary>
    public class ManageChart
    {
        public Chart MsChart { get; set; }
        public string[] LegentText { get; set; }
        public string[] XValue { get; set; }
        public List<double[]> YValues { get; set; }
        public ChartTypes ChartType { get; set; }
        public bool Is3D { get; set; }
        public LabelTypes LabelType { get; set; }
        public bool LegendEnable { get; set; }
        public LegentDockings LegentDocking { get; set; }
        /// <summary>
        /// 柱状图是否堆叠
        /// </summary>
        public bool UseStacked { get; set; }
        public Font ItemLabelFont { get; } = new Font("微软雅黑", 10.5f);

        public int Width
        {
            set { MsChart.Width = value; }
        }

        public int Height
        {
            set { MsChart.Height = value; }
        }

        /// <summary>
        /// 重画图表；clearTitles 为 true 时同时清除标题（调用方先设标题时传 false）
        /// </summary>
        public void UpdateChart(bool clearTitles)
        {
            if (clearTitles) MsChart.Titles.Clear();
            Draw(LegentText);
        }

        /// <summary>
        /// 排序题用：图例是选项序号，图例文字换成 "序号.选项全文"
        /// </summary>
        public void UpdateChart2(Dictionary<string, string> optionTextFull)
        {
            // Entries missing from optionTextFull, or a null map, keep their original text, so
            // legend "2" with {"2": "Apple"} shows "2.Apple".
            string[] legend = (LegentText ?? new string[0]).Select(o =>
                o != null && optionTextFull != null && optionTextFull.ContainsKey(o) ? o + "." + optionTextFull[o] : o).ToArray();
            Draw(legend);
        }

        private void Draw(string[] legend)
        {
            Chart ch = MsChart;
            ch.Series.Clear();
            ch.ChartAreas.Clear();
            ch.Legends.Clear();
            string[] x = XValue ?? new string[0];
            List<double[]> y = YValues ?? new List<double[]>();
            legend = legend ?? new string[0];
            bool pie = ChartType == ChartTypes.ctPie;
            // The text type stops right after clearing, leaving an empty chart.
            if (ChartType == ChartTypes.ctText) return;
            if (LegendEnable)
            {
                Legend lg = new Legend { Name = "L" };
                ch.Legends.Add(lg);
                lg.Docking = Docking.Right; // LegentDockings 目前只有 ldRight
                lg.Font = ItemLabelFont;
            }
            // Box 与非 Box 画法相同，区别只在调用方存放图片位置的键
            SeriesChartType type = pie ? SeriesChartType.Pie
                : (ChartType == ChartTypes.ctBar || ChartType == ChartTypes.ctBarBox)
                    ? (UseStacked ? SeriesChartType.StackedBar : SeriesChartType.Bar)
                    : (UseStacked ? SeriesChartType.StackedColumn : SeriesChartType.Column);
            for (int i = 0; i < y.Count; i++)
            {
                // 饼图每个系列一个绘图区，柱状图共用一个
                ChartArea area = (pie || ch.ChartAreas.Count == 0) ? ch.ChartAreas.Add("A" + i) : ch.ChartAreas[0];
                area.Area3DStyle.Enable3D = Is3D;
                area.AxisX.Interval = 1;
                area.AxisX.MajorGrid.Enabled = false;
                area.AxisX.LabelStyle.Font = ItemLabelFont;
                Series s = ch.Series.Add("S" + i);
                s.ChartArea = area.Name;
                s.ChartType = type;
                s.Font = ItemLabelFont;
                // A missing or null legend entry gives an empty legend text.
                s.LegendText = i < legend.Length ? legend[i] ?? "" : "";
                // 饼图的图例是各坐标，只列第一个饼
                s.IsVisibleInLegend = LegendEnable && (!pie || i == 0);
                if (LegendEnable) s.Legend = "L";
                for (int j = 0; j < x.Length; j++)
                {
                    // A row shorter than XValue is padded with 0. Values past XValue's length are
                    // not drawn but still count in the unstacked percent total.
                    double v = j < y[i].Length ? y[i][j] : 0;
                    DataPoint p = s.Points[s.Points.AddXY(x[j] ?? "", v)];
                    // 百分比：堆叠柱按同一坐标的合计，否则按本系列合计
                    double total = UseStacked && !pie ? y.Sum(o => j < o.Length ? o[j] : 0) : y[i].Sum();
                    // Zero values get no label so empty bars or slices stay blank. With rows {1,3}
                    // and {1,1}, point 0 of row 0 is 1/(1+1) = 50.00% when stacked and 1/(1+3) =
                    // 25.00% when not.
                    p.Label = v == 0 ? "" : LabelText(v, total);
                }
            }
        }

        private string LabelText(double v, double total)
        {
            switch (LabelType)
            {
                case LabelTypes.ltNumberValue:
                    // The value uses the current culture's default double format.
                    return v.ToString();
                case LabelTypes.ltPercent:
                    return ConvertOper.GetPercent(v, total);
                case LabelTypes.ltNumberValueAndPercent:
                    return v + " (" + ConvertOper.GetPercent(v, total) + ")";
                default:
                    return "";
            }
        }
    }
}
