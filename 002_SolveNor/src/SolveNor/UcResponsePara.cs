/*
 * A user control that edits response tags on the TagSet assigned to it, and TagSet must be set
 * before LoadData runs. LoadData fills the boxes from the stored tags while IsLoad is true, so the
 * change handlers do not write those values back. After that, each handler writes the user's
 * choice into TagSet. The who-can-vote box stores nothing directly: it routes through the add-in's
 * ShowCanVoteSet and then redisplays whatever was stored. ShowSet hides rows and restacks the
 * remaining ones.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace SolveNor
{
    // Response-parameter block shared by the panels (timer, who can vote, name mode, weight column, music), bound to the panel's TagSet.
    public partial class UcResponsePara : UserControl
    {
        public TagSet TagSet { get; set; }
        /// <summary>
        /// The order matches cboCanVote's items: All, Chosen voters, Earlier result.
        /// </summary>
        static readonly string[] CanVotes = { "cvAll", "cvPerson", "cvTopic" };
        /// <summary>
        /// True while code itself sets the boxes, so the handlers skip writing tags.
        /// </summary>
        bool IsLoad = false;

        public UcResponsePara()
        {
            InitializeComponent();
        }

        // Shows or hides the timer and who-can-vote rows and stacks the rows shown.
        public void ShowSet(bool showTimer, bool showCanVote)
        {
            lblTimer.Visible = txtTimer.Visible = showTimer;
            lblCanVote.Visible = cboCanVote.Visible = showCanVote;
            // Rows sit 26 apart, with each label 3 below its box. With all five rows shown, Height
            // is 6 + 5×26 = 136; with timer and who-can-vote hidden, the box tops are 6, 32 and
            // 58, and Height is 84.
            int y = 6;
            foreach (Control[] row in new[] { new Control[] { lblTimer, txtTimer }, new Control[] { lblCanVote, cboCanVote }, new Control[] { lblNameMode, cboNameMode },
                new Control[] { lblVoteRateField, cboVoteRateField }, new Control[] { lblSlideBackMusic, cboSlideBackMusic } })
            {
                // A hidden row is skipped entirely, so it leaves no gap.
                if (row[1] == txtTimer && !showTimer || row[1] == cboCanVote && !showCanVote) continue;
                row[0].Top = y + 3;
                row[1].Top = y;
                y += 26;
            }
            Height = y;
        }

        public void LoadData()
        {
            IsLoad = true;
            txtTimer.Text = TagSet.GetValue(TagKey.ResponseTimer).Value;
            // An empty or unknown stored value gives IndexOf -1, which Math.Max turns into 0
            // (All).
            cboCanVote.SelectedIndex = Math.Max(0, Array.IndexOf(CanVotes, TagSet.GetValue(TagKey.ResponsePara_CanVote).Value));
            // Name mode 1 = named, 0 (or none) = anonymous.
            cboNameMode.SelectedIndex = TagSet.GetValue(TagKey.ResponsePara_NameMode).ToInt == 1 ? 0 : 1;
            // Weight column: "" (none) or a roster column; music: "" (none) or a sound file.
            cboVoteRateField.Items.Clear();
            // The empty first entry means none, and it is also where an unmatched stored value
            // lands.
            cboVoteRateField.Items.Add("");
            RosterList rt = new RosterList();
            if (rt.RosterEnabled)
            {
                rt.LoadCloumn(GlobalInfo.DBOperation);
                // Starts at 1, so roster column 0 is never offered.
                for (int i = 1; i < rt.Columns.Count; i++) cboVoteRateField.Items.Add(rt.Columns[i].ColumnName);
            }
            cboSlideBackMusic.Items.Clear();
            cboSlideBackMusic.Items.Add("");
            if (Directory.Exists(GlobalInfo.SOUND_DIR))
                foreach (string f in Directory.GetFiles(GlobalInfo.SOUND_DIR, "*.wav")) cboSlideBackMusic.Items.Add(Path.GetFileName(f));
            foreach (ComboBox c in new[] { cboVoteRateField, cboSlideBackMusic })
                c.SelectedIndex = Math.Max(0, c.Items.IndexOf(TagSet.GetValue((TagKey)c.Tag).Value));
            IsLoad = false;
        }

        private void txtTimer_TextChanged(object sender, EventArgs e)
        {
            // The tag is written only when the text converts to a positive number of seconds, so
            // text that does not convert leaves the stored timer as it was.
            if (IsLoad || GeneralLib.ConvertOper.TimeToSecond(txtTimer.Text) <= 0) return;
            TagSet.SetValue(TagKey.ResponseTimer, txtTimer.Text);
            PPTOper.ReSetTimer(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);
        }

        // All writes the tag; chosen voters and an earlier result open their dialogs (ShowCanVoteSet), and the box shows what was stored.
        private void cboCanVote_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoad || cboCanVote.SelectedIndex < 0) return;
            // In a read-only presentation no dialog opens. Afterward the box is reselected from
            // the stored tag, so if the tag did not change, the earlier choice returns. IsLoad
            // keeps that reselection from reentering this handler.
            if (!TagSet.ReadOnlyPPT) Globals.TorteNixARSAddIn.ShowCanVoteSet(CanVotes[cboCanVote.SelectedIndex]);
            IsLoad = true;
            cboCanVote.SelectedIndex = Math.Max(0, Array.IndexOf(CanVotes, TagSet.GetValue(TagKey.ResponsePara_CanVote).Value));
            IsLoad = false;
        }

        private void cboNameMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mapping is inverted: item 0 (Named) stores 1 and item 1 (Anonymous) stores 0.
            if (!IsLoad && cboNameMode.SelectedIndex >= 0) TagSet.SetValue(TagKey.ResponsePara_NameMode, cboNameMode.SelectedIndex == 0 ? 1 : 0);
        }

        private void cboText_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            // The item text is stored, so choosing the blank entry stores an empty string.
            if (!IsLoad && c.SelectedIndex >= 0) TagSet.SetValue((TagKey)c.Tag, c.Text);
        }
    }
}
