/*
 * Lets the user watch raw keypad presses. Start subscribes to Pvs.KeyVote after switching the vote
 * mode, and each press updates or adds one list row keyed by keypad ID. StopTest unsubscribes and
 * resets the buttons, and runs both from the Stop button and when the form closes. IsStartTest
 * records whether the handler is attached.
 */
using System;
using System.Windows.Forms;
using KingLib;

namespace ToolKit
{
    /// <summary>
    /// 键盘测试：测试期间每个键盘一行，显示最后的按键、按键次数和时间
    /// </summary>
    public partial class FrmKeypadTest : Form
    {
        public FrmKeypadTest()
        {
            InitializeComponent();
            Icon = Program.MainForm.Icon;
            // Only the [FrmKeypadTest] section applies here; no control is excluded and no text
            // class is filled.
            MyLanguage.InitLan(this, null, null);
        }

        public bool IsStartTest { get; private set; }

        private void btnStartTest_Click(object sender, EventArgs e)
        {
            // 与投票、读写编号互斥
            if (Program.MainForm.IsNotConnetMsg(true, true))
                return;
            Program.MainForm.StopMainCmd();
            Program.SDK.Pvs.KeyVote += Pvs_KeyVote;
            Program.SDK.Pvs.VoteMode(6, "1,0,0,9");
            IsStartTest = true;
            btnStartTest.Enabled = false;
            btnStopTest.Enabled = true;
        }

        public void StopTest()
        {
            // The buttons are reset even when no test was running, so StopTest can be called at
            // any time.
            if (IsStartTest)
            {
                Program.SDK.Pvs.KeyVote -= Pvs_KeyVote;
                IsStartTest = false;
            }
            btnStartTest.Enabled = true;
            btnStopTest.Enabled = false;
        }

        private void btnStopTest_Click(object sender, EventArgs e)
        {
            StopTest();
        }

        private void btnClearTest_Click(object sender, EventArgs e)
        {
            lvKeyPress.Items.Clear();
        }

        private void Pvs_KeyVote(short ID, short iMode, string sInfo)
        {
            string key = ID.ToString();
            // The string indexer finds the row by its Name, which Add below sets to the keypad ID
            // together with the text and no image.
            ListViewItem item = lvKeyPress.Items[key];
            if (item == null)
            {
                item = lvKeyPress.Items.Add(key, key, -1);
                // Subitems 1 to 3 hold the last key, a press count starting at "0", and the time.
                item.SubItems.Add("");
                item.SubItems.Add("0");
                item.SubItems.Add("");
            }
            item.SubItems[1].Text = sInfo;
            // For example, a second press from keypad 12 turns its count from "1" into "2".
            item.SubItems[2].Text = (int.Parse(item.SubItems[2].Text) + 1).ToString();
            item.SubItems[3].Text = DateTime.Now.ToString("HH:mm:ss");
        }

        private void FrmKeypadTest_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing stops the test, so no handler on the shared SDK keeps pointing at a closed
            // form.
            StopTest();
        }
    }
}
