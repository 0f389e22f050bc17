using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Rush answer window of the vote bar (FrmVoteBar.frmRushAnswer): while it runs the keypads' presses come here
    // (Response.Busines_ResponseEventHander), not to the vote, and the fastest keypad is shown.
    public partial class FrmRushAnswer : Form
    {
        public bool IsRun { get; private set; }

        // The fastest press so far (least Speed: seconds from the rush's start).
        private ResponsePar first;

        public FrmRushAnswer()
        {
            InitializeComponent();
            Load += (s, e) => IsRun = true;
            FormClosed += (s, e) => IsRun = false;
        }

        public void ShowRushAnswer(ResponsePar par)
        {
            if (first != null && first.Speed <= par.Speed) return;
            first = par;
            lblKeypad.Text = par.KeyID;
            lblSpeed.Text = par.Speed.ToString("0.00") + " s";
        }

        private void FrmRushAnswer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
