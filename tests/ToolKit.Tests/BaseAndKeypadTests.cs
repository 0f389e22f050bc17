/*
 * Drives the Tool Kit's main window on its UI thread. Each test starts it with ToolKitUi.Start and
 * a base list ("" or "1"), reaches controls and event handlers by name through Ui.Get and Ui.Call,
 * and waits with Ui.WaitFor until the window shows what the connected base or keypads report.
 * Values are edited through the labels' shared numeric editor. Keypad loops are started and
 * stopped by buttons and checked through the tmrReadWriteKey timer. Keypad test presses come from
 * the file named by JALVEVIO_PRESS_FILE. Each test ends with ToolKitUi.Exit, and the language test
 * puts the Chinese labels back in a finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using KingLib;
using Tests.Shared;
using Xunit;

namespace ToolKit.Tests
{
    /// <summary>FrmMain's base and keypad jobs against the device stand-in.</summary>
    public class BaseAndKeypadTests
    {
        private static string Text(FrmMain f, string label)
        {
            // Reads a named control's text inside Ui.Run.
            return Ui.Run(() => Ui.Get<Control>(f, label).Text);
        }

        /// <summary>Double-clicks a value label, types into the editor and presses Enter.</summary>
        private static void Edit(FrmMain f, string label, string typed)
        {
            // The double-click handler opens numEdit for that label, and the typed value is
            // committed by calling the editor's Leave handler.
            Ui.Run(() =>
            {
                Ui.Call(f, label + "_DoubleClick");
                NumericUpDown num = Ui.Get<NumericUpDown>(f, "numEdit");
                num.Text = typed;
                Ui.Call(f, "numEdit_Leave");
            });
        }

        private static void ShowTab(FrmMain f, string tab)
        {
            Ui.Run(() => Ui.Get<TabControl>(f, "tabMain").SelectedTab = Ui.Get<TabPage>(f, tab));
        }

        [Fact]
        public void SelectedBaseIsReadAndEditedValuesAreWrittenBack()
        {
            // An empty base list takes the one base found.
            FrmMain f = ToolKitUi.Start(false, "");
            // Reads come back asynchronously, hence the wait: channel 26, keypad zone up to 400.
            Ui.WaitFor(() => Text(f, "lblBaseChannel") == "26" && Text(f, "lblKeypadZoneTo") == "400");
            Assert.True(Ui.Run(() => Ui.Get<RadioButton>(f, "rbtBuzzerModeOn").Checked));

            Edit(f, "lblBaseChannel", "40");
            Ui.WaitFor(() => Text(f, "lblBaseChannel") == "40");
            // Changing the zone's start leaves its end at 400.
            Edit(f, "lblKeypadZoneFrom", "20");
            Ui.WaitFor(() => Text(f, "lblKeypadZoneFrom") == "20" && Text(f, "lblKeypadZoneTo") == "400");
            Ui.Run(() => Ui.Get<RadioButton>(f, "rbtBuzzerModeOff").Checked = true);
            // Waits until the buzzer group is enabled with Off checked.
            Ui.WaitFor(() => Ui.Get<GroupBox>(f, "grpBuzzerMode").Enabled && Ui.Get<RadioButton>(f, "rbtBuzzerModeOff").Checked);
            // A new base ID: the base answers under it and its button follows.
            Edit(f, "lblBaseID", "5");
            // The channel written earlier, 40, is read back under the new ID.
            Ui.WaitFor(() => Text(f, "lblBaseID") == "5" && Text(f, "lblBaseChannel") == "40");
            // The first radio button of the base panel shows the new ID.
            Assert.Equal("5", Ui.Run(() => Ui.Get<Panel>(f, "pnlBaseRadioButton").Controls[0].Text));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void EditorKeepsValuesInsideTheirRange()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            Ui.WaitFor(() => Text(f, "lblBaseChannel") != "");
            // 95 is over the channel's top of 80 and is set to 80.
            Edit(f, "lblBaseChannel", "95");
            Ui.WaitFor(() => Text(f, "lblBaseChannel") == "80");
            // 12000 is over the zone's top of 9999.
            Edit(f, "lblKeypadZoneTo", "12000");
            Ui.WaitFor(() => Text(f, "lblKeypadZoneTo") == "9999");
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void KeypadIDWriteLoopNumbersEachAnsweringKeypad()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            ShowTab(f, "tabKeypad");
            NumericUpDown next = Ui.Get<NumericUpDown>(f, "numKeypadIDSet");
            // Up raises the next ID from 10 to 11.
            Ui.Run(() => { next.Value = 10; Ui.Get<Button>(f, "btnKeypadIDUp").PerformClick(); });
            Assert.Equal(11, Ui.Run(() => next.Value));
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadWriteStart").PerformClick());
            // The stand-in has three unnumbered keypads: they take 11, 12 and 13.
            Ui.WaitFor(() => next.Value == 14);
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadWriteStop").PerformClick());
            // Stop turns the loop's timer off.
            Assert.False(Ui.Run(() => Ui.Get<Timer>(f, "tmrReadWriteKey").Enabled));
            // The last keypad written was 13.
            Assert.Equal("13", Text(f, "lblKeypadIDRead"));
            // Down lowers the next ID from 14 to 13.
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadIDDown").PerformClick());
            Assert.Equal(13, Ui.Run(() => next.Value));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void KeypadInfoLoopShowsTheAnsweringKeypadUntilPoweredOff()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            ShowTab(f, "tabKeypad");
            DataGridView grid = Ui.Get<DataGridView>(f, "dgvKeypadInfo");
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadReadStart").PerformClick());
            // Waits until the grid's value column shows 1 in row 0, the keypad ID row, and 10 in
            // row 1.
            Ui.WaitFor(() => Convert.ToString(grid.Rows[0].Cells[1].Value) == "1" && Convert.ToString(grid.Rows[1].Cells[1].Value) == "10");
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadReadStop").PerformClick());

            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadPowerOff").PerformClick());
            Ui.Run(() => Ui.Get<Button>(f, "btnKeypadReadStart").PerformClick());
            // A fixed wait is used because the check is that nothing arrives, so there is no state
            // to wait for. After power-off the keypad ID cell stays empty.
            System.Threading.Thread.Sleep(700);
            Assert.Equal("", Ui.Run(() => Convert.ToString(grid.Rows[0].Cells[1].Value)));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void KeypadJobsNeedAConnectedBase()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            // Disconnects through the button's handler, then waits until no base is connected.
            Ui.Run(() => Ui.Call(f, "btnDisConnect_Click"));
            Ui.WaitFor(() => Program.SDK.BaseConnectOkIDs() == "");
            ShowTab(f, "tabKeypad");
            // The click is posted rather than run so that it can open its message box, which
            // Ui.CloseMessageBox then closes and returns the text of.
            Ui.Post(() => Ui.Get<Button>(f, "btnKeypadWriteStart").PerformClick());
            Assert.Contains(LanText.MsgBaseNotConnect, Ui.CloseMessageBox());
            // The loop's timer never starts.
            Assert.False(Ui.Run(() => Ui.Get<Timer>(f, "tmrReadWriteKey").Enabled));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void KeypadTestWindowShowsPressesAndStopsWhenTheBaseIsLost()
        {
            string presses = Path.Combine(Path.GetTempPath(), "toolkit-test-keypadtest.txt");
            // The press file is named before the window starts, and deleted so that no earlier
            // presses are read.
            Environment.SetEnvironmentVariable("JALVEVIO_PRESS_FILE", presses);
            File.Delete(presses);
            FrmMain f = ToolKitUi.Start(false, "1");
            ShowTab(f, "tabKeypadTest");
            FrmKeypadTest test = Ui.Get<FrmKeypadTest>(f, "FmKeyTest");
            Assert.True(Ui.Run(() => test.Visible));
            // The test window opens on its own, and the main window returns to tabBase.
            Assert.Equal("tabBase", Ui.Run(() => Ui.Get<TabControl>(f, "tabMain").SelectedTab.Name));
            Ui.Run(() => Ui.Get<Button>(test, "btnStartTest").PerformClick());
            // Keypad 8 presses B, then D.
            File.AppendAllText(presses, "8,B\n8,D\n");
            ListView list = Ui.Get<ListView>(test, "lvKeyPress");
            // There is one row per keypad: keypad 8 with its last key D and a count of 2 presses
            // in sub-item 2.
            Ui.WaitFor(() => list.Items.Count == 1 && list.Items[0].SubItems[2].Text == "2");
            Assert.Equal(new[] { "8", "D" }, Ui.Run(() => new[] { list.Items[0].Text, list.Items[0].SubItems[1].Text }));

            // Unplugging base 1 reports the closed connection and stops the test.
            Ui.Run(() => Program.SDK.Pvs.Unplug(1));
            Assert.Contains(LanText.ConnectIsColse, Ui.CloseMessageBox());
            Assert.False(Ui.Run(() => test.IsStartTest));
            Ui.Run(() => test.Close());
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void LanguageSwitchRelabelsAndIsRemembered()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            ComboBox cbo = Ui.Get<ComboBox>(f, "cboLan");
            // Chinese is chosen first so that switching to English inside try is a real change;
            // the finally block switches back.
            Ui.Run(() => cbo.SelectedItem = "简体中文");
            ShowTab(f, "tabKeypadTest");
            FrmKeypadTest test = Ui.Get<FrmKeypadTest>(f, "FmKeyTest");
            try
            {
                Ui.Run(() => cbo.SelectedItem = "English");
                Assert.Equal("Base", Ui.Run(() => Ui.Get<TabPage>(f, "tabBase").Text));
                Assert.Equal("Start test", Ui.Run(() => Ui.Get<Button>(test, "btnStartTest").Text));
                Assert.Equal(new[] { "Keypad test", "Keypad", "Time" }, Ui.Run(() => new[] { test.Text, Ui.Get<ColumnHeader>(test, "colKeyID").Text, Ui.Get<ColumnHeader>(test, "colKeyTime").Text }));
                Assert.Equal("Exit", Ui.Run(() => Ui.Get<ContextMenuStrip>(f, "menuMain").Items["exitToolStripMenuItem"].Text));
                Assert.Equal("Keypad ID", Ui.Run(() => Ui.Get<DataGridView>(f, "dgvKeypadInfo").Rows[0].Cells[0].Value));
                // The choice is written to Language/LanCfg.ini beside the program.
                Assert.Contains("SelectLanName=English", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language", "LanCfg.ini")));
            }
            finally
            {
                Ui.Run(() => cbo.SelectedItem = "简体中文");
            }
            // Switching back relabels both the main window and the open test window.
            Assert.Equal(new[] { "基站设置", "键盘测试", "键盘编号" }, Ui.Run(() => new[] { Ui.Get<TabPage>(f, "tabBase").Text, test.Text, Ui.Get<ColumnHeader>(test, "colKeyID").Text }));
            Ui.Run(() => test.Close());
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void HelpLineFollowsTheMouse()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            foreach (string grp in new[] { "grpBaseChannel", "grpKeypadZone" })
            {
                Ui.Run(() =>
                {
                    GroupBox box = Ui.Get<GroupBox>(f, grp);
                    // Moves the real mouse pointer to the middle of each group box; lblHelp then
                    // shows that group's help text.
                    Cursor.Position = box.PointToScreen(new Point(box.Width / 2, box.Height / 2));
                });
                string expected = grp == "grpBaseChannel" ? LanText.HelpBaseChannel : LanText.HelpKeypadZone;
                Ui.WaitFor(() => Ui.Get<Label>(f, "lblHelp").Text == expected);
            }
            ToolKitUi.Exit(f);
        }
    }
}
