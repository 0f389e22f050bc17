using System;
using System.Windows.Forms;

namespace SolveNor
{
    // The edit task pane's content (PPTEdit.Panel): the panel of the edited slide with the chart parameters below it.
    public partial class PanelHost : UserControl
    {
        public PanelHost()
        {
            InitializeComponent();
        }

        // Puts the chart-parameter block below the other visible controls, after a panel changed its height.
        public void SetUcChartPos()
        {
            int bottom = 0;
            foreach (Control c in this.Controls)
                if (c != ucChartPara && c.Visible) bottom = Math.Max(bottom, c.Bottom);
            ucChartPara.Top = bottom + 6;
        }
    }
}
