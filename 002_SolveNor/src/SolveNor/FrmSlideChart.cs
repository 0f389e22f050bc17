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
            throw new NotImplementedException();
        }
    }
}
