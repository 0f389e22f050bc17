using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ProService;
using Tests.Shared;
using Xunit;

namespace ToolKit.Tests
{
    public class StartAndConnectTests
    {
        [Fact]
        public void RunBackStartsHiddenAndServesThenTrayShowsAndExits()
        {
            FrmMain f = ToolKitUi.Start(true, "1");
            Ui.WaitFor(() => !f.Visible && f.Opacity == 1.0);
            Assert.True(Ui.Run(() => Ui.Get<NotifyIcon>(f, "notifyIcon").Visible));
            Assert.Equal("1", MyService.GetService(Program.ServiceName).Request(new Param()).Pa["BaseConnectOkIDs"]);

            Ui.Run(() => MenuClick(f, "showToolStripMenuItem"));
            Assert.True(Ui.Run(() => f.Visible));
            // Closing the window while serving only hides it.
            Ui.Run(() => f.Close());
            Assert.False(Ui.Run(() => f.Visible || f.IsDisposed));
            Ui.Run(() => { MenuClick(f, "exitToolStripMenuItem"); Program.SDK.BaseDisConnect(); });
            Assert.True(Ui.Run(() => f.IsDisposed));
            Assert.Throws<System.Runtime.Remoting.RemotingException>(() => MyService.GetService(Program.ServiceName).Request(new Param()));
        }

        // The add-in's StopServer closes a hidden Tool Kit on its window's thread, not on the service's (checked as .NET
        // checks it under a debugger).
        [Fact]
        public void StopServerClosesTheHiddenWindowOnItsThread()
        {
            FrmMain f = ToolKitUi.Start(true, "1");
            Ui.WaitFor(() => !f.Visible && f.Opacity == 1.0);
            Control.CheckForIllegalCrossThreadCalls = true;
            try
            {
                // In one process the window may close before the reply has gone; closing stops the service and cuts it off.
                try { MyService.GetService(Program.ServiceName).Request(new Param { Pa = { { "StopServer", "" } } }); }
                catch (System.Runtime.Remoting.RemotingException) { }
                Ui.WaitFor(() => f.IsDisposed);
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                Ui.Run(() => { if (!f.IsDisposed) f.Close(); Program.SDK.BaseDisConnect(); });
            }
        }

        // The add-in's StopServer can come while a background Tool Kit is still starting (its service is up from Load): it
        // ends that Tool Kit once it has hidden itself, and does not leave it on screen.
        [Fact]
        public void StopServerWhileStartingInTheBackgroundEndsIt()
        {
            string exe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Tool Kit", "Tool Kit.exe");
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(System.IO.Path.GetFullPath(exe), "RunBack"))
            {
                MyService sev = MyService.GetService(Program.ServiceName);
                Ui.WaitFor(() => { try { sev.Request(new Param()); return true; } catch (System.Runtime.Remoting.RemotingException) { return false; } }, 20000);
                sev.Request(new Param { Pa = { { "StopServer", "" } } });
                bool exited = p.WaitForExit(8000);
                if (!exited) p.Kill();
                Assert.True(exited);
            }
        }

        // The add-in starts a Tool Kit after each request that fails, so several can start at once: one keeps running and
        // serving, the others leave, and the add-in's StopServer leaves none.
        [Fact]
        public void OverlappingStartsLeaveOneToolKitThatStopServerEnds()
        {
            string exe = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Tool Kit", "Tool Kit.exe");
            System.Diagnostics.Process[] ps = Enumerable.Range(0, 6).Select(i => System.Diagnostics.Process.Start(System.IO.Path.GetFullPath(exe), "RunBack")).ToArray();
            try
            {
                MyService sev = MyService.GetService(Program.ServiceName);
                Ui.WaitFor(() => ps.Count(p => !p.HasExited) == 1, 20000);
                Ui.WaitFor(() => { try { sev.Request(new Param()); return true; } catch (System.Runtime.Remoting.RemotingException) { return false; } }, 20000);
                sev.Request(new Param { Pa = { { "StopServer", "" } } });
                Assert.True(ps.All(p => p.WaitForExit(8000)));
            }
            finally
            {
                foreach (System.Diagnostics.Process p in ps.Where(p => !p.HasExited))
                    p.Kill();
            }
        }

