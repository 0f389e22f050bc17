/*
 * Drives the add-in's edit task pane inside the hosted PowerPoint. Slides are inserted with ribbon
 * buttons, and a slide's panel is fetched by making that slide the edit slide. Controls found by
 * name are then changed as a user would change them. Each change is checked against the ARS_ tags
 * written on the slide or presentation, the shapes it alters, or the roster the add-in loads.
 * Dialogs opened by a control are looked up in Application.OpenForms and driven from there. Roster
 * rows are written straight to the database, and tests that switch the roster on switch it off
 * again at the end.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    // The edit task pane: the panel of the slide the host selects, on slides made by the ribbon.
    public class PanelTests : IClassFixture<HostFixture>
    {
        /// <summary>
        /// The fixture instance is shared by every test in this class, so slides and settings left
        /// by one test can still be there in the next.
        /// </summary>
        private readonly AddInHost host;
        public PanelTests(HostFixture f) { host = f.Host; }

        private PPTEdit Edit => host.AddIn.PPTEdit;

        private RibbonControl Ribbon(string name)
        {
            return HostRibbon.Control(host, name);
        }

        // Presses the insert button after edit (default slide 1) and selects the new slide, as the host's list does.
        private Slide Press(string button, Slide edit = null)
        {
            return Ui.Run(() =>
            {
                // Passing edit lets a test insert after a slide it made, such as the choice slide
                // that a vote slide later refers to.
                Edit.SlideEdit = edit ?? host.Application.ActivePresentation.Slides[1];
                ((RibbonButton)Ribbon(button)).PerformClick();
                return Edit.SlideEdit;
            });
        }

        /// <summary>
        /// Making sld the edit slide loads its panel. The cast throws if the slide got a panel of
        /// another type, and the result is null for a slide with no panel.
        /// </summary>
        private T Panel<T>(Slide sld) where T : UserControl
        {
            return Ui.Run(() => { Edit.SlideEdit = sld; return (T)Edit.Panel.PanelNow; });
        }

        /// <summary>
        /// Slide settings are stored as tags with the ARS_ prefix, which Tag adds to the key.
        /// </summary>
        private static string Tag(Slide s, string key) { return s.Tags["ARS_" + key]; }
        /// <summary>
        /// The option text shape is the one whose Id matches the ARS_Slide_OptionText_ShapeID tag.
        /// Its text is split on carriage returns, PowerPoint's paragraph separator.
        /// </summary>
        private static string[] Lines(Slide s) { return s.Shapes.Single(o => o.Id.ToString() == Tag(s, "Slide_OptionText_ShapeID")).TextFrame.TextRange.Text.Split('\r'); }

        // A roster of n rows (columns Keypad, Name, Class; row i: keypad i, P<i>, class A for even i, else B); 0 empties it.
        private void Roster(int n)
        {
            Ui.Run(() =>
            {
                DBOper db = GlobalInfo.DBOperation;
                // All three roster tables are emptied on every call, values before rows before
                // columns, so a call never adds to an earlier roster.
                foreach (string t in new[] { "ST_RosterValue", "ST_RosterRow", "ST_RosterColumn" }) db.ExecuteNonQuery("DELETE FROM " + t);
                if (n == 0) return;
                string[] cols = { "Keypad", "Name", "Class" };
                for (int c = 0; c < 3; c++) db.ExecuteNonQuery("INSERT INTO ST_RosterColumn (RC_Index, RC_Name) VALUES (" + (c + 1) + ", '" + cols[c] + "')");
                // The generated column ids are read back in RC_Index order, so ids[c] belongs to
                // cols[c].
                int[] ids = db.GetDataSet("SELECT RC_ID FROM ST_RosterColumn ORDER BY RC_Index").Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray();
                for (int i = 1; i <= n; i++)
                {
                    db.ExecuteNonQuery("INSERT INTO ST_RosterRow (RR_Index) VALUES (" + i + ")");
                    // MAX(RR_ID) is taken as the id of the row just inserted, which its three
                    // values then point to.
                    int rr = Convert.ToInt32(db.GetDataSet("SELECT MAX(RR_ID) FROM ST_RosterRow").Tables[0].Rows[0][0]);
                    // Worked example: for i = 4 the row holds 4, P4 and A; for i = 3 it holds 3,
                    // P3 and B.
                    string[] v = { i.ToString(), "P" + i, i % 2 == 0 ? "A" : "B" };
                    for (int c = 0; c < 3; c++) db.ExecuteNonQuery("INSERT INTO ST_RosterValue (RR_ID, RC_ID, RV_Text) VALUES (" + rr + ", " + ids[c] + ", '" + v[c] + "')");
                }
            });
        }

        private void SetRosterOn(bool on)
        {
            // A click toggles the checkbox, so it is clicked only when its state differs from the
            // one wanted.
            Ui.Run(() => { RibbonCheckBox chk = (RibbonCheckBox)Ribbon("chkVoterEnabled"); if (chk.Checked != on) chk.PerformClick(); });
            // Both the roster list and the response settings must report the wanted state.
            Assert.Equal(on, Ui.Run(() => new RosterList().RosterEnabled && GlobalInfo.response.EnableList));
        }

        [Fact]
        public void VotePanelSetsTheOptionCountAndFollowsTagChangesAndResponses()
        {
            Slide sld = Press("btnVote");
            PanelVote p = Panel<PanelVote>(sld);
            // The task pane must be visible, with the chart parameter control placed below the
            // vote panel.
            Assert.True(Ui.Run(() => host.Factory.CustomTaskPanes[0].Visible && Edit.Panel.ucChartPara.Top >= p.Bottom));
            Ui.Run(() => Ui.Get<RadioButton>(p, "rbtItem2").Checked = true);
            Assert.Equal("2", Tag(sld, "Vote_OptionCount"));
            Assert.Equal(new[] { "For", "Against" }, Lines(sld));
            // Text typed on the slide survives a count change made through ChangeData. Going to 3
            // keeps Yes and No and adds the third default line, Abstain.
            Ui.Run(() => { sld.Shapes.Single(o => o.Id.ToString() == Tag(sld, "Slide_OptionText_ShapeID")).TextFrame.TextRange.Text = "Yes\rNo"; Edit.Panel.ChangeData(TagKey.Vote_OptionCount, 3); });
            Assert.Equal("3", Tag(sld, "Vote_OptionCount"));
            Assert.Equal(new[] { "Yes", "No", "Abstain" }, Lines(sld));
            // Another vote slide with two options, then back: each keeps its count and its texts.
            Slide two = Press("btnVote");
            Ui.Run(() => Ui.Get<RadioButton>(Panel<PanelVote>(two), "rbtItem2").Checked = true);
            // Returning to the first slide must reuse the same panel instance p and show that
            // slide's own count of 3.
            Assert.True(Ui.Run(() => Panel<PanelVote>(sld) == p && Ui.Get<RadioButton>(p, "rbtItem3").Checked));
            Assert.Equal(new[] { "Yes", "No", "Abstain" }, Lines(sld));
            Assert.Equal("2", Tag(two, "Vote_OptionCount"));
            // A slide with responses is read-only.
            Ui.Run(() => two.Tags.Add("ARS_Responsed", "1"));
            // With ARS_Responsed set, the slide counts as read-only, so choosing three options
            // leaves the count tag at 2.
            Ui.Run(() => Ui.Get<RadioButton>(Panel<PanelVote>(two), "rbtItem3").Checked = true);
            Assert.True(Ui.Run(() => Edit.TagSet.ReadOnlyPPT));
            Assert.Equal("2", Tag(two, "Vote_OptionCount"));
            // The vote bar disables the panels during a show.
            Ui.Run(() => FrmVoteBar.PanelEnabled = false);
            Assert.False(Ui.Run(() => p.Enabled));
            // PanelEnabled is restored so that later tests in the same host do not find their
            // panels disabled.
            Ui.Run(() => FrmVoteBar.PanelEnabled = true);
        }

        [Fact]
        public void ResponseKeypadAndChartParametersWriteTheirTags()
        {
            Slide sld = Press("btnVote");
            PanelVote p = Panel<PanelVote>(sld);
            Ui.Run(() =>
            {
                // Index 1 on each of the three keypad combo boxes is stored as "1" in its
                // KeypadPara tag.
                Ui.Get<UcKeypadPara>(p, "ucKeypadPara").cboSubmitMode.SelectedIndex = 1;
                Ui.Get<ComboBox>(Ui.Get<UcKeypadPara>(p, "ucKeypadPara"), "cboOptionMode").SelectedIndex = 1;
                Ui.Get<ComboBox>(Ui.Get<UcKeypadPara>(p, "ucKeypadPara"), "cboSecrecyMode").SelectedIndex = 1;
                // Named, then anonymous (as a slide without the tag shows).
                Ui.Get<ComboBox>(Ui.Get<UcResponsePara>(p, "ucResponsePara"), "cboNameMode").SelectedIndex = 0;
                Ui.Get<ComboBox>(Ui.Get<UcResponsePara>(p, "ucResponsePara"), "cboNameMode").SelectedIndex = 1;
                Ui.Get<TextBox>(Ui.Get<UcResponsePara>(p, "ucResponsePara"), "txtTimer").Text = "00:45";
                // Percent base index 1 is stored as crResponse.
                Ui.Get<ComboBox>(Edit.Panel.ucChartPara, "cboPercentBase").SelectedIndex = 1;
            });
            Assert.Equal(new[] { "1", "1", "1", "0", "00:45", "crResponse" }, new[] { "KeypadPara_ModifyMode", "KeypadPara_OptionMode", "KeypadPara_SecrecyMode",
                "ResponsePara_NameMode", "ResponseTimer", "ChartPara_DataPercentBase" }.Select(k => Tag(sld, k)).ToArray());
            // The timer text is written to the ResponseTimer tag and also copied into the shape
            // named TIMER.
            Assert.Equal("00:45", sld.Shapes["TIMER"].TextFrame.TextRange.Text);
            // Option mode 1 must switch the option text to upper-case letter bullets.
            Assert.Equal(PpNumberedBulletStyle.ppBulletAlphaUCPeriod, sld.Shapes.Single(o => o.Id.ToString() == Tag(sld, "Slide_OptionText_ShapeID")).TextFrame.TextRange.ParagraphFormat.Bullet.Style);
            // Loading another slide and back shows the stored values.
            Press("btnChoice");
            // After another slide has been edited, reloading sld's panel must show sld's stored
            // submit mode and name mode.
            Assert.Equal(new[] { 1, 1 }, Ui.Run(() => { Panel<PanelVote>(sld); return new[] { Ui.Get<UcKeypadPara>(p, "ucKeypadPara").cboSubmitMode.SelectedIndex, Ui.Get<ComboBox>(Ui.Get<UcResponsePara>(p, "ucResponsePara"), "cboNameMode").SelectedIndex }; }));
        }

        [Fact]
        public void WhoCanVoteStoresAllChosenVotersOrAnEarlierResult()
        {
            // In six rows the class values run B, A, B, A, B, A. The value list must therefore
            // show B before A, since row 1 is in class B.
            Roster(6);
            SetRosterOn(true);
            Slide choice = Press("btnChoice");
            // The vote slide goes after the choice slide, whose result is used later as the
            // earlier result.
            Slide sld = Press("btnVote", choice);
            ComboBox cbo = Ui.Get<ComboBox>(Ui.Get<UcResponsePara>(Panel<PanelVote>(sld), "ucResponsePara"), "cboCanVote");
            // Chosen voters: the roster column Class, value A.
            Ui.Post(() => cbo.SelectedIndex = 1);
            FrmCanVoteVoterGroup vg = null;
            Ui.WaitFor(() => (vg = System.Windows.Forms.Application.OpenForms.OfType<FrmCanVoteVoterGroup>().FirstOrDefault()) != null);
            Ui.Run(() =>
            {
                // Column index 2 is Class, so its values fill clbValue.
                Ui.Get<ComboBox>(vg, "cboColumn").SelectedIndex = 2;
                CheckedListBox clb = Ui.Get<CheckedListBox>(vg, "clbValue");
                Assert.Equal(new[] { "B", "A" }, clb.Items.Cast<object>().Select(o => o.ToString()));
                clb.SetItemChecked(1, true);
                Ui.Call(vg, "btnOK_Click");
            });
            Ui.WaitFor(() => Tag(sld, "ResponsePara_CanVote") == "cvPerson");
            // The stored group is the column name, then the checked value, then an empty third
            // entry.
            Assert.Equal(new[] { "Class", "A", "" }, new[] { "", "1", "2" }.Select(i => Tag(sld, "ResponsePara_CanVoteGroup" + i)));
            // An earlier result: the choice slide's options 1 and 3; cancelling the next dialog keeps it.
            Ui.Post(() => cbo.SelectedIndex = 2);
            FrmCanVoteSlideResult sr = null;
            Ui.WaitFor(() => (sr = System.Windows.Forms.Application.OpenForms.OfType<FrmCanVoteSlideResult>().FirstOrDefault()) != null);
            Ui.Run(() =>
            {
                ListView lvw = Ui.Get<ListView>(sr, "lvwOption");
                Assert.Equal(4, lvw.Items.Count);
                // Checking items 0 and 2 stores the choice slide's id followed by options 1 and 3,
                // with an empty fourth entry.
                lvw.Items[0].Checked = lvw.Items[2].Checked = true;
                Ui.Call(sr, "btnOK_Click");
            });
            Ui.WaitFor(() => Tag(sld, "ResponsePara_CanVote") == "cvTopic");
            Assert.Equal(new[] { choice.SlideID.ToString(), "1", "3", "" }, new[] { "", "1", "2", "3" }.Select(i => Tag(sld, "ResponsePara_CanVoteGroup" + i)));
            Ui.Post(() => cbo.SelectedIndex = 1);
            Ui.WaitFor(() => (vg = System.Windows.Forms.Application.OpenForms.OfType<FrmCanVoteVoterGroup>().FirstOrDefault()) != null);
            // Closing the voter group dialog without OK must set the combo box back to the earlier
            // result and keep the cvTopic tag.
            Ui.Run(() => vg.Close());
            Ui.WaitFor(() => cbo.SelectedIndex == 2);
            Assert.Equal("cvTopic", Tag(sld, "ResponsePara_CanVote"));
            // Index 0, everyone, stores cvAll, and the tag is checked straight after with no
            // dialog handled.
            Ui.Run(() => cbo.SelectedIndex = 0);
            Assert.Equal("cvAll", Tag(sld, "ResponsePara_CanVote"));
            // The roster is switched off so it does not affect later tests.
            SetRosterOn(false);
        }

        [Fact]
        public void SignInPanelSetsModeTextsPagingAndMakesCodesFromTheRoster()
        {
            Slide sld = Press("btnSignIn");
            PanelSignIn p = Panel<PanelSignIn>(sld);
            Ui.Run(() =>
            {
                // Mode index 2 is stored as "2" and shows pnlM30. Page size index 1 is stored as
                // "2".
                Ui.Get<ComboBox>(p, "cboSignInMode").SelectedIndex = 2;
                Ui.Get<TextBox>(p, "txtSignInOk").Text = "Here";
                Ui.Get<TextBox>(p, "txtSignInNot").Text = "Away";
                Ui.Get<ComboBox>(p, "cboNumOnePage").SelectedIndex = 1;
                Ui.Get<NumericUpDown>(p, "numAutoPageTime").Value = 30;
            });
            Assert.Equal(new[] { "2", "Here", "Away", "2", "30" }, new[] { "SignIn_Mode", "SingIn_TextOK", "SingIn_TextNot", "SignIn_NumOnePage", "SignIn_AutoPageTime" }.Select(k => Tag(sld, k)));
            // In this mode the chart parameter control sits exactly 6 pixels below the panel.
            Assert.True(Ui.Run(() => Ui.Get<Panel>(p, "pnlM30").Visible && Edit.Panel.ucChartPara.Top == p.Bottom + 6));
            // An empty roster makes no codes.
            Roster(0);
            // The empty roster is reloaded before codes are made, so the presentation's code tag
            // ends empty.
            Ui.Run(() => { RosterList.RosterLoad.LoadRoster(); Ui.Call(p, "btnCreateUIDAsc_Click"); });
            Assert.Equal("", host.Application.ActivePresentation.Tags["ARS_SignInUIDRandom"]);
            // 130 rows: 125 distinct codes, in order or shuffled; the keypad column is cleared.
            Roster(130);
            SetRosterOn(true);
            Ui.Run(() => Ui.Call(p, "btnCreateUIDAsc_Click"));
            string[] asc = host.Application.ActivePresentation.Tags["ARS_SignInUIDRandom"].Split('|');
            Assert.Equal(125, asc.Distinct().Count());
            // In the ordered list, row 1 gets 11A, row 2 gets 11B and row 125 gets 55E. Rows 126
            // to 130 get no code.
            Assert.Equal(new[] { "11A=1", "11B=2", "55E=125" }, new[] { asc[0], asc[1], asc[124] });
            Ui.Run(() => Ui.Call(p, "btnCreateUIDRnd_Click"));
            string[] rnd = host.Application.ActivePresentation.Tags["ARS_SignInUIDRandom"].Split('|');
            // The shuffled list holds the same set of codes as the ordered one, but as a whole it
            // must differ from it.
            Assert.Equal(asc.Select(o => o.Split('=')[0]).OrderBy(o => o), rnd.Select(o => o.Split('=')[0]).OrderBy(o => o));
            Assert.NotEqual(asc, rnd);
            Assert.True(Ui.Run(() => RosterList.RosterLoad.Rows.All(r => r.Cells[0] == "")));
            // Code mode lists the roster's columns; the chosen one is stored; clearing empties the keypad column.
            Roster(3);
            Ui.Run(() => { Panel<PanelSignIn>(sld); Ui.Get<ComboBox>(p, "cboSignInMode").SelectedIndex = 1; });
            ComboBox field = Ui.Get<ComboBox>(p, "cboFieldSignInCode");
            // Item 0 of the field list is not a roster column. The remaining items are the
            // roster's columns without Keypad.
            Assert.Equal(new[] { "Name", "Class" }, Ui.Run(() => field.Items.Cast<object>().Skip(1).Select(o => o.ToString()).ToArray()));
            Ui.Run(() => field.SelectedIndex = 2);
            Assert.Equal("Class", Tag(sld, "SignIn_CodeField"));
            Ui.Run(() => PanelSignIn.ClearSignInCodeData());
            // Clearing keeps all three rows and their names and empties only column 0.
            Assert.True(Ui.Run(() => RosterList.RosterLoad.Rows.Count == 3 && RosterList.RosterLoad.Rows.All(r => r.Cells[0] == "" && r.Cells[1] != "")));
            SetRosterOn(false);
        }

        [Fact]
        public void ComparisonPanelsStoreTheirSlidesAndDropDeletedOnes()
        {
            Slide a = Press("btnChoice"), b = Press("btnJudge", a);
            Slide cc = Press("btnSlideCompChart", b);
            PanelSlideCompChart pc = Panel<PanelSlideCompChart>(cc);
            // Items read "index. title". The item for a is found by that prefix, and b is the next
            // item because b was inserted straight after a.
            Ui.Run(() => { pc.cboSlide1.SelectedIndex = pc.cboSlide1.Items.Cast<object>().ToList().FindIndex(o => o.ToString().StartsWith(a.SlideIndex + ". ")); pc.cboSlide2.SelectedIndex = pc.cboSlide1.SelectedIndex + 1; });
            Assert.Equal(a.SlideID + "," + b.SlideID, Tag(cc, "SlideCompChartIds"));
            // A stored id of a deleted slide is dropped.
            Ui.Run(() => cc.Tags.Add("ARS_SlideCompChartIds", a.SlideID + ",99999"));
            // GetSlideCompIds keeps only the ids of slides that still exist, so 99999 is dropped.
            // The reloaded panel then shows no second slide.
            Assert.Equal(new[] { a.SlideID }, Ui.Run(() => PanelSlideCompChart.GetSlideCompIds(cc)));
            Assert.Equal(-1, Ui.Run(() => { Panel<PanelSlideCompChart>(cc); return pc.cboSlide2.SelectedIndex; }));
            // Group comparison: the first choice slide and group by default, the invert box kept.
            Slide grp = Press("btnGroup"), cg = Press("btnAnalyzeSlideGroup", grp);
            PanelSlideCompGroup pg = Panel<PanelSlideCompGroup>(cg);
            // Group comparison ids are stored wrapped in single quotes. A fresh slide defaults to
            // the first choice slide and to grp.
            Assert.StartsWith("'", Tag(cg, "SlideCompGroupSlideID"));
            Assert.Equal("'" + grp.SlideID + "'", Tag(cg, "SlideCompGroupGroupID"));
            Ui.Run(() => Ui.Get<CheckBox>(pg, "chkInvert").Checked = true);
            Assert.Equal("1", Tag(cg, "SlideCompInvert"));
            // SlideEdit is moved to grp first, so the panel of cg is loaded again; it must be the
            // same pg with the box still checked.
            Assert.True(Ui.Run(() => { Edit.SlideEdit = grp; return Panel<PanelSlideCompGroup>(cg) == pg && Ui.Get<CheckBox>(pg, "chkInvert").Checked; }));
            // Score comparison: three boxes, 0 for a blank one.
            Slide sc = Press("btnScore"), cv = Press("btnCompVote", sc);
            PanelSlideCompVote pv = Panel<PanelSlideCompVote>(cv);
            Ui.Run(() => pv.cboSlide2.SelectedIndex = pv.cboSlide2.Items.Count - 1);
            // Only the second box is set, so the first and third are stored as 0 on either side of
            // its slide id.
            Assert.Matches("^0,[0-9]+,0$", Tag(cv, "SlideCompVoteIds"));
        }

        [Fact]
        public void OperatorPlainAndOtherSlidesGetTheirPanels()
        {
            // An operator slide gets PanelOperator and a choice slide gets PanelSlide. Slide 1
            // gets no panel, and the chart parameter control is then hidden.
            Assert.IsType<PanelOperator>(Panel<PanelOperator>(Press("btnOperatorSlide")));
            Assert.IsType<PanelSlide>(Panel<UserControl>(Press("btnChoice")));
            Assert.Null(Panel<UserControl>(host.Application.ActivePresentation.Slides[1]));
            Assert.False(Ui.Run(() => Edit.Panel.ucChartPara.Visible));
        }
    }
}
