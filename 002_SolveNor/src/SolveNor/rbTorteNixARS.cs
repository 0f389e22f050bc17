/*
 * The ribbon's code: on load it sets up the global state and the add-in, handles the active
 * presentation at once, and starts two timers. One timer opens the database of a newly active
 * presentation and resets the roster checkbox; the other refreshes the connection state. Buttons
 * made by AddButton carry a slide type, a label type or null in Tag, which the shared click
 * handlers cast back. The insert handler fills InsertSlideInfo and then calls PPTEdit.InsertSlide,
 * and the report buttons hand off to ReportEx.
 */
using System;
using GeneralLib;
using Microsoft.Office.Tools.Ribbon;

namespace SolveNor
{
    public partial class rbTorteNixARS
    {
        /// <summary>
        /// The presentation the check timer last handled. A tick does work only when the active
        /// presentation is not this same object, so switching presentations opens the database once
        /// per switch.
        /// </summary>
        Microsoft.Office.Interop.PowerPoint.Presentation ActivePres = null;

        private void rbTorteNixARS_Load(object sender, RibbonUIEventArgs e)
        {
            GlobalInfo.InitMain();
            Globals.TorteNixARSAddIn.AddinStartupInit();
            // The tick is called directly so the presentation already open at load gets its
            // database now, not after the first timer interval.
            tmrCheckActivePres_Tick(tmrCheckActivePres, EventArgs.Empty);
            tmrCheckActivePres.Start();
            tmrRefreshRibbon.Start();
            // Each button's Tag must hold a ResponseType here. A non-empty title from
            // PPTOper.GetTitle replaces the designer label, and an empty one keeps it.
            foreach (RibbonControl c in grpInsert.Items)
                if (PPTOper.GetTitle((ResponseType)c.Tag) != "") c.Label = PPTOper.GetTitle((ResponseType)c.Tag);
        }

        // The insert buttons: the slide types the code titles, the chart slides under their language keys.
        private void AddInsertButtons()
        {
            // names and types are parallel arrays, 19 entries each: the button at position i
            // inserts types[i], so both must keep the same order and length.
            string[] names = { "btnSignIn", "btnGroup", "btnChoice", "btnJudge", "btnOrder", "btnNumber", "btnText", "btnVote", "btnGrade", "btnScore", "btnPoll", "btnOperatorSlide",
                "btnRankVoter", "btnRankGroup", "btnRankChartGroupMVP", "btnSlideCompChart", "btnAnalyzeSlideGroup", "btnCurve", "btnCompVote" };
            ResponseType[] types = { ResponseType.SignIn, ResponseType.Group, ResponseType.Choice, ResponseType.Judge, ResponseType.Order, ResponseType.Number, ResponseType.Text,
                ResponseType.Vote, ResponseType.Grade, ResponseType.Score, ResponseType.Poll, ResponseType.OperatorSlide, ResponseType.ScoreRankChart, ResponseType.ScoreRankGroupChart,
                ResponseType.ScoreRankGroupMVP, ResponseType.SlideCompChart, ResponseType.SlideCompGroup, ResponseType.DynamicCurve, ResponseType.CompVote };
            for (int i = 0; i < names.Length; i++) AddButton(grpInsert, names[i], types[i].ToString(), types[i], btnInsertSlide_Click);
            // Every DataLabelType except the two group average-score tables gets a label button.
            // Its Tag is the enum's int value, which btnInsertLabel_Click casts back.
            foreach (DataLabelType t in Enum.GetValues(typeof(DataLabelType)))
                if (t != DataLabelType.AVGScoreTableGroup && t != DataLabelType.AVGScoreTableGroupDetail) AddButton(grpLabel, "btn" + t, t.ToString(), (int)t, btnInsertLabel_Click);
            AddButton(grpLabel, "btnChartSet", "Chart Settings", null, btnChartSet_Click);
            // The reports with no button of their own.
            AddButton(grpReport, "btnReportQuestionPic", "Question Report (Pictures)", null, (s, e) => ReportEx.ExportReportQuestionDetailPic(Globals.TorteNixARSAddIn.Application.ActivePresentation));
            AddButton(grpReport, "btnReportScore2", "Answer Report", null, (s, e) => ReportEx.ExportReportScore2("", ""));
            AddButton(grpReport, "btnVoteResult", "Vote Results", null, (s, e) => ReportEx.ExportVoteResult());
            AddButton(grpReport, "btnSynthesis", "Synthesis", null, (s, e) => ReportEx.ExportSynthesis());
            AddButton(grpReport, "btnGroupSurvey", "Group Survey", null, (s, e) => ReportEx.ExportGroupSurvey());
        }

        /// <summary>
        /// The click handler reads the Tag back; buttons whose handler needs no value pass null.
        /// </summary>
        private void AddButton(RibbonGroup group, string name, string label, object tag, RibbonControlEventHandler click)
        {
            RibbonButton b = Factory.CreateRibbonButton();
            b.Name = name;
            b.Label = label;
            b.Tag = tag;
            b.Click += click;
            group.Items.Add(b);
        }

        // Inserts a response slide of the button's type after the edit slide.
        private void btnInsertSlide_Click(object sender, RibbonControlEventArgs e)
        {
            ResponseType type = (ResponseType)((RibbonControl)sender).Tag;
            PPTEdit edit = Globals.TorteNixARSAddIn.PPTEdit;
            InsertSlideInfo.SlideMode = 0;
            // One past the edit slide, e.g. edit slide 3 gives index 4; with no edit slide,
            // int.MaxValue is passed instead.
            InsertSlideInfo.AddSlideIndex = edit.SlideEdit == null ? int.MaxValue : edit.SlideEdit.SlideIndex + 1;
            InsertSlideInfo.ResponseType = type;
            // SignIn and Judge get 2 options, Vote 3, and every other type 4. OptionText is built
            // from this count, so the count must be set first.
            InsertSlideInfo.OptionCount = type == ResponseType.SignIn || type == ResponseType.Judge ? 2 : type == ResponseType.Vote ? 3 : 4;
            InsertSlideInfo.OptionLimit = 0;
            InsertSlideInfo.OptionText = PPTOper.GetOptionText(type, InsertSlideInfo.OptionCount);
            InsertSlideInfo.TitleText = PPTOper.GetTitleSlide(type);
            // The new slide becomes the edit slide.
            edit.SlideEdit = edit.InsertSlide();
        }

