/*
 * Checks the chart of response slides through the hosted add-in. Each test inserts slides with
 * ribbon buttons, sets chart tags on a slide and redraws it. It then checks the settings dialog,
 * the colours of the chart's points or series, or the labels and values the chart worked out from
 * saved responses. Responses are written straight to the database through Db and deleted in a
 * finally block, so other tests in the same fixture find no votes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GeneralLib;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Tests.Shared;
using Xunit;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace SolveNor.Tests
{
    // The chart picture of response slides: its settings dialog, its colours and the chart slides' data.
    public class ChartTests : IClassFixture<HostFixture>
    {
        private readonly AddInHost host;
        public ChartTests(HostFixture f) { host = f.Host; }

        private PPTEdit Edit => host.AddIn.PPTEdit;
        private ManageChart Chart => host.AddIn.PPTShow.SlideChart;

        /// <summary>
        /// Slide 1 is made the edit slide before each click, so every insert starts from the same
        /// place. The edit slide after the click is returned as the new slide.
        /// </summary>
        private Slide Press(string button)
        {
            return Ui.Run(() =>
            {
                Edit.SlideEdit = host.Application.ActivePresentation.Slides[1];
                HostRibbon.Button(host, button).PerformClick();
                return Edit.SlideEdit;
            });
        }

        /// <summary>
        /// Rebuilds the chart for sld, so Chart.XValue, Chart.YValues and Chart.MsChart reflect the
        /// slide's current tags and the database.
        /// </summary>
        private void Redraw(Slide sld) { Ui.Run(() => Edit.InitChart(true, sld, false, false)); }

        // A vote as it is saved: the topic, the voter of a keypad and the answer with its score.
        private static void SaveVote(int voterId, string keypad, string topicId, string result, double score)
        {
            // The topic and voter inserts are guarded by NOT EXISTS, so a second call with the
            // same topic or voter adds only another response row.
            Db.Sql("INSERT INTO ST_Topic (T_ID, TT_ID, T_Index, T_Title) SELECT @p0, 'Choice', 1, 'Q' WHERE NOT EXISTS (SELECT 1 FROM ST_Topic WHERE T_ID=@p0)", topicId);
            Db.Sql("INSERT INTO ST_Voter (V_ID, V_KeypadID) SELECT @p0, @p1 WHERE NOT EXISTS (SELECT 1 FROM ST_Voter WHERE V_ID=@p0)", voterId, keypad);
            Db.Sql("INSERT INTO ST_Response (T_ID, V_ID, R_KeypadID, R_Result, R_Speed, R_Correct, R_Score) VALUES (@p0, @p1, @p2, @p3, 1, 1, @p4)", topicId, voterId, keypad, result, score);
        }

        private static void ClearVotes()
        {
            Db.Sql("DELETE FROM ST_Response");
            Db.Sql("DELETE FROM ST_Voter");
            Db.Sql("DELETE FROM ST_Topic");
        }

        [Fact]
        public void ChartSetDialogShowsAndWritesTheEditSlidesSettings()
        {
            Slide sld = Press("btnChoice");
            // Colour tag 2 is the third colour. The dialog must show it in its third swatch, while
            // the first swatch keeps the default.
            sld.Tags.Add("ARS_ChartPara_Color_2", Color.Red.ToArgb().ToString());
            Exception err = null;
            // Any exception from the click is stored in err. The wait below then ends on a failure
            // as well as when the dialog appears.
            Ui.Post(() => { try { HostRibbon.Button(host, "btnChartSet").PerformClick(); } catch (Exception e) { err = e; } });
            FrmChartSet frm = null;
            Ui.WaitFor(() => (frm = Application.OpenForms.OfType<FrmChartSet>().FirstOrDefault()) != null || err != null);
            Assert.Null(err);
            Ui.Run(() =>
            {
                Assert.Equal((int)ChartTypes.ctColumn, Ui.Get<ComboBox>(frm, "cboChartType").SelectedIndex);
                FlowLayoutPanel colors = Ui.Get<FlowLayoutPanel>(frm, "pnlColors");
                Assert.Equal(Color.Red.ToArgb(), colors.Controls[2].BackColor.ToArgb());
                Assert.Equal(GlobalInfo.ChartColors[0].ToArgb(), colors.Controls[0].BackColor.ToArgb());
                Ui.Get<ComboBox>(frm, "cboChartType").SelectedIndex = (int)ChartTypes.ctBar;
                // OK must write the chosen type as its enum name and a tag for every colour,
                // defaults included. It must also leave exactly one shape named pic on the slide.
                Ui.Call(frm, "btnOK_Click");
            });
            Ui.WaitFor(() => !Application.OpenForms.OfType<FrmChartSet>().Any());
            Assert.Null(err);
            Assert.Equal("ctBar", sld.Tags["ARS_ChartPara_Type"]);
            Assert.Equal(GlobalInfo.ChartColors[0].ToArgb().ToString(), sld.Tags["ARS_ChartPara_Color_0"]);
            Assert.Equal(1, sld.Shapes.Count(o => o.Name == "pic"));
        }

        [Fact]
        public void SlideTagColoursReachTheChart()
        {
            Slide sld = Press("btnChoice");
            sld.Tags.Add("ARS_ChartPara_Color_1", Color.Red.ToArgb().ToString());
            Redraw(sld);
            // A choice slide has one series of four points, and colour tag 1 colours only the
            // second point.
            var pts = Chart.MsChart.Series.Single().Points;
            Assert.Equal(4, pts.Count);
            Assert.Equal(Color.Red.ToArgb(), pts[1].Color.ToArgb());
            Assert.Equal(GlobalInfo.ChartColors[0].ToArgb(), pts[0].Color.ToArgb());
            // Two series (slide comparison): one colour per series.
            Slide a = Press("btnChoice"), b = Press("btnVote");
            // On a comparison slide the colour tags apply per series rather than per point, so tag
            // 1 colours the second series.
            Slide comp = Press("btnSlideCompChart");
            comp.Tags.Add("ARS_SlideCompChartIds", a.SlideID + "," + b.SlideID);
            comp.Tags.Add("ARS_ChartPara_Color_1", Color.Blue.ToArgb().ToString());
            Redraw(comp);
            Assert.Equal(2, Chart.MsChart.Series.Count);
            Assert.Equal(Color.Blue.ToArgb(), Chart.MsChart.Series[1].Color.ToArgb());
            Assert.Equal(GlobalInfo.ChartColors[0].ToArgb(), Chart.MsChart.Series[0].Color.ToArgb());
        }

        [Fact]
        public void ChartSlidesDrawFromTheDatabase()
        {
            // A ranking slide with no responses has no x labels but still gets its pic shape.
            // XValue may be null, so it is replaced with an empty array before the check.
            Slide rank = Press("btnRankVoter");
            Assert.Equal("ScoreRankChart", rank.Tags["ARS_ResponseType"]);
            Assert.Empty(Chart.XValue ?? new string[0]);
            Assert.Contains(rank.Shapes.Cast<Microsoft.Office.Interop.PowerPoint.Shape>(), o => o.Name == "pic");
            Slide a = Press("btnChoice"), b = Press("btnChoice");
            // The finally block clears the vote tables even when an assertion fails.
            try
            {
                // Worked example: keypad 12 scores 2 on a and 1 on b, 3 in all; keypad 15 scores 5
                // on a. Ranked by total, highest first, this gives 15 with 5, then 12 with 3.
                SaveVote(1, "12", a.SlideID.ToString(), "1,", 2);
                SaveVote(1, "12", b.SlideID.ToString(), "3,", 1);
                SaveVote(2, "15", a.SlideID.ToString(), "1,3,", 5);
                Redraw(rank);
                Assert.Equal(new[] { "15", "12" }, Chart.XValue);
                Assert.Equal(new[] { 5.0, 3.0 }, Chart.YValues.Single());
                Slide comp = Press("btnSlideCompChart");
                comp.Tags.Add("ARS_SlideCompChartIds", a.SlideID + "," + b.SlideID);
                Redraw(comp);
                // Results list the chosen options, each followed by a comma. On a, "1," and "1,3,"
                // count option 1 twice and option 3 once; on b, "3," counts option 3 once. Each
                // slide gives one row of YValues.
                Assert.Equal(new[] { "Option1", "Option2", "Option3", "Option4" }, Chart.XValue);
                Assert.Equal(new[] { 2.0, 0, 1, 0 }, Chart.YValues[0]);
                Assert.Equal(new[] { 0, 0, 1.0, 0 }, Chart.YValues[1]);
                Assert.Empty(Ui.Run(() => Edit.GetRankGroupMVPData(rank))); // no roster: no groups
            }
            finally { ClearVotes(); }
        }
    }
}
