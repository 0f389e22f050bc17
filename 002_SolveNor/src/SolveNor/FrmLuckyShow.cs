using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolveNor
{
    // Lucky draw window of the vote bar (FrmVoteBar.frmLuckyShow): tmrRoll rolls the keypads that answered, and the
    // one shown when it stops is drawn. Space (or the chair keypad) starts and stops the roll.
    public partial class FrmLuckyShow : Form
    {
        private readonly List<string> keypads;
        private readonly Random random = new Random();

        public FrmLuckyShow(IEnumerable<string> keypads)
        {
            InitializeComponent();
            this.keypads = keypads.ToList();
            tmrRoll.Tick += (s, e) => lblLucky.Text = this.keypads[random.Next(this.keypads.Count)];
        }

        public void PressSpace()
        {
            if (keypads.Count > 0) tmrRoll.Enabled = !tmrRoll.Enabled;
        }

        private void FrmLuckyShow_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space) PressSpace();
            else if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
