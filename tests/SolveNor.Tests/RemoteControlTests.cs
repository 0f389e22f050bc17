using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerPointHost;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    public class RemoteControlTests
    {
        // RemontControl written to System.ini, read again when the add-in has read it already (it does so once a process).
        static void SetRemontControl(string value)
        {
            GeneralLib.INIControl.GetInstances(Path.Combine(AddInTree.AppDir, "Resources", "SystemConfig", "System.ini")).WriteValue("System", "RemontControl", value);
            if (GlobalInfo.sysConfig != null) Ui.Run(() => GlobalInfo.sysConfig.iniSystemInfo());
        }

        // Request (chair remote) presses through the device stand-in, one keypad each, until the Tool Kit has read them.
        static void Request(params string[] codes)
        {
            File.AppendAllText(VoteShow.PressFile, string.Join("\n", codes.Select((c, i) => "R," + (i + 1) + "," + c)) + "\n");
            Ui.WaitFor(() => File.ReadAllText(VoteShow.PressFile).Length == 0, 15000);
        }

        static void WaitForSlide(VoteShow s, int index)
        {
            Ui.WaitFor(() => s.Shown.SlideIndex == index);
        }

        [Fact]
        public void RequestPressesMoveTheSlidesAndStartAndStopTheVote()
        {
            SetRemontControl("50R");
            try
            {
                using (VoteShow s = new VoteShow(false, "Choice"))
                {
                    Request("8");
                    WaitForSlide(s, 2);
                    s.GoTo(3);
                    Request("8");
                    WaitForSlide(s, 4);
                    Request("4");
                    Ui.WaitFor(() => s.Bar.IsVoteStart);
                    s.Press(2, "1,A", "2,B");
                    Request("4");
                    Ui.WaitFor(() => !s.Bar.IsVoteStart);
                    Assert.Equal(2, s.Rows("SELECT * FROM ST_Response WHERE T_ID=?").Rows.Count);
                    Request("2");
                    WaitForSlide(s, 3);
                }
            }
            finally
            {
                SetRemontControl("");
            }
        }

        [Fact]
        public void ACodeWhileAVoteRunsStopsItR51CodesAreRemappedAndAnUnmappedOneIsLeft()
        {
            SetRemontControl("50R");
            try
            {
                using (VoteShow s = new VoteShow(false, "Choice"))
                {
                    s.GoTo(4);
                    s.StartStop(true);
                    // Next while a vote runs stops the vote on its slide.
                    Request("8");
                    Ui.WaitFor(() => !s.Bar.IsVoteStart);
                    Assert.Equal(4, Ui.Run(() => s.Shown.SlideIndex));

                    SetRemontControl("R51");
                    Request("2");
                    Ui.WaitFor(() => s.Bar.IsVoteStart);
                    Request("3");
                    Ui.WaitFor(() => !s.Bar.IsVoteStart);
                    // R51's 4 is 50R's 2 (previous), its 7 is 8 (next); 13 has no 50R code and the press after it still counts.
                    Request("4");
                    WaitForSlide(s, 3);
                    Request("13", "7");
                    WaitForSlide(s, 4);
                    Assert.False(Ui.Run(() => s.Bar.IsVoteStart));
                }
            }
            finally
            {
                SetRemontControl("");
            }
        }

        // Outside a show, code 1 brings PowerPoint's window forward and sends it Shift+F5: the show starts on the current
        // slide. A show ended while its vote bar was the active window leaves the keys to the host's window again: code 1
        // starts the next show on the current slide, F5 on the first.
        [Fact]
        public void Code1OrF5AfterAShowStartTheNextOne()
        {
            SetRemontControl("50R");
            try
            {
                using (VoteShow s = new VoteShow(false, "Choice"))
                {
                    HostForm form = Ui.Run(() => { HostForm f = new HostForm(s.Host); f.Show(); return f; });
                    foreach (bool chair in new[] { true, false })
                    {
                        s.GoTo(4);
                        Ui.Run(() => { User32.Windows.SetForegroundWindow(s.Bar); s.Pres.SlideShowWindow.View.Exit(); s.Host.SelectSlide(s.Pres.Slides[3]); });
                        if (chair) Request("1");
                        else Ui.Run(() => SendKeys.Send("{F5}"));
                        Ui.WaitFor(() => s.Pres.SlideShowWindow != null);
                        Assert.Equal(chair ? 3 : 1, Ui.Run(() => s.Shown.SlideIndex));
                    }
                    Ui.Run(() => { s.Pres.SlideShowWindow.View.Exit(); form.Close(); });
                }
            }
            finally
            {
                SetRemontControl("");
            }
        }

        [Fact]
        public void TheRibbonConnectsTheAddInsBasesAndShutdownDisconnectsThem()
        {
            BaseConnect bc;
            using (VoteShow s = new VoteShow(false, "Choice"))
            {
                bc = GlobalInfo.baseConnect;
                // PVS keypads: the PVS SDK's base; a running vote stops first.
                s.GoTo(4);
                s.StartStop(true);
                SystemConfig.KeypadType = "W52";
                try
                {
                    Ui.Run(() => s.RibbonButton("btnBaseConnect").PerformClick());
                    Ui.WaitFor(() => bc.GetBaseIDs(true) == "1");
                    Assert.False(Ui.Run(() => s.Bar.IsVoteStart));
                    Ui.Run(() => bc.DisConnect());
                    Assert.Equal("", bc.GetBaseIDs(true));
                }
                finally
                {
                    SystemConfig.KeypadType = "M52Plus";
                }
                // The network base of BaseList.ini at this machine's address.
                Ui.Run(() => s.RibbonButton("btnBaseConnect").PerformClick());
                Ui.WaitFor(() => bc.GetBaseIDs(true) == "1");
            }
            Assert.Equal("", bc.GetBaseIDs(true));
            Assert.Equal("1", bc.GetBaseIDs(false));
        }
    }
}
