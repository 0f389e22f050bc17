/*
 * Runs PowerPoint vote shows through VoteShow and checks what each vote type shows and stores.
 * Keypad presses go in between StartStop(true) and StartStop(false), and the tests then read label
 * texts, table cells, chart values, slide tags and the ST_Response rows of the shown slide. Slide
 * tags and the roster tables are written before a slide is reached with GoTo. Where the roster, or
 * the tags of slides not yet shown, change, the show is exited and run again first. The roster
 * tables and the static SystemConfig.KeypadType are shared by the tests, so the test that changes
 * the keypad type puts it back in a finally block.
 */
using System;
using System.Data;
using System.Linq;
using GeneralLib;
using Microsoft.Office.Interop.PowerPoint;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    public class VoteTypeTests
    {
        /// <summary>
        /// Reads a cell's text from the named table shape on the shown slide inside Ui.Run. Rows
        /// and columns count from 1, as in PowerPoint's Table.Cell, and the tests read results from
        /// row 2 on.
        /// </summary>
        private static string Cell(VoteShow s, string table, int row, int col)
        {
            return Ui.Run(() => s.Shown.Shapes[table].Table.Cell(row, col).Shape.TextFrame.TextRange.Text);
        }

        /// <summary>
        /// Returns the answers of the shown slide as text, one for each keypad with an ST_Response
        /// row, ordered by keypad ID. The ? parameter is left to s.Rows to fill.
        /// </summary>
        private static string[] Results(VoteShow s)
        {
            return s.Rows("SELECT R_Result FROM ST_Response WHERE T_ID=? ORDER BY R_KeypadID").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        /// <summary>
        /// Adds tags to a slide whether or not it is shown, each name given the "ARS_" prefix.
        /// Arguments come as name, value pairs, so an odd count throws at nameValues[i + 1]. The
        /// shown slide's tags are set with VoteShow.SetTags instead.
        /// </summary>
        private static void SetTags(Slide sld, params string[] nameValues)
        {
            Ui.Run(() => { for (int i = 0; i < nameValues.Length; i += 2) sld.Tags.Add("ARS_" + nameValues[i], nameValues[i + 1]); });
        }

        // The roster (columns Keypad, Name, Code, Class, Weight, or those of a first row "Keypad,..."), one row a string
        // "keypad,name,code,class,weight"; then the ribbon's roster check box on.
        private static void Roster(VoteShow s, params string[] rows)
        {
            // Default columns, used when no header row is given.
            string[] cols = { "Keypad", "Name", "Code", "Class", "Weight" };
            // A header row replaces the columns and is dropped from the data. For example,
            // "Keypad,Name,Code,UID" gives four columns, and the rows then leave the keypad field
            // empty.
            if (rows[0].StartsWith("Keypad,")) { cols = rows[0].Split(','); rows = rows.Skip(1).ToArray(); }
            // Values are deleted first, then rows, then columns, since each value refers to its
            // row and column by RR_ID and RC_ID.
            foreach (string t in new[] { "ST_RosterValue", "ST_RosterRow", "ST_RosterColumn" }) Db.Sql("DELETE FROM " + t);
            // Column indexes start at 1 and follow the given order.
            for (int c = 0; c < cols.Length; c++) Db.Sql("INSERT INTO ST_RosterColumn (RC_Index, RC_Name) VALUES (@p0, @p1)", c + 1, cols[c]);
            for (int i = 0; i < rows.Length; i++)
            {
                Db.Sql("INSERT INTO ST_RosterRow (RR_Index) VALUES (@p0)", i + 1);
                string[] v = rows[i].Split(',');
                // Each value is tied to the row just inserted, as MAX(RR_ID), and to its column by
                // RC_Index. A row with fewer fields than columns throws at v[c]. An empty field,
                // such as the code in "1,Ann,,A,2", is stored as empty text.
                for (int c = 0; c < cols.Length; c++)
                    Db.Sql("INSERT INTO ST_RosterValue (RR_ID, RC_ID, RV_Text) SELECT MAX(RR_ID), (SELECT RC_ID FROM ST_RosterColumn WHERE RC_Index=@p0), @p1 FROM ST_RosterRow", c + 1, v[c]);
            }
            // A click toggles the check box, so it is clicked only when off, and a second Roster
            // call keeps the roster on.
            Ui.Run(() => { Microsoft.Office.Tools.Ribbon.RibbonCheckBox chk = (Microsoft.Office.Tools.Ribbon.RibbonCheckBox)HostRibbon.Control(s.Host, "chkVoterEnabled");
                if (!chk.Checked) chk.PerformClick(); });
        }

        // One vote on the shown slide: start, presses until keypads have answered, stop.
        private static void Vote(VoteShow s, int keypads, params string[] lines)
        {
            s.StartStop(true);
            s.Press(keypads, lines);
            s.StartStop(false);
        }

        [Fact]
        public void ScoreOrderNumberAndTextVotesShowTheirResultsAndAreSaved()
        {
            // The slide types given become slides 4 onward in order: Score is 4, Order 5, Number 6
            // and Text 7.
            using (VoteShow s = new VoteShow(false, "Score", "Order", "Number", "Text"))
            {
                // Score: the lowest and the highest are left out; 11 is over the range and dropped.
                s.GoTo(4);
                s.SetTags("Score_RemoveLowCount", "1", "Score_RemoveHighCount", "1", "Score_HighRange", "10", "Score_ShowAvg", "1");
                s.StartStop(true);
                s.Press(5, "1,5", "2,7", "3,8", "4,9", "5,10");
                // This second press comes from a keypad that has already answered and counts
                // against the same five keypads. Its 11 is over HighRange, so keypad 1 keeps its
                // 5.
                s.Press(5, "1,11");
                s.StartStop(false);
                // Of 5, 7, 8, 9 and 10, one lowest (5) and one highest (10) are removed, giving (7
                // + 8 + 9) / 3 = 8 and a sum tag of 24.
                Assert.EndsWith(":8", s.Label("AVGSCORE"));
                Assert.Equal("24", Ui.Run(() => s.Shown.Tags["ARS_Slide_ScoreSUM"]));
                // The results keep every answer in range, including the two left out of the score.
                Assert.Equal(new[] { "5", "7", "8", "9", "10" }, Results(s));

                // Order, score mode 1: places score 3, 2, 1; option 2 scores 8, option 1 6, option 3 4.
                s.GoTo(5);
                // Places score 3, 2 and 1. BAC, BCA and ABC give A 2 + 1 + 3 = 6, B 3 + 3 + 2 = 8,
                // C 1 + 2 + 1 = 4 and D 0. So the sort result is 2,1,3,4, while the chart keeps
                // option order 6, 8, 4, 0.
                s.SetTags("Order_ScoreMode", "1", "Order_ScoreOption", "1=3,2=2,3=1");
                Vote(s, 3, "1,BAC", "2,BCA", "3,ABC");
                Assert.Equal("2,1,3,4", Ui.Run(() => s.Shown.Tags["ARS_Order_SortResult"]));
                Assert.Equal(new[] { 6.0, 8, 4, 0 }, Ui.Run(() => s.Host.AddIn.PPTShow.SlideChart.YValues.Single()));
                // Each ranking is stored as option numbers, each followed by a comma: BAC is
                // "2,1,3,".
                Assert.Equal(new[] { "2,1,3,", "2,3,1,", "1,2,3," }, Results(s));
                Func<string[]> options = () => Ui.Run(() => PPTOper.GetShapeOptionText(PPTOper.GetOptionTextLinkShape(s.Shown)));
                string[] sorted = options();
                // After the vote the option texts are listed in result order with a "2. "-style
                // number prefix, so option 2 comes first.
                Assert.StartsWith("2. ", sorted[0]);
                // Clearing the vote puts the options back in their order.
                Ui.Run(() => s.Bar.tsbVoteClear.PerformClick());
                // Once cleared, the list is option 1, 2, 3, 4 again, and sorted[1] holds option 1.
                // Substring(3) drops the three-character prefix, which is that long only for
                // one-digit numbers.
                Assert.Equal(new[] { sorted[1], sorted[0], sorted[2], sorted[3] }.Select(o => o.Substring(3)), options());

                // Number: 500 is over the range and dropped; the rank table counts the answers.
                s.GoTo(6);
                s.SetTags("Number_LowRange", "1", "Number_HighRange", "100");
                // Vote waits for three keypads. Keypad 4's 500 is over HighRange 100, so it gets
                // no response entry.
                Vote(s, 3, "1,5", "2,42", "3,5", "4,500");
                Assert.False(Ui.Run(() => s.Res.ResponseDataList.Contains("4")));
                // Row 2 is 5 with count 2 (keypads 1 and 3), and row 3 is 42 with count 1. Column
                // 2 holds the value and column 3 the count.
                Assert.Equal(new[] { "5", "2", "42", "1" }, new[] { Cell(s, "ARS_TableNumberRank", 2, 2), Cell(s, "ARS_TableNumberRank", 2, 3),
                    Cell(s, "ARS_TableNumberRank", 3, 2), Cell(s, "ARS_TableNumberRank", 3, 3) });

                s.GoTo(7);
                // Two equal texts make one rank row with count 2, while VOTENO counts both
                // keypads.
                Vote(s, 2, "1,hello", "2,hello");
                Assert.Equal(new[] { "hello", "2" }, new[] { Cell(s, "ARS_TableNumberRank", 2, 2), Cell(s, "ARS_TableNumberRank", 2, 3) });
                Assert.EndsWith(":2", s.Label("VOTENO"));
            }
        }

        [Fact]
        public void PollsCountTheCandidatesInTheirSlotsAndRankThem()
        {
            using (VoteShow s = new VoteShow(false, "Poll", "Poll"))
            {
                // Both Poll slides get four candidates, IDs 1 to 4 with names, before either is
                // shown.
                foreach (int i in new[] { 4, 5 })
                {
                    Slide sld = Ui.Run(() => s.Pres.Slides[i]);
                    SetTags(sld, "Poll_CandidatesID_0", "1", "Poll_CandidatesName_0", "Ann", "Poll_CandidatesID_1", "2", "Poll_CandidatesName_1", "Bob",
                        "Poll_CandidatesID_2", "3", "Poll_CandidatesName_2", "Cy", "Poll_CandidatesID_3", "4", "Poll_CandidatesName_3", "Di");
                }
                // Single: a number that is no candidate is dropped.
                s.GoTo(4);
                // Keypad 4's 9 matches no candidate ID and leaves no response; Vote waits for the
                // other three.
                Vote(s, 3, "1,2", "2,2", "3,4", "4,9");
                Assert.Equal(new[] { "2", "2", "4" }, Results(s));
                // Row 2 holds rank 1, candidate 2, Bob, 2 votes. Row 3, from column 2, holds
                // candidate 4, Di, 1 vote.
                Assert.Equal(new[] { "1", "2", "Bob", "2" }, Enumerable.Range(1, 4).Select(c => Cell(s, "ARS_TablePollRank", 2, c)));
                Assert.Equal(new[] { "4", "Di", "1" }, Enumerable.Range(2, 3).Select(c => Cell(s, "ARS_TablePollRank", 3, c)));

                // Multiple, two slots: "slot=candidate" fills that slot; a slot past the two is ignored.
                s.GoTo(5);
                // Multiple choice, with two slots per keypad.
                s.SetTags("Poll_Multi", "1", "Poll_EffectiveVotes", "2");
                s.StartStop(true);
                // Keypad 1 fills slot 1 with candidate 3 and then slot 2 with 1, giving "3,1".
                // Keypad 2 fills slot 2 with 3 and leaves slot 1 empty, giving ",3".
                s.Press(2, "1,1=3", "2,2=3");
                s.Press(2, "1,2=1", "2,3=4");
                s.StartStop(false);
                Assert.Equal(new[] { "3,1", ",3" }, Results(s));
                // Cy, candidate 3, leads with one vote from each keypad.
                Assert.Equal(new[] { "3", "Cy", "2" }, Enumerable.Range(2, 3).Select(c => Cell(s, "ARS_TablePollRank", 2, c)));
            }
        }

        [Fact]
        public void SignInByPressAndByCode()
        {
            using (VoteShow s = new VoteShow(false, "SignIn", "SignIn", "SignIn"))
            {
                s.GoTo(4);
                // With no mode tagged, any press signs a keypad in.
                Vote(s, 2, "1,1", "2,1");
                Assert.EndsWith(":2", s.Label("VOTENO"));
                Assert.Equal(new[] { 2.0, 3 }, Ui.Run(() => s.Host.AddIn.PPTShow.SlideChart.YValues.Single())); // of the 5 due
                // There is one response row per keypad that pressed.
                Assert.Equal(2, s.Rows("SELECT * FROM ST_Response WHERE T_ID=?").Rows.Count);

                // By code: the keypads are not bound yet; a code signs in once, a code given twice is repeated, an unknown one counts nothing.
                // The roster is set before the show, which is started again.
                Ui.Run(() => s.Pres.SlideShowWindow.View.Exit());
                // The header row replaces the default columns. No keypad field is filled, so codes
                // alone identify the voters.
                Roster(s, "Keypad,Name,Code,UID", ",Ann,111,11A", ",Bob,222,11B", ",Cy,333,11C");
                // Slide 5 matches codes against the Code column; slide 6 uses mode 2 with no field
                // given.
                SetTags(Ui.Run(() => s.Pres.Slides[5]), "SignIn_Mode", "1", "SignIn_CodeField", "Code");
                SetTags(Ui.Run(() => s.Pres.Slides[6]), "SignIn_Mode", "2");
                Ui.Run(() => s.Pres.SlideShowSettings.Run());
                s.GoTo(5);
                // Keypads 7, 8, 9 and 3 answer. Only 222 signs in: 333 came from both keypad 9 and
                // keypad 3, and 999 is on no row. DUENO counts the three roster rows.
                Vote(s, 4, "7,222", "8,999", "9,333", "3,333");
                Assert.EndsWith(":3", s.Label("DUENO"));
                Assert.EndsWith(":1", s.Label("VOTENO"));
                // Raw answers, in keypad order 3, 7, 8, 9.
                Assert.Equal(new[] { "333", "222", "999", "333" }, Results(s));

                // Random codes (mode 2, the roster's last column) on M30 keypads, whose third key is a digit: 112 is 11B.
                SystemConfig.KeypadType = "M30";
                // KeypadType is static, so the finally block puts back the type the other tests
                // run with.
                try
                {
                    s.GoTo(6);
                    // 119 matches no UID (11A, 11B, 11C), so only keypad 7 signs in.
                    Vote(s, 2, "7,112", "8,119");
                    Assert.EndsWith(":1", s.Label("VOTENO"));
                    // The stored key value is the matched roster value, not the pressed digits.
                    Assert.Equal("11B", Ui.Run(() => s.Res.ResponseDataList["7"].KeyValue));
                }
                finally { SystemConfig.KeypadType = "M52Plus"; }
            }
        }

        [Fact]
        public void RosterWeightsWhoMayVoteAndGroupScores()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Choice", "Score"))
            {
                // Each row gives keypad, name, an empty code, class and weight.
                Roster(s, "1,Ann,,A,2", "2,Bob,,A,1", "3,Cy,,B,3", "4,Di,,B,1");
                // Weights: option 1 has keypads 1 and 2 (2+1), option 2 keypad 3 (3); keypad 5 is not on the roster.
                SetTags(Ui.Run(() => s.Pres.Slides[4]), "ResponsePara_VoteRateField", "Weight");
                s.GoTo(4);
                // Vote waits for three keypads. Keypad 5 is on no roster row, so its press adds to
                // neither list.
                Vote(s, 3, "1,A", "2,A", "3,B", "5,A");
                // Options are keyed "0" and "1" for A and B: weighted 2 + 1 = 3 and 3, unweighted
                // 2 and 1.
                Assert.Equal(new double[] { 3, 3, 2, 1 }, Ui.Run(() => new[] { s.Res.ResponseOptionList["0"], s.Res.ResponseOptionList["1"],
                    s.Res.ResponseOptionListNoRate["0"], s.Res.ResponseOptionListNoRate["1"] }));

                // Who may vote: the roster's class A only, as the who-can-vote dialog stores it.
                SetTags(Ui.Run(() => s.Pres.Slides[5]), "ResponsePara_CanVote", "cvPerson", "ResponsePara_CanVoteGroup", "Class", "ResponsePara_CanVoteGroup1", "A");
                s.GoTo(5);
                // Keypads 3 and 4 are class B and are dropped, so only keypads 1 and 2 have
                // entries; Vote waits for two.
                Vote(s, 2, "1,A", "2,B", "3,B", "4,C");
                // Keys are ordered as strings.
                Assert.Equal(new[] { "1", "2" }, Ui.Run(() => s.Res.ResponseDataList.Keys.OrderBy(k => k).ToArray()));

                // Score: judge weights from the roster, the class averages and their rated total.
                Slide score = Ui.Run(() => s.Pres.Slides[6]);
                // "Score_JudgeRage" names the roster column of judge weights. The class rates
                // follow as Class_<name>_Rate tags.
                SetTags(score, "Score_JudgeRage", "Weight", "Score_ResultFormat", "2", "Score_JudgeGroupDetail_GroupName", "Class", "Score_ShowAvgGroup", "1");
                Ui.Run(() => { score.Tags.Add("Class_A_Rate", "0.6"); score.Tags.Add("Class_B_Rate", "0.4"); });
                // The button is clicked before slide 6 is shown, and the group table's label is
                // then set visible.
                Ui.Run(() => s.RibbonButton("btnAVGScoreGroup").PerformClick());
                Ui.Run(() => PPTOper.SetLableVisible("AVGScoreTableGroup", Microsoft.Office.Core.MsoTriState.msoTrue));
                s.GoTo(6);
                Vote(s, 4, "1,8", "2,6", "3,9", "4,3");
                // Weighted by judge, the average is (8·2 + 6·1 + 9·3 + 3·1) / (2 + 1 + 3 + 1) = 52
                // / 7 ≈ 7.43. Class means are plain: A (8 + 6) / 2 = 7 and B (9 + 3) / 2 = 6.
                // Their rated total is 0.6·7 + 0.4·6 = 6.60.
                Assert.EndsWith(":7.43", s.Label("AVGSCORE"));
                Assert.EndsWith(":6.60", s.Label("AVGScoreGroup"));
                // Rows 2 and 3, columns 1, 3 and 4: class, voter count and average.
                Assert.Equal(new[] { "A", "2", "7.00", "B", "2", "6.00" }, new[] { 2, 3 }.SelectMany(r => new[] { 1, 3, 4 }.Select(c => Cell(s, "AVGScoreTableGroup", r, c))));

                // A score slide voted with the roster off, keypad 5 (on no roster row) too, then again with it on: the class
                // averages are those of the roster's keypads (A: 8 and 6, B: 4).
                Action rosterOnOff = () =>
                {
                    // Unlike Roster, this toggles the check box on every call, after leaving the
                    // show.
                    s.Pres.SlideShowWindow.View.Exit();
                    ((Microsoft.Office.Tools.Ribbon.RibbonCheckBox)HostRibbon.Control(s.Host, "chkVoterEnabled")).PerformClick();
                };
                // With the roster off, a new score slide with a group average is made from the
                // editor while slide 6 is selected. It is reached below as slide 7.
                Slide more = Ui.Run(() =>
                {
                    rosterOnOff();
                    s.Host.SelectSlide(s.Pres.Slides[6]);
                    s.RibbonButton("btnScore").PerformClick();
                    s.RibbonButton("btnAVGScoreGroup").PerformClick();
                    return s.Host.AddIn.PPTEdit.SlideEdit;
                });
                SetTags(more, "Score_ResultFormat", "2", "Score_JudgeGroupDetail_GroupName", "Class", "Score_ShowAvgGroup", "1");
                Ui.Run(() => s.Pres.SlideShowSettings.Run());
                s.GoTo(7);
                // Roster off: keypads 1, 3 and 5 answer 8, 4 and 9.
                Vote(s, 3, "1,8", "3,4", "5,9");
                // The roster is switched back on and the show run again. Keypad 2 then adds 6,
                // with the three earlier keypads counting toward the four.
                Ui.Run(() => { rosterOnOff(); s.Pres.SlideShowSettings.Run(); });
                s.GoTo(7);
                Vote(s, 4, "2,6");
                // A is (8 + 6) / 2 = 7 and B is 4, with keypad 5's 9 left out. No class rates are
                // tagged on this slide, and the result equals 7 + 4 = 11.00.
                Assert.EndsWith(":11.00", s.Label("AVGScoreGroup"));
            }
        }

        [Fact]
        public void ChartSlidesOfTheShowShowTheVotesBeforeThem()
        {
            // Slides 4 to 10 are two choice votes, then the voter rank, class rank, class MVP
            // table, comparison chart and comparison vote slides.
            using (VoteShow s = new VoteShow(false, "Choice", "Choice", "RankVoter", "RankGroup", "RankChartGroupMVP", "SlideCompChart", "CompVote"))
            {
                Roster(s, "1,Ann,,A,1", "2,Bob,,A,1", "3,Cy,,B,1");
                // SlideIDs of the two choice slides, which the comparison slides refer to.
                int[] ids = Ui.Run(() => new[] { s.Pres.Slides[4].SlideID, s.Pres.Slides[5].SlideID });
                // On slide 4, option 1 (A) scores 5; on slide 5, option 2 (B) scores 3.
                SetTags(Ui.Run(() => s.Pres.Slides[4]), "Choice_CorrectAnswer", "1", "Choice_ScoreRight", "5");
                SetTags(Ui.Run(() => s.Pres.Slides[5]), "Choice_CorrectAnswer", "2", "Choice_ScoreRight", "3");
                foreach (int i in new[] { 7, 8 }) SetTags(Ui.Run(() => s.Pres.Slides[i]), "RankChartColShow", "Class");
                // The MVP table as the insert makes it with a roster (the deck was made before it).
                Ui.Run(() => PPTOper.ShowTableMVP(s.Pres.Slides[8], true));
                Func<int, int, string> mvp = (r, c) => Ui.Run(() => s.Pres.Slides[8].Shapes["ARS_TableGroupMVP"].Table.Cell(r, c).Shape.TextFrame.TextRange.Text);
                // Before any vote, the header holds the roster's Class and Name and the first data
                // cell is empty.
                Assert.Equal(new[] { "Class", "Name", "" }, new[] { mvp(1, 2), mvp(1, 3), mvp(2, 1) });
                // Each comparison slide lists both choice slides' IDs, separated by a comma.
                SetTags(Ui.Run(() => s.Pres.Slides[9]), "SlideCompChartIds", ids[0] + "," + ids[1]);
                SetTags(Ui.Run(() => s.Pres.Slides[10]), "SlideCompVoteIds", ids[0] + "," + ids[1]);
                // Weights are read from the roster's Weight column, which is 1 for each row.
                Ui.Run(() => s.Res.VoteWeightCol = "Weight");
                s.GoTo(4);
                Vote(s, 3, "1,A", "2,A", "3,B");
                s.GoTo(5);
                Vote(s, 3, "1,B", "2,C", "3,B");
                Func<ManageChart> shownChart = () => Ui.Run(() => s.Host.AddIn.PPTShow.SlideChart);
                s.GoTo(6);
                ManageChart chart = shownChart();
                Assert.Equal(new[] { "Ann", "Bob", "Cy" }, chart.XValue);
                // Slide 4 is right for keypads 1 and 2 (5 each), and slide 5 for keypads 1 and 3
                // (3 each). That gives Ann 5 + 3 = 8, Bob 5 and Cy 3.
                Assert.Equal(new[] { 8.0, 5, 3 }, chart.YValues.Single());
                s.GoTo(7);
                chart = shownChart();
                Assert.Equal(new[] { "A", "B" }, chart.XValue);
                // Class means: A is (8 + 5) / 2 = 6.5 and B is 3.
                Assert.Equal(new[] { 6.5, 3 }, chart.YValues.Single());
                s.GoTo(8);
                // The best voter of each class is listed under rank, class, name and score: Ann of
                // A with 8, then Cy of B with 3.
                Assert.Equal(new[] { "1", "A", "Ann", "8", "2", "B", "Cy", "3" }, new[] { 2, 3 }.SelectMany(r => Enumerable.Range(1, 4).Select(c => Cell(s, "ARS_TableGroupMVP", r, c))));
                s.GoTo(9);
                chart = shownChart();
                // There is one series per choice slide, counting options A to D. Slide 4 has A 2
                // and B 1; slide 5 has B 2 and C 1.
                Assert.Equal(new[] { new[] { 2.0, 1, 0, 0 }, new[] { 0, 2.0, 1, 0 } }, chart.YValues);
                // The comparison vote table: the roster's weights.
                s.GoTo(10);
                Assert.Equal("3", Cell(s, "ARS_TableCompVote", 2, 2));
            }
        }
    }
}
