using System;
using System.Data;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    public class VoteTypeTests
    {
        private static string Cell(VoteShow s, string table, int row, int col)
        {
            return Ui.Run(() => s.Shown.Shapes[table].Table.Cell(row, col).Shape.TextFrame.TextRange.Text);
        }

        private static string[] Results(VoteShow s)
        {
            return s.Rows("SELECT R_Result FROM ST_Response WHERE T_ID=? ORDER BY R_KeypadID").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }

        private static void SetTags(Slide sld, params string[] nameValues)
        {
            Ui.Run(() => { for (int i = 0; i < nameValues.Length; i += 2) sld.Tags.Add("ARS_" + nameValues[i], nameValues[i + 1]); });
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
            using (VoteShow s = new VoteShow(false, "Score", "Order", "Number", "Text"))
            {
                // Score: the lowest and the highest are left out; 11 is over the range and dropped.
                s.GoTo(4);
                s.SetTags("Score_RemoveLowCount", "1", "Score_RemoveHighCount", "1", "Score_HighRange", "10", "Score_ShowAvg", "1");
                s.StartStop(true);
                s.Press(5, "1,5", "2,7", "3,8", "4,9", "5,10");
                s.Press(5, "1,11");
                s.StartStop(false);
                Assert.EndsWith(":8", s.Label("AVGSCORE"));
                Assert.Equal("24", Ui.Run(() => s.Shown.Tags["ARS_Slide_ScoreSUM"]));
                Assert.Equal(new[] { "5", "7", "8", "9", "10" }, Results(s));

                // Order, score mode 1: places score 3, 2, 1; option 2 scores 8, option 1 6, option 3 4.
                s.GoTo(5);
                s.SetTags("Order_ScoreMode", "1", "Order_ScoreOption", "1=3,2=2,3=1");
                Vote(s, 3, "1,BAC", "2,BCA", "3,ABC");
                Assert.Equal("2,1,3,4", Ui.Run(() => s.Shown.Tags["ARS_Order_SortResult"]));
                Assert.Equal(new[] { "2,1,3,", "2,3,1,", "1,2,3," }, Results(s));

                // Number: 500 is over the range and dropped; the rank table counts the answers.
                s.GoTo(6);
                s.SetTags("Number_LowRange", "1", "Number_HighRange", "100");
                Vote(s, 3, "1,5", "2,42", "3,5", "4,500");
                Assert.False(Ui.Run(() => s.Res.ResponseDataList.Contains("4")));
                Assert.Equal(new[] { "5", "2", "42", "1" }, new[] { Cell(s, "ARS_TableNumberRank", 2, 2), Cell(s, "ARS_TableNumberRank", 2, 3),
                    Cell(s, "ARS_TableNumberRank", 3, 2), Cell(s, "ARS_TableNumberRank", 3, 3) });

                s.GoTo(7);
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
                foreach (int i in new[] { 4, 5 })
                {
                    Slide sld = Ui.Run(() => s.Pres.Slides[i]);
                    SetTags(sld, "Poll_CandidatesID_0", "1", "Poll_CandidatesName_0", "Ann", "Poll_CandidatesID_1", "2", "Poll_CandidatesName_1", "Bob",
                        "Poll_CandidatesID_2", "3", "Poll_CandidatesName_2", "Cy", "Poll_CandidatesID_3", "4", "Poll_CandidatesName_3", "Di");
                }
                // Single: a number that is no candidate is dropped.
                s.GoTo(4);
                Vote(s, 3, "1,2", "2,2", "3,4", "4,9");
                Assert.Equal(new[] { "2", "2", "4" }, Results(s));
                Assert.Equal(new[] { "1", "2", "Bob", "2" }, Enumerable.Range(1, 4).Select(c => Cell(s, "ARS_TablePollRank", 2, c)));
                Assert.Equal(new[] { "4", "Di", "1" }, Enumerable.Range(2, 3).Select(c => Cell(s, "ARS_TablePollRank", 3, c)));

                // Multiple, two slots: "slot=candidate" fills that slot; a slot past the two is ignored.
                s.GoTo(5);
                s.SetTags("Poll_Multi", "1", "Poll_EffectiveVotes", "2");
                s.StartStop(true);
                s.Press(2, "1,1=3", "2,2=3");
                s.Press(2, "1,2=1", "2,3=4");
                s.StartStop(false);
                Assert.Equal(new[] { "3,1", ",3" }, Results(s));
                Assert.Equal(new[] { "3", "Cy", "2" }, Enumerable.Range(2, 3).Select(c => Cell(s, "ARS_TablePollRank", 2, c)));
            }
        }
    }
}
