using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolveNor
{
    // Chart settings dialog of the edited slide.
    public partial class FrmChartSet : Form
    {
        public FrmChartSet()
        {
            InitializeComponent();
        }

        // Colour of option index (0-based) on the slide's chart; the slide has no tag for colours, so the chart palette.
        public static Color GetTagSetColor(TagSet tagSet, int index)
        {
            Color[] colors = GlobalInfo.ChartColors;
            return colors[Math.Abs(index) % colors.Length];
        }
    }
}
