/*
 * All the tests share one shown deck of eight Choice slides through the class fixture, and xUnit
 * runs them one at a time in no set order. Each test therefore jumps to its own slide with At,
 * which needs the bar shown and idle, and ends with no vote running. Changes to
 * GlobalInfo.sysConfig and to the sound file are undone in finally blocks, because the next test
 * uses the same add-in and Tool Kit. Presses either go through VoteShow.Press, which waits for a
 * number of answers, or are written straight to the press file when no answer count is expected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    // The vote bar's other tools, each on a Choice slide of its own in one shown deck (slides 4 to 11).
    public class VoteToolTests : IClassFixture<VoteToolTests.Deck>
    {
        /// <summary>
        /// xUnit builds this fixture once for the class and disposes it after the class's last
        /// test; disposal ends the show and stops the Tool Kit.
        /// </summary>
        public class Deck : VoteShow
        {
            /// <summary>
            /// Demo mode is off, so answers come only from the press file.
            /// </summary>
            public Deck() : base(false, Enumerable.Repeat("Choice", 8).ToArray()) { }
        }

        private readonly VoteShow s;
        public VoteToolTests(Deck deck) { s = deck; }

        /// <summary>
        /// GotoSlide jumps in either direction, unlike VoteShow.GoTo, which only presses Next. The
        /// assert fails if an earlier test left a vote running.
        /// </summary>
        private void At(int index)
        {
            Ui.Run(() => s.Pres.SlideShowWindow.View.GotoSlide(index));
            Assert.True(Ui.Run(() => s.Bar.Visible && !s.Bar.IsVoteStart));
        }

        /// <summary>
        /// The tag sets the vote's length, and the shape shows it as "mm:ss"; the timer test
        /// expects a restart to put the label back to this text.
        /// </summary>
        private void SetTimer(string text)
        {
            s.SetTags("ResponseTimer", text);
            Ui.Run(() => s.Shown.Shapes["TIMER"].TextFrame.TextRange.Text = text);
        }

        // Whether sound reaches the device (the file AddInTree has ALSA write) while a vote runs, and none once it stopped.
        private bool PlaysDuringTheVote()
        {
            // A file that grows within 300 ms of the start means sound is being written. After the
            // stop and 100 ms to settle, any growth in the next 300 ms fails the test.
            s.StartStop(true);
            long before = Size();
            System.Threading.Thread.Sleep(300);
            bool playing = Size() != before;
            s.StartStop(false);
            System.Threading.Thread.Sleep(100);
            before = Size();
            System.Threading.Thread.Sleep(300);
            Assert.Equal(before, Size());
            return playing;
        }

        private static long Size()
        {
            // A missing file counts as zero, so the first reading before any sound is played still
            // works.
            return File.Exists(AddInTree.Played) ? new FileInfo(AddInTree.Played).Length : 0;
        }

        [Fact]
        public void RushAnswerShowsTheFastestKeypadAndKeepsThePressesOutOfTheVote()
        {
            At(4);
            Ui.Run(() => s.Bar.tsbRushAnswer.PerformClick());
            FrmRushAnswer f = Ui.Run(() => s.Bar.frmRushAnswer);
            try
            {
                Assert.True(Ui.Run(() => s.Bar.IsRunFrmRushAnswer && f.Visible && f.IsRun && !s.Bar.tsbVoteStart.Enabled));
                // These presses go straight to the file because Press would wait for answers that
                // the rush keeps out of the vote.
                File.AppendAllText(VoteShow.PressFile, "3,A\n1,B\n");
                Ui.WaitFor(() => Ui.Get<Label>(f, "lblKeypad").Text == "3", 15000);
                // Press(0, …) waits until the file has been read while the Response still holds no
                // answers; keypad 3 stays shown as the fastest.
                s.Press(0, "2,C");
                Assert.Equal("3", Ui.Run(() => Ui.Get<Label>(f, "lblKeypad").Text));
                Assert.Equal(0, Ui.Run(() => s.Res.ResponseDataList.Count));
            }
            finally
            {
                // Closed, the rush ends: a vote counts the presses again.
                Ui.Run(() => s.Bar.tsbRushAnswer.PerformClick());
            }
            Assert.False(Ui.Run(() => s.Bar.IsRunFrmRushAnswer || f.IsRun || !s.Bar.tsbVoteStart.Enabled));
            s.StartStop(true);
            // After the form closes, one press gives one counted answer again.
            s.Press(1, "1,A");
            s.StartStop(false);
        }

        [Fact]
        public void LuckyDrawRollsAndStopsAmongTheKeypadsThatAnswered()
        {
            At(5);
            // Nobody has answered: nothing rolls.
            Ui.Run(() => s.Bar.tsbLuckyShow.PerformClick());
            FrmLuckyShow f = Ui.Run(() => s.Bar.frmLuckyShow);
            // With no answers, Space leaves the roll timer off.
            Ui.Run(() => f.PressSpace());
            Assert.False(Ui.Run(() => f.tmrRoll.Enabled));
            Ui.Run(() => s.Bar.tsbLuckyShow.PerformClick());
            Assert.False(Ui.Run(() => s.Bar.IsFrmRunLuckyShow || f.Visible));

            s.StartStop(true);
            s.Press(3, "2,A", "4,B", "5,A");
            s.StartStop(false);
            Ui.Run(() => s.Bar.tsbLuckyShow.PerformClick());
            f = Ui.Run(() => s.Bar.frmLuckyShow);
            Assert.True(Ui.Run(() => s.Bar.IsFrmRunLuckyShow && f.Visible));
            // Space starts the roll, and the second Space below stops it.
            Ui.Run(() => f.PressSpace());
            HashSet<string> seen = new HashSet<string>();
            string[] answered = { "2", "4", "5" };
            // Waits until the label has shown each of the three keypads that answered; other texts
            // such as "?" are also kept.
            Ui.WaitFor(() => { seen.Add(Ui.Get<Label>(f, "lblLucky").Text); return answered.All(seen.Contains); });
            Ui.Run(() => f.PressSpace());
            string drawn = Ui.Run(() => Ui.Get<Label>(f, "lblLucky").Text);
            System.Threading.Thread.Sleep(200);
            // The label is unchanged 200 ms after the stop, so the roll has really stopped.
            Assert.Equal(drawn, Ui.Run(() => Ui.Get<Label>(f, "lblLucky").Text));
            // Every keypad label seen while rolling, and the drawn one, is among 2, 4 and 5.
            Assert.Subset(new HashSet<string>(answered), new HashSet<string>(seen.Where(o => o != "?")) { drawn });
            Ui.Run(() => s.Bar.tsbLuckyShow.PerformClick());
            Assert.False(Ui.Run(() => s.Bar.IsFrmRunLuckyShow));
        }

        [Fact]
        public void TheTimerCountsDownAndStopsTheVoteAndARestartSetsItBack()
        {
            At(6);
            SetTimer("00:02");
            s.StartStop(true);
            // The label drops one second at a time, and at 00:00 the vote stops by itself.
            Ui.WaitFor(() => s.Label("TIMER") == "00:01", 3000);
            Ui.WaitFor(() => !s.Bar.IsVoteStart, 3000);
            Assert.Equal("00:00", s.Label("TIMER"));
            // Auto page is off (System.ini): no page turn waits.
            Assert.False(Ui.Run(() => s.Bar.IsRunNextSlideEvent || s.Bar.tmrDelayVoteStart.Enabled));
            s.StartStop(true);
            // A restart puts the label back to the tag's two seconds.
            Assert.Equal("00:02", s.Label("TIMER"));
            s.StartStop(false);
        }

        [Fact]
        public void AutoPageTurnsThePageAfterTheWaitTimeOnTimeOutAndWhenAllHaveVoted()
        {
            try
            {
                // The flag stays on for the shared deck until the finally block clears it.
                GlobalInfo.sysConfig.IsAutoPageTimeOut = true;
                At(7);
                SetTimer("00:01");
                s.StartStop(true);
                Ui.WaitFor(() => !s.Bar.IsVoteStart, 3000);
                Stopwatch sw = Stopwatch.StartNew();
                Assert.True(Ui.Run(() => s.Bar.IsAutoPageTimeOut && s.Bar.IsRunNextSlideEvent));
                Ui.WaitFor(() => s.Shown.SlideIndex == 8, 12000);
                // AutoPageWaitTime is in seconds and timed from the vote's stop; the turn may come
                // one second early or two seconds late.
                Assert.InRange(sw.ElapsedMilliseconds, (AddInTree.AutoPageWaitTime - 1) * 1000, (AddInTree.AutoPageWaitTime + 2) * 1000);

                GlobalInfo.sysConfig.IsAutoPageTimeOut = false;
                GlobalInfo.sysConfig.IsAutoPageAllVoted = true;
                // The page has turned, so this vote runs on slide 8.
                s.StartStop(true);
                s.Press(4, "1,A", "2,A", "3,B", "4,A");
                Assert.True(Ui.Run(() => s.Bar.IsVoteStart));
                // The fifth keypad answers, so all have voted, and the vote is expected to stop
                // without the bar's button.
                File.AppendAllText(VoteShow.PressFile, "5,C\n");
                Ui.WaitFor(() => !s.Bar.IsVoteStart, 5000);
                Assert.True(Ui.Run(() => s.Bar.IsAutoPageAllVoted));
                Ui.WaitFor(() => s.Shown.SlideIndex == 9, 12000);
            }
            finally
            {
                GlobalInfo.sysConfig.IsAutoPageTimeOut = GlobalInfo.sysConfig.IsAutoPageAllVoted = false;
            }
        }

        [Fact]
        public void TheChartButtonShowsTheLiveChartInItsOwnWindowOnASlideSetSo()
        {
            // The tag is set before At goes to slide 10, so the show finds it on arrival.
            Ui.Run(() => s.Pres.Slides[10].Tags.Add("ARS_ChartPara_ShowWindow", "1"));
            At(10);
            // The response (one a process) keeps the chart on after a clear in an earlier show.
            Ui.Run(() => s.Res.ShowPicture = false);
            // The chart window exists but stays hidden until the chart button is pressed.
            FrmSlideChart w = Ui.Run(() => s.Host.AddIn.PPTShow.FrmChart);
            Assert.False(Ui.Run(() => w.Visible));
            Ui.Run(() => s.Bar.tsbShowChart.PerformClick());
            Assert.True(Ui.Run(() => w.Visible));
            s.StartStop(true);
            s.Press(3, "1,A", "2,A", "3,B");
            // While the vote runs, the counts for A to D become 2, 1, 0, 0 and the chart control
            // sits inside the window.
            Ui.WaitFor(() => s.Host.AddIn.PPTShow.SlideChart.YValues[0].SequenceEqual(new double[] { 2, 1, 0, 0 }) && w.Controls.Contains(s.Host.AddIn.PPTShow.SlideChart.MsChart), 3000);
            s.StartStop(false);
            Ui.Run(() => s.Bar.tsbShowChart.PerformClick());
            // A second press hides the window, and the slide's pic is not shown in its place.
            Assert.False(Ui.Run(() => w.Visible || s.Shown.Shapes["pic"].Visible == MsoTriState.msoTrue));
            Ui.Run(() => s.Bar.tsbShowChart.PerformClick());
            Assert.True(Ui.Run(() => w.Visible));
            // A slide not set so hides the window.
            At(4);
            Assert.False(Ui.Run(() => w.Visible));
        }

        [Fact]
        public void TheSlidesMusicOrTheBackgroundSoundPlaysDuringTheVote()
        {
            try
            {
                // Slide 11 has no music tag and the background sound is off, so nothing plays.
                At(11);
                Assert.False(PlaysDuringTheVote());
                s.SetTags("ResponsePara_SlideBackMusic", "Back.wav");
                Assert.True(PlaysDuringTheVote());
                // Clearing the tag leaves the background sound as the only source in the next
                // check.
                s.SetTags("ResponsePara_SlideBackMusic", "");
                GlobalInfo.sysConfig.BackgSoundEnabled = true;
                Assert.True(PlaysDuringTheVote());
            }
            finally
            {
                GlobalInfo.sysConfig.BackgSoundEnabled = false;
                // Deleting the played file lets later size readings start from zero.
                File.Delete(AddInTree.Played);
            }
        }
    }
}
