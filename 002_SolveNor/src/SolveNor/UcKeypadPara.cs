using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Keypad-parameter block (option, modify, secrecy and submit modes), bound to the panel's TagSet.
    public partial class UcKeypadPara : UserControl
    {
        public TagSet TagSet { get; set; }

        public UcKeypadPara()
        {
            InitializeComponent();
        }

        public void LoadData()
        {
            throw new NotImplementedException();
        }
    }
}
