using System;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    // One host for the class: the add-in started as the host example does.
    public class HostFixture : IDisposable
    {
        /// <summary>
        /// One host serves every test in a class, so each test restores the shared state it
        /// changes.
        /// </summary>
        public AddInHost Host = new AddInHost(AddInTree.AppDir);
        public HostFixture() { Ui.Run(() => Host.Start()); }
        public void Dispose() { Ui.Run(() => Host.Stop()); }
    }

    public class SlideInsertTests : IClassFixture<HostFixture>
    {
        private readonly AddInHost host;
        public SlideInsertTests(HostFixture f) { host = f.Host; }

        private PPTEdit Edit => host.AddIn.PPTEdit;

        // Selects slide 1 as the host's slide list does, presses the ribbon button and gives the edit slide.
        private Slide Press(string button, Slide edit = null)
        {
            return Ui.Run(() =>
            {
                Edit.SlideEdit = edit ?? host.Application.ActivePresentation.Slides[1];
                HostRibbon.Button(host, button).PerformClick();
                return Edit.SlideEdit;
            });
        }

        private static string Tag(Slide s, string key) { return s.Tags["ARS_" + key]; }
        private static bool Has(Slide s, string name) { return s.Shapes.Any(o => o.Name == name); }
        private static string[] Lines(Shape s) { return s.TextFrame.TextRange.Text.Split('\r'); }
        /// <summary>
        /// Single throws unless the stored shape id matches exactly one shape.
        /// </summary>
        private static Shape OptionText(Slide s) { return s.Shapes.Single(o => o.Id.ToString() == Tag(s, "Slide_OptionText_ShapeID")); }

        [Fact]
        public void ChoiceAndVoteSlidesGetTypeTitleOptionTextAndLabelsAfterTheEditSlide()
        {
            Slide sld = Press("btnChoice");
            // Slide 1 was the edit slide, so the new slide is inserted at index 2.
            Assert.Equal(2, sld.SlideIndex);
            Assert.Equal("Choice", Tag(sld, "ResponseType"));
            Assert.Equal("4", Tag(sld, "Choice_OptionCount"));
            Assert.Equal("Please choose...", sld.Shapes.Title.TextFrame.TextRange.Text);
            Shape opt = OptionText(sld);
            Assert.Equal(new[] { "Option1", "Option2", "Option3", "Option4" }, Lines(opt));
            Assert.Equal(PpNumberedBulletStyle.ppBulletArabicPeriod, opt.TextFrame.TextRange.ParagraphFormat.Bullet.Style);
            // The tag keeps the same lines joined with "\r\n", while the shape separates them with
            // '\r'.
            Assert.Equal(string.Join("\r\n", Lines(opt)), Tag(sld, "Slide_OptionText"));
            Assert.True(Has(sld, "TIMER") && Has(sld, "DUENO") && Has(sld, "VOTENO"));
            sld.Tags.Add("ARS_Choice_CorrectAnswer", "1,3");
            Assert.Equal("1,3", Ui.Run(() => Edit.GetSlideCorrectAnswer(sld, ResponseType.Choice)));
            Slide vote = Press("btnVote");
            Assert.Equal(new[] { "For", "Against", "Abstain" }, Lines(OptionText(vote)));
            Assert.Equal("3", Tag(vote, "Vote_OptionCount"));
            Assert.Equal("Vote", Ui.Run(() => host.Ribbons[0].Tabs[0].Groups.SelectMany(g => g.Items).Single(b => b.Name == "btnVote").Label));
        }

        [Fact]
        public void NumberAndTextSlidesGetTheRankTableAndNoOptionText()
        {
            Slide num = Press("btnNumber");
            Assert.True(Has(num, "NumberTemp") && Has(num, "ARS_TableNumberRank"));
            // A slide without option text still has the id tag, set to an empty string.
            Assert.Equal("", Tag(num, "Slide_OptionText_ShapeID"));
            Assert.Equal("Please enter a number", num.Shapes.Title.TextFrame.TextRange.Text);
            Slide text = Press("btnText");
            Assert.Equal("Text", Tag(text, "ResponseType"));
            Assert.True(Has(text, "ARS_TableNumberRank") && !Has(text, "NumberTemp"));
        }

        // A fresh presentation's roster has its keypad column (RC_Index 1), which heads the MVP table's name column.
        [Fact]
        public void TeamMvpSlideGetsItsTableOnAFreshPresentation()
        {
            Table t = Press("btnRankChartGroupMVP").Shapes["ARS_TableGroupMVP"].Table;
            // The table is 11 rows by 4 columns. Column 3 is headed by the roster's keypad column
            // name.
            Assert.Equal(new[] { 11, 4 }, new[] { t.Rows.Count, t.Columns.Count });
            Assert.Equal("Keypad", t.Cell(1, 3).Shape.TextFrame.TextRange.Text);
        }

        [Fact]
        public void PollSlideGetsTheRankingTable()
        {
            Slide sld = Press("btnPoll");
            Table t = sld.Shapes["ARS_TablePollRank"].Table;
            Assert.Equal(11, t.Rows.Count);
            Assert.Equal("Candidate ID", t.Cell(1, 2).Shape.TextFrame.TextRange.Text);
            Assert.Equal("Others", t.Cell(11, 1).Shape.TextFrame.TextRange.Text);
            Assert.False(Has(sld, "pic"));
        }

        [Fact]
        public void ScoreSlideGetsTheAverageLabelAndNoChart()
        {
            Slide sld = Press("btnScore");
            Assert.Equal("Score", Tag(sld, "ResponseType"));
            Assert.True(Has(sld, "AVGSCORE") && Has(sld, "TIMER"));
            Assert.False(Has(sld, "DUENO") || Has(sld, "pic") || Has(sld, "optionText"));
        }

        [Fact]
        public void SignInSlideIsAPieWithTwoLines()
        {
            Slide sld = Press("btnSignIn");
            Assert.Equal("ctPie", Tag(sld, "ChartPara_Type"));
            Assert.Equal(new[] { "Signed in", "Not signed in" }, Lines(OptionText(sld)));
            Assert.Equal("Please sign in", sld.Shapes.Title.TextFrame.TextRange.Text);
        }

        [Fact]
        public void ChartSlidesAreTitledByTheRibbonKeysAndDrawTheChartPicture()
        {
            Slide cv = Press("btnCompVote");
            Assert.Equal("CompVote", Tag(cv, "ResponseType"));
            Assert.True(Has(cv, "ARS_TableCompVote"));
            Slide sld = Press("btnAnalyzeSlideGroup");
            Assert.Equal("SlideCompGroup", Tag(sld, "ResponseType"));
            Assert.Equal("Group Comparison", sld.Shapes.Title.TextFrame.TextRange.Text);
            Slide choice = Press("btnChoice");
            foreach (Slide s in new[] { sld, choice })
            {
                Shape pic = s.Shapes["pic"];
                // Every chart picture is placed at 200, 100 with a size of 400 by 400.
                Assert.Equal(new[] { 200f, 100f, 400f, 400f }, new[] { pic.Left, pic.Top, pic.Width, pic.Height });
                Assert.Equal("True", Tag(s, "IsExistChart"));
                Assert.Equal("400", Tag(s, "Picture_Width_Column"));
            }
        }

        [Fact]
        public void ModifyOptionTextFollowsTheCountAndTheLetterMode()
        {
            Slide sld = Press("btnVote");
            Ui.Run(() =>
            {
                // Option mode 1 means letter bullets. Going down to 2 drops "Abstain", and going
                // back to 3 restores it.
                Edit.TagSet.SetValue(TagKey.KeypadPara_OptionMode, 1);
                Edit.ModifyOptionText(2);
            });
            Shape opt = OptionText(sld);
            Assert.Equal(new[] { "For", "Against" }, Lines(opt));
            Assert.Equal(PpNumberedBulletStyle.ppBulletAlphaUCPeriod, opt.TextFrame.TextRange.ParagraphFormat.Bullet.Style);
            Ui.Run(() => Edit.ModifyOptionText(3));
            Assert.Equal(new[] { "For", "Against", "Abstain" }, Lines(opt));
        }

        [Fact]
        public void ReplacingALabelKeepsItsPlaceAndTheRowIsCentred()
        {
            Slide sld = Press("btnChoice");
            Shape old = sld.Shapes["VOTENO"];
            Ui.Run(() => { old.Top = 300; old.Width = 150; });
            // With sld as the edit slide, this button replaces VOTENO and keeps its top and width.
            Press("btnVOTENOPV", sld);
            Assert.False(Has(sld, "VOTENO"));
            Shape now = sld.Shapes["VOTENOPV"];
            Assert.Equal(new[] { 300f, 150f }, new[] { now.Top, now.Width });
            Shape[] row = new[] { "DUENO", "VOTENOPV" }.Select(n => sld.Shapes[n]).ToArray();
            // The labels are 5 apart and centred as a row. For a 720 wide slide with widths 100
            // and 150: total 255, so the left edge is (720 - 255) / 2 = 232.5.
            float total = row.Sum(o => o.Width) + 5;
            Assert.Equal((sld.Master.Width - total) / 2, row[0].Left, 2);
            Assert.Equal(row[0].Left + row[0].Width + 5, row[1].Left, 2);
        }
    }
}