        /// <summary>A click on the tray menu's item, as the menu reports it.</summary>
        private static void MenuClick(FrmMain f, string item)
        {
            ToolStripItem clicked = Ui.Get<ContextMenuStrip>(f, "menuMain").Items[item];
            typeof(FrmMain).GetMethod("menuMain_ItemClicked", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, new ToolStripItemClickedEventArgs(clicked) });
        }

        [Fact]
        public void ConnectsTheBaseListAndDisconnects()
        {
            FrmMain f = ToolKitUi.Start(false, "3,1-2");
            Ui.WaitFor(() => Program.SDK.BaseConnectOkIDs().Split(',').Length == 3);
            Panel pnl = Ui.Get<Panel>(f, "pnlBaseRadioButton");
            Assert.Equal(new[] { "1", "2", "3" }, Ui.Run(() => pnl.Controls.Cast<RadioButton>().Select(o => o.Text).ToArray()));
            Ui.WaitFor(() => pnl.Controls.Cast<RadioButton>().All(o => o.ForeColor == Color.Green));
            // Each base's button can be seen and clicked (the panel's control at its middle is that button); choosing one shows its base.
            Assert.True(Ui.Run(() => pnl.Controls.Cast<RadioButton>().All(o => pnl.GetChildAtPoint(new Point(o.Left + o.Width / 2, o.Top + o.Height / 2)) == o)));
            Ui.Run(() => ((RadioButton)pnl.Controls[1]).PerformClick());
            Ui.WaitFor(() => Ui.Get<Label>(f, "lblBaseID").Text == "2");
            ToolStripStatusLabel tss = Ui.Get<ToolStripStatusLabel>(f, "tssBaseConnect");
            Assert.Contains(LanText.TxtFootIsConnect.Trim(), Ui.Run(() => tss.Text));

            Ui.Run(() => Ui.Get<Button>(f, "btnDisConnect").PerformClick());
            Ui.WaitFor(() => Program.SDK.BaseConnectOkIDs() == "");
            Assert.True(Ui.Run(() => pnl.Controls.Cast<RadioButton>().All(o => o.ForeColor == Color.Red)));
            Assert.Equal(LanText.ConnectIsColse, Ui.Run(() => tss.Text));
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void EmptyListTakesTheOneBaseFound()
        {
            FrmMain f = ToolKitUi.Start(false, "");
            Panel pnl = Ui.Get<Panel>(f, "pnlBaseRadioButton");
            Ui.WaitFor(() => pnl.Controls.Cast<RadioButton>().Single().Text == "1");
            ToolKitUi.Exit(f);
        }

        [Fact]
        public void LostBaseStopsTheRunningKeypadLoop()
        {
            FrmMain f = ToolKitUi.Start(false, "1");
            Ui.Run(() =>
            {
                Ui.Get<TabControl>(f, "tabMain").SelectedTab = Ui.Get<TabPage>(f, "tabKeypad");
                Ui.Get<Button>(f, "btnKeypadWriteStart").PerformClick();
            });
            Timer loop = Ui.Get<Timer>(f, "tmrReadWriteKey");
            Assert.True(Ui.Run(() => loop.Enabled));
            Ui.Run(() => Program.SDK.Pvs.Unplug(1));
            Assert.Contains(LanText.ConnectIsColse, Ui.CloseMessageBox());
            Assert.False(Ui.Run(() => loop.Enabled));
            Assert.Equal(LanText.ConnectIsLost, Ui.Run(() => Ui.Get<ToolStripStatusLabel>(f, "tssBaseConnect").Text));
            ToolKitUi.Exit(f);
        }
    }
}
