/*
 * Tests exporting and importing a vote package (an .arsz zip) and clearing vote results, against
 * the add-in run by AddInHost on AddInTree's install. VotedBackup is built once as the class
 * fixture: it votes on a Choice slide and exports the package through the ribbon. The export test
 * reads that package, and the import tests feed it or a hand-made zip back through btnImportDB on
 * their own host, which they stop in finally. PressWithFile drives the file dialog and any message
 * box by reflection. Every step touching the add-in runs on the shared UI thread through Ui.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using ICSharpCode.SharpZipLib.Zip;
using PowerPointHost;
using Tests.Shared;
using Xunit;
using Slide = Microsoft.Office.Interop.PowerPoint.Slide;

namespace SolveNor.Tests
{
    /// <summary>A vote on a Choice slide (keypads 1-3: A, B, A) beside a comparison-chart slide, exported through the ribbon.</summary>
    public class VotedBackup
    {
        /// <summary>
        /// The package sits in its own fresh folder; its entries are named after the file, so "vote
        /// backup" reappears in the export test.
        /// </summary>
        public readonly string Arsz = Path.Combine(Path.GetTempPath(), "arsz-" + Guid.NewGuid().ToString("N"), "vote backup.arsz");
        public readonly string DBName;
        public readonly int ChoiceID;

        public VotedBackup()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Arsz));
            using (VoteShow s = new VoteShow(false, "Choice", "SlideCompChart"))
            {
                // Slide 4 is the Choice slide; keypads 1 to 3 answer A, B and A, so A gets 2
                // answers and B gets 1.
                s.GoTo(4);
                s.StartStop(true);
                s.Press(3, "1,A", "2,B", "3,A");
                s.StartStop(false);
                // The slide ID and the presentation's database name are read while the
                // presentation is still open; the tests use them to find the slide and its
                // database later.
                ChoiceID = Ui.Run(() => s.Shown.SlideID);
                DBName = Ui.Run(() => s.Pres.Tags["ARS_PPT_DBName"]);
                Ui.Run(() => s.Pres.SlideShowWindow.View.Exit());
                BackupTests.PressWithFile(s.Host, "btnExportDB", Arsz);
            }
        }
    }

    /// <summary>
    /// IClassFixture builds one VotedBackup for the whole class and passes it to each test
    /// instance.
    /// </summary>
    public class BackupTests : IClassFixture<VotedBackup>
    {
        private readonly VotedBackup backup;
        public BackupTests(VotedBackup b) { backup = b; }

        // Presses a ribbon button that asks for a file, types the path into its file dialog and presses Save/Open, as a user does;
        // the text of a message box that the button shows then (closed as a user does), else null.
        internal static string PressWithFile(AddInHost host, string button, string path)
        {
            // Mono's file dialog opens on the desktop folder and stops on a message when there is none.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // Post lets the test thread keep going while the click's handler waits on the modal
            // dialog; done turns true only once the handler has returned.
            bool done = false;
            Ui.Post(() => { HostRibbon.Button(host, button).PerformClick(); done = true; });
            Form form = null;
            // The file dialog is shown as a form of type DialogForm; 20 seconds are allowed for it
            // to open.
            Ui.WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null, 20000);
            Ui.Run(() =>
            {
                // The form's private owner field holds the FileDialog; its private name box and
                // Save/Open button are then used as a user would use them.
                object dlg = Ui.Get<object>(form, "owner");
                FieldInfo name = typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance);
                FieldInfo ok = typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance);
                ((ComboBox)name.GetValue(dlg)).Text = path;
                ((Button)ok.GetValue(dlg)).PerformClick();
            });
            Form box = null;
            // Stops waiting when the handler has finished (no message) or a message box is open;
            // once done holds, box stays null and the result is null.
            Ui.WaitFor(() => done || (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, 20000);
            if (box == null) return null;
            // Closing the box lets the handler return; waiting for done keeps the next step from
            // starting while the handler is still running.
            string text = Ui.Run(() => Ui.Get<string>(box, "msgbox_text"));
            Ui.Run(() => box.Close());
            Ui.WaitFor(() => done);
            return text;
        }

        private static string Entry(ZipFile zip, string name)
        {
            using (StreamReader r = new StreamReader(zip.GetInputStream(zip.GetEntry(name)))) return r.ReadToEnd();
        }

        // The database under the package's name, the ini naming the presentation's database, and the presentation with its votes' tags.
        [Fact]
        public void ExportPacksTheDatabaseItsNameAndThePresentation()
        {
            string copy = Path.Combine(Path.GetDirectoryName(backup.Arsz), "copy.pptx");
            using (ZipFile zip = new ZipFile(backup.Arsz))
            {
                // Sorted, so the check does not depend on the order of the entries in the zip.
                Assert.Equal(new[] { "vote backup.ini", "vote backup.mdb", "vote backup.pptx" }, zip.Cast<ZipEntry>().Select(o => o.Name).OrderBy(o => o));
                Assert.Contains("DBName=" + backup.DBName, Entry(zip, "vote backup.ini"));
                // The presentation is written out and opened by a new Application so that its tags
                // can be read as they were packed.
                File.WriteAllText(copy, Entry(zip, "vote backup.pptx"));
            }
            var pres = new Microsoft.Office.Interop.PowerPoint.Application().Presentations.Open(copy);
            // The voted slide is found by the ID saved in the fixture; ARS_Responsed "1" marks it
            // as voted.
            Assert.Equal(new[] { backup.DBName, "1" }, new[] { pres.Tags["ARS_PPT_DBName"], pres.Slides.FindBySlideID(backup.ChoiceID).Tags["ARS_Responsed"] });
        }

        // An export that fails (the presentation names no database) says so, and leaves no package.
        [Fact]
        public void AFailedExportSaysSo()
        {
            string arsz = Path.Combine(Path.GetDirectoryName(backup.Arsz), "failed.arsz");
            AddInHost host = new AddInHost(AddInTree.AppDir);
            Ui.Run(() => host.Start());
            try
            {
                // With the database tag removed, the export must show a non-empty message and
                // write no package.
                Ui.Run(() => host.Application.ActivePresentation.Tags.Delete("ARS_PPT_DBName"));
                Assert.NotEmpty(PressWithFile(host, "btnExportDB", arsz));
                Assert.False(File.Exists(arsz));
            }
            finally { Ui.Run(() => host.Stop()); }
        }

        // The package in an install whose database folder does not hold the presentation's database.
        [Fact]
        public void ImportIntoAFreshInstallBringsBackTheVotes()
        {
            // Emptying the database folder of the shared install means the votes can only come
            // back from the package.
            foreach (string f in Directory.GetFiles(AddInTree.DataBaseDir)) File.Delete(f);
            AddInHost host = new AddInHost(AddInTree.AppDir);
            Ui.Run(() => host.Start());
            try
            {
                PressWithFile(host, "btnImportDB", backup.Arsz);
                Assert.Equal(new[] { backup.DBName }, Ui.Run(() => host.Application.Presentations.Select(p => p.Tags["ARS_PPT_DBName"]).ToArray()));
                Assert.Equal(backup.DBName, GlobalInfo.DBName);
                // Three rows: one for each keypad that answered in the fixture.
                Assert.Equal(3, Ui.Run(() => GlobalInfo.DBOperation.GetDataSet("SELECT * FROM ST_Response WHERE T_ID=?", backup.ChoiceID.ToString()).Tables[0].Rows.Count));
                // The comparison chart of the voted slide, and the question report.
                Slide comp = Ui.Run(() => host.Application.ActivePresentation.Slides[5]);
                // Pointing the comparison chart at the Choice slide and building it gives A = 2
                // (keypads 1 and 3), B = 1 and 0 for the other two options.
                Ui.Run(() => { comp.Tags.Add("ARS_SlideCompChartIds", backup.ChoiceID.ToString()); host.AddIn.PPTEdit.InitChart(true, comp, false, false); });
                Assert.Equal(new[] { 2.0, 1, 0, 0 }, host.AddIn.PPTShow.SlideChart.YValues[0]);
                string shown = Path.Combine(Path.GetTempPath(), "ExcelShown");
                Directory.CreateDirectory(shown);
                // The listing taken before the click lets Except(before) find the report file it
                // writes; Single requires exactly one new file.
                string[] before = Directory.GetFiles(shown);
                Ui.Run(() => HostRibbon.Button(host, "btnReportQuestion").PerformClick());
                IXLWorksheet ws = new XLWorkbook(Directory.GetFiles(shown).Except(before).Single()).Worksheet("Question Report");
                // B8 and B9 hold the same counts as the chart, 2 and 1.
                Assert.Equal(new[] { "2", "1" }, new[] { ws.Cell("B8").GetString(), ws.Cell("B9").GetString() });
            }
            finally { Ui.Run(() => host.Stop()); }
        }

        // Entries that would land beside the backup template and in the database folder are left out; the rest unpacks.
        [Fact]
        public void ImportLeavesOutEntriesThatLeaveItsFolder()
        {
            // Each entry holds the same ini text naming slip.mdb. Unpacked into BackupTemp, the
            // first entry would land in SystemConfig beside Backup.ini and the second in the
            // database folder.
            string zipPath = Path.Combine(Path.GetDirectoryName(backup.Arsz), "slip.arsz"), config = Path.Combine(AddInTree.AppDir, "Resources", "SystemConfig");
            using (ZipOutputStream z = new ZipOutputStream(File.Create(zipPath)))
                foreach (string name in new[] { "../Backup.ini", "../../DataBase/slip.mdb", "note.txt" })
                {
                    byte[] b = Encoding.ASCII.GetBytes("[Backup]\nDBName=slip.mdb\n");
                    z.PutNextEntry(new ZipEntry(name));
                    z.Write(b, 0, b.Length);
                }
            // Read before the import, so the assert can show that the template was left as it was.
            string template = File.ReadAllText(Path.Combine(config, "Backup.ini"));
            AddInHost host = new AddInHost(AddInTree.AppDir);
            Ui.Run(() => host.Start());
            try
            {
                PressWithFile(host, "btnImportDB", zipPath);
                Assert.True(File.Exists(Path.Combine(config, "BackupTemp", "note.txt")));
                Assert.Equal(template, File.ReadAllText(Path.Combine(config, "Backup.ini")));
                Assert.False(File.Exists(Path.Combine(AddInTree.DataBaseDir, "slip.mdb")));
            }
            finally { Ui.Run(() => host.Stop()); }
        }

        /// <summary>
        /// The number of responses stored for the slide, counted by its slide ID.
        /// </summary>
        private static int Answers(Slide sld)
        {
            return Ui.Run(() => GlobalInfo.DBOperation.GetDataSet("SELECT * FROM ST_Response WHERE T_ID=?", sld.SlideID.ToString()).Tables[0].Rows.Count);
        }

        // Keypads 1 and 2 answer A and B on each of the slides, then the show ends.
        private static void Vote(VoteShow s, params int[] slides)
        {
            foreach (int i in slides)
            {
                // Each slide is voted in turn while the show runs, and the show is exited only
                // after the last one.
                s.GoTo(i);
                s.StartStop(true);
                s.Press(2, "1,A", "2,B");
                s.StartStop(false);
            }
            Ui.Run(() => s.Pres.SlideShowWindow.View.Exit());
        }

        [Fact]
        public void ClearSlideResultsEmptiesTheEditSlideOnly()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Judge"))
            {
                Vote(s, 4, 5);
                Slide a = Ui.Run(() => s.Pres.Slides[4]), b = Ui.Run(() => s.Pres.Slides[5]);
                // Only slide a is the edit slide; slide b keeps its two answers, its ARS_Responsed
                // tag and, by contrast, shows what was cleared on a.
                Ui.Run(() => { s.Host.AddIn.PPTEdit.SlideEdit = a; s.RibbonButton("btnClearCurrentSlide").PerformClick(); });
                Assert.Equal(new[] { "0", "0", "1" }, Ui.Run(() => new[] { a.Tags["ARS_Responsed"], a.Tags["ARS_Slide_IsResponsed"], b.Tags["ARS_Responsed"] }));
                Assert.EndsWith(":0", Ui.Run(() => a.Shapes["VOTENO"].TextFrame.TextRange.Text));
                Assert.Equal(new[] { 0, 2 }, new[] { Answers(a), Answers(b) });
                // Clearing also removes the slide's ST_Topic row, not only its responses.
                Assert.Equal(0, Ui.Run(() => GlobalInfo.DBOperation.GetDataSet("SELECT * FROM ST_Topic WHERE T_ID=?", a.SlideID.ToString()).Tables[0].Rows.Count));
            }
        }

        // Every slide, whichever is the edit slide: the votes, and an Order slide's option lines sorted by its result go back to their order.
        [Fact]
        public void ClearAllResultsEmptiesEverySlide()
        {
            using (VoteShow s = new VoteShow(false, "Choice", "Judge", "Order"))
            {
                Vote(s, 4, 5);
                Slide[] v = Ui.Run(() => new[] { s.Pres.Slides[4], s.Pres.Slides[5], s.Pres.Slides[6] });
                Microsoft.Office.Interop.PowerPoint.Shape opt = Ui.Run(() => PPTOper.GetOptionTextLinkShape(v[2]));
                string order = Ui.Run(() => opt.TextFrame.TextRange.Text);
                Ui.Run(() =>
                {
                    // Slide 6 is the Order slide and is never voted; its tags and swapped first
                    // two lines imitate options that have been sorted by result.
                    v[2].Tags.Add("ARS_Order_ScoreMode", "1");
                    v[2].Tags.Add("ARS_Order_SortResult", "2,1,3,4");
                    string[] lines = PPTOper.GetShapeOptionText(opt);
                    opt.TextFrame.TextRange.Text = PPTOper.FormatShapeOptionText(new[] { "2. " + lines[1], "1. " + lines[0], "3. " + lines[2], "4. " + lines[3] });
                    // The edit slide is set to slide 1, which holds no vote, to show that clearing
                    // all does not depend on it.
                    s.Host.AddIn.PPTEdit.SlideEdit = s.Pres.Slides[1];
                    s.RibbonButton("btnClearAllSlide").PerformClick();
                });
                Assert.Equal(new[] { "0", "0" }, Ui.Run(() => new[] { v[0].Tags["ARS_Responsed"], v[1].Tags["ARS_Responsed"] }));
                Assert.Equal(new[] { 0, 0 }, new[] { Answers(v[0]), Answers(v[1]) });
                // The sort tag is emptied and the option lines go back to the text read before the
                // swap.
                Assert.Equal(new[] { "", order }, Ui.Run(() => new[] { v[2].Tags["ARS_Order_SortResult"], opt.TextFrame.TextRange.Text }));
            }
        }
    }
}
