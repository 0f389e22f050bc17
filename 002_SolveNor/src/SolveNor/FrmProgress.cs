/*
 * Plain progress dialog; its public proBar is driven by the caller.
 */
using System.Windows.Forms;

namespace SolveNor
{
    public partial class FrmProgress : Form
    {
        public FrmProgress()
        {
            InitializeComponent();
        }
    }
}
