/*
 * Each test builds its own VoteShow with the slide types to insert, so the inserted slides start
 * at index 4, after the three blank ones. A test then goes to a slide, starts the vote on the vote
 * bar and feeds keypad presses as "keypad,keys" lines. It stops the vote and checks the add-in's
 * Response, the shown slide's labels and tags, and the rows saved for that slide's topic.
 * Disposing the VoteShow ends the show and stops the host and the Tool Kit, so no test sees
 * another's answers.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Microsoft.Office.Core;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    public class VoteTests
    {
        /// <summary>
        /// These names serve twice: VoteShow presses the ribbon button "btn" plus each name, and
        /// each name comes back as the topic's TT_ID.
        /// </summary>
        static readonly string[] Types = { "Choice", "Judge", "Vote", "Grade", "Group" };

        [Fact]
        public void AVoteOnEachSlideTypeShowsTheCountsAndIsSaved()
        {
            // The slides are inserted in this order, so slide 4+i has the type Types[i].
            using (VoteShow s = new VoteShow(false, Types))
            {
                for (int i = 0; i < Types.Length; i++)
                {
                    s.GoTo(4 + i);
                    Assert.True(Ui.Run(() => s.Bar.Visible));
                    s.StartStop(true);
                    // A twice and B once: option index "0" (A) counts 2 and "1" (B) counts 1,
                    // while R_Result stores keys as one-based indexes with a trailing comma ("1,"
                    // for A, "2," for B).
                    s.Press(3, "1,A", "2,B", "3,A");
                    s.StartStop(false);
                    Assert.Equal(new double[] { 2, 1 }, Ui.Run(() => new[] { s.Res.ResponseOptionListNoRate["0"], s.Res.ResponseOptionListNoRate["1"] }));
                    Assert.EndsWith(":3", s.Label("VOTENO"));
                    Assert.True(Ui.Run(() => s.Shown.Shapes["pic"].Visible == MsoTriState.msoTrue));
                    // Rows binds the ? to the shown slide's ID, so each query reads only the
                    // current slide's topic.
                    Assert.Equal(new[] { "1,", "2,", "1," }, s.Rows("SELECT R_Result FROM ST_Response WHERE T_ID=? ORDER BY R_KeypadID").Rows.Cast<DataRow>().Select(r => r[0].ToString()));
                    // One timed row per answer, so three rows.
                    Assert.Equal(3, s.Rows("SELECT R_Time FROM ST_Response2 WHERE T_ID=?").Rows.Count);
                    Assert.Equal(Types[i], s.Rows("SELECT TT_ID FROM ST_Topic WHERE T_ID=?").Rows[0][0]);
                    Assert.Equal("3", s.Rows("SELECT TP_Value FROM ST_TopicPar WHERE T_ID=? AND TP_Name='SubmitCount'").Rows[0][0]);
                }
                // Ui.Get reads a member by its name: first the sound player's table, then the Vote
                // entry's Next counter.
                object vote = ((IDictionary)Ui.Get<object>(GlobalInfo.DXSoundPlay, "sounds"))["Vote"];
                // The presses played the press sound (its players taken in turn).
                Assert.NotEqual(0, Ui.Get<int>(vote, "Next"));
            }
        }

        [Fact]
        public void ClearingAVoteEmptiesTheSlideAndTheDatabase()
        {
            using (VoteShow s = new VoteShow(false, "Choice"))
            {
                s.GoTo(4);
                s.StartStop(true);
                s.Press(2, "1,A", "2,C");
                s.StartStop(false);
                // The clear comes after the stop; the checks below cover the Response, the VOTENO
                // label, the ARS_Responsed tag and both response tables.
                Ui.Run(() => s.Bar.tsbVoteClear.PerformClick());
                Assert.Equal(0, Ui.Run(() => s.Res.ResponseDataList.Count));
                Assert.EndsWith(":0", s.Label("VOTENO"));
                Assert.Equal("0", Ui.Run(() => s.Shown.Tags["ARS_Responsed"]));
                Assert.Equal(0, s.Rows("SELECT * FROM ST_Response WHERE T_ID=?").Rows.Count);
                Assert.Equal(0, s.Rows("SELECT * FROM ST_Response2 WHERE T_ID=?").Rows.Count);
            }
        }

        [Fact]
        public void NextSlideStopsTheVoteAndItsAnswersComeBackWithTheSlide()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Judge"))
            {
                s.GoTo(4);
                s.StartStop(true);
                s.Press(2, "1,B", "2,B");
                // Moving on while the vote runs stops it, and the Response then holds the new
                // slide's answers, of which there are none.
                s.GoTo(5);
                Assert.False(Ui.Run(() => s.Bar.IsVoteStart));
                Assert.Equal(0, Ui.Run(() => s.Res.ResponseDataList.Count));
                // Back on slide 4 its saved answers are loaded again: both keypads chose B, so
                // option "1" counts 2.
                Ui.Run(() => s.Pres.SlideShowWindow.View.Previous());
                Assert.Equal(2, Ui.Run(() => s.Res.ResponseOptionListNoRate["1"]));
                Ui.Run(() => s.Host.AddIn.PPTEdit.SlideEdit = s.Pres.Slides[4]);
                Ui.Run(() => s.Pres.SlideShowWindow.View.Exit());
                // Once the show has ended, the add-in holds no vote bar.
                Assert.Null(Ui.Run(() => s.Host.AddIn.PPTShow.FrmVoteBar));
                // After the show, slide 4 has exactly one shape named pic.
                Assert.Equal(1, Ui.Run(() => s.Pres.Slides[4].Shapes.Cast<Microsoft.Office.Interop.PowerPoint.Shape>().Count(o => o.Name == "pic")));
            }
        }

        [Fact]
        public void DemoModeVotesWithoutTheToolKit()
        {
            using (VoteShow s = new VoteShow(true, "Choice"))
            {
                s.GoTo(4);
                s.StartStop(true);
                // No press is written here; the five answers come from demo mode's keypads.
                Ui.WaitFor(() => s.Res.ResponseDataList.Count == 5, 10000);
                s.StartStop(false);
                // Each demo answer adds one to one option's count, so the counts sum to five.
                Assert.Equal(5, Ui.Run(() => s.Res.ResponseOptionListNoRate.Values.Sum()));
                Assert.Equal(5, s.Rows("SELECT * FROM ST_Response WHERE T_ID=?").Rows.Count);
            }
        }

        [Fact]
        public void AKeypadThatAnswersTwiceKeepsItsFirstAnswerOnlyWithModifyModeOn()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Choice"))
            {
                // Mode 0 runs on slide 4 and mode 1 on slide 5. The tag is set after GoTo because
                // SetTags writes to the shown slide.
                foreach (int mode in new[] { 0, 1 })
                {
                    s.GoTo(4 + mode);
                    s.SetTags("KeypadPara_ModifyMode", mode.ToString());
                    s.StartStop(true);
                    s.Press(1, "1,A");
                    // Press waits for exactly one answer again, so the second press either
                    // replaces keypad 1's answer or is ignored.
                    s.Press(1, "1,B");
                    s.StartStop(false);
                    // With mode 1 the first answer A ("1," ) stays; with mode 0 the later B ("2,")
                    // replaces it.
                    Assert.Equal(mode == 1 ? "1," : "2,", Ui.Run(() => s.Res.ResponseDataList["1"].KeyValue));
                }
            }
        }

        [Fact]
        public void KeypadsOutOfTheRangeOrOverThePersonCountAreDropped()
        {
            using (VoteShow s = new VoteShow(false, "Choice"))
            {
                s.GoTo(4);
                s.StartStop(true);
                // Seven presses leave five answers: keypad 150 is out of the range, and keypad 6
                // would be a sixth person.
                s.Press(5, "150,A", "1,A", "2,A", "3,A", "4,A", "5,A", "6,A");
                // Keypad 6 is dropped again while keypad 1 changes its answer, so the count stays
                // at five.
                s.Press(5, "6,A", "1,B");
                s.StartStop(false);
                Assert.False(Ui.Run(() => s.Res.ResponseDataList.Contains("150") || s.Res.ResponseDataList.Contains("6")));
                Assert.Equal("2,", Ui.Run(() => s.Res.ResponseDataList["1"].KeyValue));
            }
        }

        [Fact]
        public void MultiChoiceCountsEachOptionAndScoresTheCorrectAnswer()
        {
            using (VoteShow s = new VoteShow(false, "Choice"))
            {
                s.GoTo(4);
                // At most two keys. The correct answer is options 1 and 3 (A and C), which scores
                // 5; a wrong answer scores 1.
                s.SetTags("Choice_OptionLimit", "2", "Choice_CorrectAnswer", "1,3", "Choice_ScoreRight", "5", "Choice_ScoreWrong", "1");
                s.StartStop(true);
                s.Press(3, "1,CA", "2,A", "3,E", "4,ABC");
                s.StartStop(false);
                // Three keys are over the limit of two: the keypad sends nothing.
                Assert.False(Ui.Run(() => s.Res.ResponseDataList.Contains("4")));
                // A comes from keypads 1 and 2, and C from keypad 1 only. Keypad 3's E is option
                // index 4, which lies outside the four counts read here.
                Assert.Equal(new double[] { 2, 0, 1, 0 }, Ui.Run(() => Enumerable.Range(0, 4).Select(i => s.Res.ResponseOptionListNoRate[i.ToString()]).ToArray()));
                Assert.Equal(1, Ui.Run(() => s.Res.GetCorrectCount()));
                DataTable t = s.Rows("SELECT R_KeypadID, R_Correct, R_Score FROM ST_Response WHERE T_ID=? ORDER BY R_KeypadID");
                // Only keypad 1's "CA" matches "1,3" in full. Keypad 2's A alone and keypad 3's E
                // both get the wrong-answer score.
                Assert.Equal(new[] { "1 1 5", "2 0 1", "3 0 1" }, t.Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1] + " " + Convert.ToDouble(r[2])));
                Assert.Equal("1,3", s.Rows("SELECT TP_Value FROM ST_TopicPar WHERE T_ID=? AND TP_Name='CorrectAnswer'").Rows[0][0]);
            }
        }

        [Fact]
        public void AKeypadNotChosenByWhoCanVoteIsNotCounted()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Choice"))
            {
                s.GoTo(4);
                s.StartStop(true);
                s.Press(3, "1,A", "2,B", "3,A");
                s.StartStop(false);
                // The second slide: only the keypads that chose option 1 on the first.
                Ui.Run(() => { Microsoft.Office.Interop.PowerPoint.Slide next = s.Pres.Slides[5];
                    // s.Shown is still slide 4 here because GoTo(5) comes later, so the group tag
                    // names the first slide's ID, and group value "1" picks the keypads that chose
                    // A there.
                    next.Tags.Add("ARS_ResponsePara_CanVote", "cvTopic"); next.Tags.Add("ARS_ResponsePara_CanVoteGroup", s.Shown.SlideID.ToString());
                    next.Tags.Add("ARS_ResponsePara_CanVoteGroup1", "1"); });
                s.GoTo(5);
                s.StartStop(true);
                // Keypad 2 chose B on slide 4, so only keypads 1 and 3 are counted.
                s.Press(2, "2,A", "1,B", "3,B");
                s.StartStop(false);
                Assert.Equal(new[] { "1", "3" }, Ui.Run(() => s.Res.ResponseDataList.Keys.OrderBy(k => k).ToArray()));
                Assert.Equal(2, s.Rows("SELECT * FROM ST_Response WHERE T_ID=?").Rows.Count);
            }
        }
    }
}
