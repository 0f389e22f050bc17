using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Tests.Shared;
using Xunit;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace SolveNor.Tests
{
    // The Excel reports of the ribbon's report group, on votes saved as ResponseDB saves them.
    public class ReportTests : IClassFixture<HostFixture>
    {
        private readonly AddInHost host;
        public ReportTests(HostFixture f) { host = f.Host; Seed(); }

        // A topic and the parameters SaveResponseInfo writes.
        private static void Topic(string id, string type, int index, string title, string correct, int nameMode, string noSubmit, params string[] options)
        {
            Db.Sql("INSERT INTO ST_Topic (T_ID, TT_ID, T_Index, T_Title) VALUES (@p0, @p1, @p2, @p3)", id, type, index, title);
            var par = new System.Collections.Generic.Dictionary<string, string> { { "OptionCount", options.Length.ToString() }, { "CorrectAnswer", correct },
                { "OptionFormat", "0" }, { "ScoreMode", "0" }, { "ScoreRight", "10" }, { "NoSubmitKeypads", noSubmit }, { "NameMode", nameMode.ToString() },
                { "VoterCount", "3" }, { "SubmitCount", "3" }, { "DataPercentBase", "crResponse" }, { "VoteRateCol", "" }, { "ResponseTime", "30" } };
            for (int i = 0; i < options.Length; i++) par["OptionText_" + (i + 1)] = options[i];
            foreach (var kv in par) Db.Sql("INSERT INTO ST_TopicPar (T_ID, TP_Name, TP_Value) VALUES (@p0, @p1, @p2)", id, kv.Key, kv.Value);
        }

        // The last answer (ST_Response) and the press (ST_Response2) of a keypad, as SaveResponseData writes them.
        private static void Vote(string id, int voter, string result, int correct, double score, int second)
        {
            DateTime t = new DateTime(2024, 5, 6, 14, 0, second);
            Db.Sql("INSERT INTO ST_Response (T_ID, V_ID, R_KeypadID, R_Result, R_Speed, R_Correct, R_Score, R_Time) VALUES (@p0, @p1, @p2, @p3, 1.5, @p4, @p5, @p6)", id, voter, voter.ToString(), result, correct, score, t);
            Db.Sql("INSERT INTO ST_Response2 (T_ID, V_ID, R_KeypadID, R_Result, R_Speed, R_Time, R_Score) VALUES (@p0, @p1, @p2, @p3, 1.5, @p4, @p5)", id, voter, voter.ToString(), result, t, score);
        }

        // Keypads 1-3; a Choice question (correct answer 2), a Vote motion (anonymous) and a Group topic.
        private static void Seed()
        {
            foreach (string t in new[] { "ST_Response", "ST_Response2", "ST_Voter", "ST_TopicPar", "ST_Topic", "ST_RosterValue", "ST_RosterRow", "ST_RosterColumn" }) Db.Sql("DELETE FROM " + t);
            for (int v = 1; v <= 3; v++) Db.Sql("INSERT INTO ST_Voter (V_ID, V_KeypadID) VALUES (@p0, @p1)", v, v.ToString());
            Topic("201", "Choice", 1, "Capital of France?", "2", 1, "3", "Rome", "Paris", "Berlin", "Madrid");
            Topic("202", "Vote", 2, "Motion one", "", 0, "", "For", "Against", "Abstain");
            Topic("203", "Group", 3, "Your team", "", 1, "", "Red", "Blue");
            Vote("201", 1, "2,", 1, 10, 1); Vote("201", 2, "1,", 0, 0, 2);
            Vote("202", 1, "1,", 0, 0, 3); Vote("202", 2, "1,", 0, 0, 4); Vote("202", 3, "2,", 0, 0, 5);
            Vote("203", 1, "1,", 0, 0, 6); Vote("203", 2, "2,", 0, 0, 7); Vote("203", 3, "2,", 0, 0, 8);
        }

        private XLWorkbook Press(string button, string dir = null) { return Press(host, button, dir); }

        // Presses a report button and reads back the workbook the Excel stand-in saved (the folder emptied first: a
        // report may save under the name of an earlier one).
        internal static XLWorkbook Press(AddInHost host, string button, string dir = null)
        {
            dir = dir ?? Path.Combine(Path.GetTempPath(), "ExcelShown");
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(dir)) File.Delete(f);
            Ui.Run(() => HostRibbon.Button(host, button).PerformClick());
            string file = Directory.GetFiles(dir).Single();
            return new XLWorkbook(file);
        }

        // A roster (keypad, name, weight) for keypads 1-3 with weights 2, 0, 3, turned on; the motion weighted by it.
        private static void Roster()
        {
            string[] cols = { "Keypad", "Name", "Weight" }, names = { "Ann", "Bob", "Cy" }, weights = { "2", "0", "3" };
            for (int c = 1; c <= 3; c++) Db.Sql("INSERT INTO ST_RosterColumn (RC_ID, RC_Index, RC_Name) VALUES (@p0, @p0, @p1)", c, cols[c - 1]);
            for (int r = 1; r <= 3; r++)
            {
                Db.Sql("INSERT INTO ST_RosterRow (RR_ID, RR_Index) VALUES (@p0, @p0)", r);
                foreach (var v in new[] { Tuple.Create(1, r.ToString()), Tuple.Create(2, names[r - 1]), Tuple.Create(3, weights[r - 1]) })
                    Db.Sql("INSERT INTO ST_RosterValue (RR_ID, RC_ID, RV_Text) VALUES (@p0, @p1, @p2)", r, v.Item1, v.Item2);
                Db.Sql("UPDATE ST_Voter SET RR_ID=@p0 WHERE V_ID=@p0", r);
            }
            Db.Sql("INSERT INTO ST_TopicPar (TP_Name, TP_Value) VALUES ('RosterEnabled', '1')");
            Db.Sql("UPDATE ST_TopicPar SET TP_Value='Weight' WHERE T_ID='202' AND TP_Name='VoteRateCol'");
        }

        private Slide Insert(string button)
        {
            return Ui.Run(() =>
            {
                host.AddIn.PPTEdit.SlideEdit = host.Application.ActivePresentation.Slides[1];
                HostRibbon.Button(host, button).PerformClick();
                return host.AddIn.PPTEdit.SlideEdit;
            });
        }

        internal static string V(IXLWorksheet ws, string cell) { return ws.Cell(cell).GetString().Replace("\r\n", "\n"); }

        // Correct rate = correct answers / voters (1 of 3); the question report's percentages are of the responses (2).
        [Fact]
        public void CorrectRateAndQuestionReports()
        {
            IXLWorksheet ws = Press("btnReportCorrectRate").Worksheet("Correct Rate");
            Assert.Equal("1. Capital of France?\nCorrect Rate:33.33%", V(ws, "A5"));
            Assert.Equal(new[] { "Paris", "1", "1" }, new[] { V(ws, "C7"), V(ws, "H7"), V(ws, "H6") });
            Assert.Equal("2", V(ws, "H10"));
            ws = Press("btnReportQuestion").Worksheet("Question Report");
            // The title rows, written over merged rows; an unsaved presentation's name.
            Assert.Equal(new[] { HostRibbon.Button(host, "btnReportQuestion").Label, Ui.Run(() => host.Application.ActivePresentation.Name) },
                new[] { V(ws, "A1"), V(ws, "A2") });
            Assert.NotEqual("", V(ws, "A3"));
            Assert.Equal("Correct Rate: 33.33%", V(ws, "C6"));
            Assert.Equal(new[] { "1/A. Rome", "1", "0.5", "2" }, new[] { V(ws, "A8"), V(ws, "B8"), V(ws, "C8"), V(ws, "B12") });
            // An Order topic scored by option (score mode 1) with no option scores: its options score 0.
            Topic("204", "Order", 4, "Rank them", "", 1, "", "X", "Y");
            Db.Sql("UPDATE ST_TopicPar SET TP_Value='1' WHERE T_ID='204' AND TP_Name='ScoreMode'");
            Vote("204", 1, "2,1,", 0, 0, 9);
            ws = Press("btnReportQuestion").Worksheet("Question Report");
            IXLCell x = ws.CellsUsed().Single(c => c.GetString() == "1/A. X");
            Assert.Equal(new[] { "Score", "0" }, new[] { x.CellAbove().CellRight().GetString(), x.CellRight().GetString() });
        }

        // Ranks share a place on equal scores (10, 0, 0 gives 1, 2, 2); the anonymous motion shows no answer.
        [Fact]
        public void ScoreReportsRankWithTiesAndMaskAnonymousTopics()
        {
            IXLWorksheet ws = Press("btnReportScore").Worksheet("Score Report");
            Assert.Equal(new[] { "1", "10", "1", "2", "Anonymous" }, new[] { V(ws, "A6"), V(ws, "B6"), V(ws, "D6"), V(ws, "E6"), V(ws, "F6") });
            Assert.Equal(new[] { "2", "2" }, new[] { V(ws, "D7"), V(ws, "D8") });
            ws = Press("btnReportScore2").Worksheets.First();
            Assert.Equal(new[] { "2", "Anonymous", "2" }, new[] { V(ws, "B6"), V(ws, "C6"), V(ws, "D8") });
            Assert.NotEqual("0.00%", ws.Cell("C6").Style.NumberFormat.Format);
        }

        [Fact]
        public void VoterReports()
        {
            XLWorkbook wb = Press("btnReportVoter");
            IXLWorksheet ws = wb.Worksheet("Voter Report");
            Assert.Equal(new[] { "Score: 10", "Rank: 1/3", "Rank: 2/3", "Anonymous" }, new[] { V(ws, "C6"), V(ws, "C7"), V(ws, "C21"), V(ws, "B10") });
            ws = Press("btnReportVoterDetail").Worksheet("Voter Detail");
            Assert.Equal(new[] { "1.Rome\n2.Paris\n3.Berlin\n4.Madrid", "2", "2", "10" }, new[] { V(ws, "B9"), V(ws, "C9"), V(ws, "E9"), V(ws, "G9") });
            ws = Press("btnVoterDetailPV").Worksheet("Voter Detail PV");
            Assert.Equal(new[] { "Capital of France?", "1", "2", "Anonymous" }, new[] { V(ws, "A2"), V(ws, "A4"), V(ws, "B4"), V(ws, "E4") });
        }

        // Every press on Choice topics, by time, then grouped by keypad with its total score.
        [Fact]
        public void SelectCountReports()
        {
            IXLWorksheet ws = Press("btnSelectCountDetail").Worksheet("Select Count Detail");
            Assert.Equal(new[] { "1", "Paris", "10", "2", "Rome" }, new[] { V(ws, "C4"), V(ws, "F4"), V(ws, "G4"), V(ws, "C5"), V(ws, "F5") });
            ws = Press("btnSelectCountVoter").Worksheet("Select Count Voter");
            Assert.Equal(new[] { "Total Score:10", "1", "Total Score:0", "2" }, new[] { V(ws, "C3"), V(ws, "C5"), V(ws, "C7"), V(ws, "C9") });
        }

        // Vote results; with the roster on, the motion's counts are weighted by its column (voters 1 and 2 for: 2 + 0, voter 3 against: 3).
        [Fact]
        public void VoteResultsAndWeightedCounts()
        {
            IXLWorksheet ws = Press("btnVoteResult").Worksheet("2.Motion one");
            Assert.Equal(new[] { "Passed", "2", "1", "0" }, new[] { V(ws, "B3"), V(ws, "B6"), V(ws, "B7"), V(ws, "B9") });
            Roster();
            ws = Press("btnReportQuestion").Worksheet("Question Report");
            Assert.Equal(new[] { "Weighted Count", "2", "3", "5", "0.6" }, new[] { V(ws, "B15"), V(ws, "B16"), V(ws, "B17"), V(ws, "B19"), V(ws, "C17") });
            Assert.Equal("1", V(ws, "B23"));
        }

        // The templates' copies: Synthesis (a slide without votes scored from its tags) and the group survey cross-tab.
        [Fact]
        public void SynthesisAndGroupSurvey()
        {
            Slide sld = Insert("btnChoice");
            sld.Tags.Add("ARS_Choice_ScoreMode", "1");
            sld.Tags.Add("ARS_Choice_ScoreOption", "1=5,2=3");
            IXLWorksheet ws = Press("btnSynthesis", Path.Combine(AddInTree.AppDir, "Sessions")).Worksheet("Votes");
            Assert.True(Math.Abs((DateTime.ParseExact(V(ws, "H2"), "yyyy-MM-dd HH:mm:ss", null) - DateTime.Now).TotalMinutes) < 2);
            Assert.Equal(new[] { "1", "Capital of France?", "Choice", "1", "2", "10" }, new[] { V(ws, "M3"), V(ws, "M4"), V(ws, "N4"), V(ws, "D7"), V(ws, "M7"), V(ws, "N7") });
            Assert.Contains(ws.Row(6).CellsUsed(), c => c.GetString().Replace("\r\n", ",").Replace("\n", ",") == "5,3,0,0");
            ws = Press("btnGroupSurvey", Path.Combine(AddInTree.AppDir, "Resources", "TemReport")).Worksheets.First();
            Assert.Equal(new[] { "Your team", "Red\n(1)", "Blue\n(2)", "Rome", "1", "Madrid" }, new[] { V(ws, "E2"), V(ws, "E3"), V(ws, "F3"), V(ws, "B4"), V(ws, "D4"), V(ws, "B7") });
            Assert.Equal(new[] { "", "1", "1", "" }, new[] { V(ws, "E4"), V(ws, "F4"), V(ws, "E5"), V(ws, "F5") });
        }

        // The picture report: the slide and its vote detail window for each response slide.
        [Fact]
        public void QuestionReportWithPictures()
        {
            Insert("btnChoice");
            Assert.True(Press("btnReportQuestionPic").Worksheets.First().Pictures.Count >= 2);
        }

        // The operator's name is what follows the prompt in the operator slide's title.
        [Fact]
        public void OperatorNameFromTheOperatorSlide()
        {
            Slide sld = Insert("btnOperatorSlide");
            Ui.Run(() => sld.Shapes.Title.TextFrame.TextRange.Text = PPTOper.GetTitleSlide(ResponseType.OperatorSlide) + " Jane Roe");
            Assert.Equal("Jane Roe", Ui.Run(() => ARSClass.APanel.GetPptOperatorName()));
        }
    }

    // Each report on what a vote in the host saved: keypads 1-3 on a Choice question (correct answer B), a Vote motion
    // and a Group topic.
    public class ReportsAfterAVoteTests
    {
        [Fact]
        public void EachReportReadsTheVote()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Vote", "Group"))
            {
                string[][] presses = { new[] { "1,B", "2,A", "3,B" }, new[] { "1,A", "2,A", "3,B" }, new[] { "1,A", "2,B", "3,B" } };
                for (int i = 0; i < 3; i++)
                {
                    s.GoTo(4 + i);
                    s.SetTags("ResponsePara_NameMode", "1");
                    if (i == 0) s.SetTags("Choice_CorrectAnswer", "2", "Choice_ScoreRight", "10");
                    s.StartStop(true);
                    s.Press(3, presses[i]);
                    s.StartStop(false);
                }
                Ui.Run(() => s.Pres.SlideShowWindow.View.Exit());
                // The key cells of a report's sheet (its first without a name), saved where the report saves (dir in the tree).
                string[] Cells(string button, string sheet, string dir, params string[] cells)
                {
                    XLWorkbook wb = ReportTests.Press(s.Host, button, dir == null ? null : Path.Combine(AddInTree.AppDir, dir));
                    IXLWorksheet ws = sheet == null ? wb.Worksheets.First() : wb.Worksheet(sheet);
                    return cells.Select(c => ReportTests.V(ws, c)).ToArray();
                }
                // Percentages are of the person count (5): 2 correct of 5.
                Assert.Equal(new[] { "4. Please choose...\nCorrect Rate:40.00%", "2", "1" }, Cells("btnReportCorrectRate", null, null, "A5", "H7", "H14"));
                Assert.Equal(new[] { "Correct Rate: 40.00%", "2", "0.4", "2" }, Cells("btnReportQuestion", null, null, "C6", "B9", "C9", "B24"));
                Assert.True(ReportTests.Press(s.Host, "btnReportQuestionPic").Worksheets.First().Pictures.Count >= 3);
                Assert.Equal(new[] { "10", "3", "1", "2" }, Cells("btnReportScore", null, null, "B6", "D7", "D8", "G7"));
                Assert.Equal(new[] { "2", "1", "2" }, Cells("btnReportScore2", null, null, "B6", "B7", "D7"));
                Assert.Equal(new[] { "Score: 10", "Rank: 3/3", "2" }, Cells("btnReportVoter", null, null, "C6", "C14", "B24"));
                Assert.Equal(new[] { "2", "2", "10" }, Cells("btnReportVoterDetail", "Voter Detail", null, "C9", "E9", "G9"));
                Assert.Equal(new[] { "2", "1", "2" }, Cells("btnVoterDetailPV", null, null, "B4", "B5", "E6"));
                Assert.Equal(new[] { "10", "Option1", "0" }, Cells("btnSelectCountDetail", null, null, "G4", "F5", "G5"));
                Assert.Equal(new[] { "Total Score:10", "Total Score:0" }, Cells("btnSelectCountVoter", null, null, "C3", "C7"));
                Assert.Equal(new[] { "Passed", "2", "1", "2" }, Cells("btnVoteResult", null, null, "B3", "B6", "B7", "B9"));
                Assert.Equal(new[] { "2", "10", "2", "3" }, Cells("btnSynthesis", null, "Sessions", "M7", "N7", "Q8", "D9"));
                // The Choice question against the Group topic: option 2's keypads 1 and 3 are in groups 1 and 2.
                Assert.Equal(new[] { "Group1\n(1)", "1", "1", "1" }, Cells("btnGroupSurvey", null, "Resources/TemReport", "E3", "F4", "E5", "F5"));
            }
        }
    }
}
