using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Hidden message window of the add-in while HotKeyServer runs (PowerPoint 15 and later).
    public partial class FrmGetMsg : Form
    {
        public FrmGetMsg()
        {
            InitializeComponent();
        }

        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated) CreateHandle();
            base.SetVisibleCore(false);
        }
    }
}
