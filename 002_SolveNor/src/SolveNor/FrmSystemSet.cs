using System;
using System.Windows.Forms;

namespace SolveNor
{
    // System settings dialog; the panels re-translate themselves on LanguageSetEvent.
    public partial class FrmSystemSet : Form
    {
        public delegate void LanguageSetEventHander();
        public static event LanguageSetEventHander LanguageSetEvent;

        public FrmSystemSet()
        {
            InitializeComponent();
        }
    }
}
