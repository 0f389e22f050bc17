using System;
using System.Windows.Forms;

namespace SolveNor
{
    // The slide's chart in its own window during a show (PPTShow.FrmChart).
    public partial class FrmSlideChart : Form
    {
        public FrmSlideChart()
        {
            InitializeComponent();
        }

        public void ShowCenter()
        {
            System.Drawing.Rectangle r = Screen.PrimaryScreen.WorkingArea;
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(r.Left + (r.Width - Width) / 2, r.Top + (r.Height - Height) / 2);
            Show();
        }

        // The shown slide's chart as PPTEdit.InitChart has just drawn it, in place of the one before.
        public void ShowChart(System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            chart.Dock = DockStyle.Fill;
            Controls.Add(chart);
        }
    }
}