        // Inserts or replaces the button's statistic label on the edit slide.
        private void btnInsertLabel_Click(object sender, RibbonControlEventArgs e)
        {
            // Without an edit slide the click does nothing.
            if (Globals.TorteNixARSAddIn.PPTEdit.SlideEdit != null)
                PPTOper.MenuInsertDataTab((int)((RibbonControl)sender).Tag, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);
        }

        // The edit slide's chart settings, as PanelSlide opens them (its panel has no height, so no button of its own).
        private void btnChartSet_Click(object sender, RibbonControlEventArgs e)
        {
            FrmChartSet frm = new FrmChartSet();
            frm.ShowDialog();
        }

        private void btnReportQuestion_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportReportQuestion(); }
        private void btnReportCorrectRate_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportReportCorrectRate(); }
        private void btnReportScore_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportReportScore(""); }
        private void btnReportVoter_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportReportVoter(); }
        // The voter detail is the voter report's second sheet, which ExportReportVoter builds with the first.
        private void btnReportVoterDetail_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportReportVoter(); }
        private void btnVoterDetailPV_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportVoterDetailScore(); }
        private void btnSelectCountDetail_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportSelectCountDetail(); }
        private void btnSelectCountVoter_Click(object sender, RibbonControlEventArgs e) { ReportEx.ExportSelectCountVoter(); }
        // A question against a Group question or a roster column, from the presentation's database
        // (the insert button named btnAnalyzeSlideGroup makes the chart slide of the same comparison).
        private void btnAnalyzeGroup_Click(object sender, RibbonControlEventArgs e) { new FrmAnalyzeSlideGroup().ShowDialog(); }

        // The presentation's database, its settings and a copy of the presentation, packed into the .arsz chosen.
        private void btnExportDB_Click(object sender, RibbonControlEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "ARS backup (*.arsz)|*.arsz";
            // A cancelled dialog leaves everything unchanged.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            PPTOper.Exportmdb(dlg.FileName, Globals.TorteNixARSAddIn.Application.ActivePresentation);
        }

        // An .arsz package: its database goes into the install's database folder and its presentation opens.
        private void btnImportDB_Click(object sender, RibbonControlEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "ARS backup (*.arsz)|*.arsz";
            // A cancelled dialog leaves everything unchanged.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            PPTOper.Importmdb(dlg.FileName, Globals.TorteNixARSAddIn.Application.ActivePresentation);
        }

        private void btnClearCurrentSlide_Click(object sender, RibbonControlEventArgs e)
        {
            // Without an edit slide the click does nothing.
            if (Globals.TorteNixARSAddIn.PPTEdit.SlideEdit != null) PPTOper.ClearCurrentSlide();
        }

        private void btnClearAllSlide_Click(object sender, RibbonControlEventArgs e) { PPTOper.ClearAllSlide(); }

        // Turns the roster of the presentation's database on or off.
        private void chkVoterEnabled_Click(object sender, RibbonControlEventArgs e)
        {
            GlobalInfo.response.EnableList = chkVoterEnabled.Checked;
            RosterList.RosterLoad.LoadRoster();
        }

        // Connects the add-in's own bases (BaseConnect, the bases of BaseList.ini).
        private void btnBaseConnect_Click(object sender, RibbonControlEventArgs e) { GlobalInfo.baseConnect.Connect(); }

        public void SetBaseConnectStatus(bool connected)
        {
            btnBaseConnect.Label = connected ? "Base connected" : "Base not connected";
        }

        // The active presentation changed: PPTEdit opens (or creates) its database.
        private void tmrCheckActivePres_Tick(object sender, EventArgs e)
        {
            // Once IsExitApp is set, ticks do nothing.
            if (Globals.TorteNixARSAddIn.IsExitApp) return;
            Microsoft.Office.Interop.PowerPoint.Presentation pres = null;
            try
            {
                // ActivePresentation throws when no presentation window is open; the empty catch
                // leaves pres null, so the tick just returns.
                pres = Globals.TorteNixARSAddIn.Application.ActivePresentation;
            }
            catch { }
            if (pres == null || pres == ActivePres) return;
            // ActivePres is set before the database is opened. A failing OpenPresDB is therefore
            // logged once and not retried on later ticks for the same presentation.
            ActivePres = pres;
            try
            {
                Globals.TorteNixARSAddIn.PPTEdit.OpenPresDB(pres);
                // After the database is opened, the roster checkbox is reset from a new
                // RosterList's RosterEnabled and the roster is reloaded.
                chkVoterEnabled.Checked = new RosterList().RosterEnabled;
                RosterList.RosterLoad.LoadRoster();
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the timer keeps running and the next
                // presentation switch is still handled.
                SystemLog.WriterLog(ex, "");
            }
        }

        private void tmrRefreshRibbon_Tick(object sender, EventArgs e)
        {
            if (Globals.TorteNixARSAddIn.IsExitApp) return;
            try
            {
                // Exceptions are logged and swallowed, so one failed refresh does not stop later
                // ticks.
                GlobalInfo.RefreshConnectState();
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }
    }
}
