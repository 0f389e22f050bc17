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
    }
}
