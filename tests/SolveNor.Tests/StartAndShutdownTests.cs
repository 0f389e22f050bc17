using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using PowerPointHost;
using Tests.Shared;
using Xunit;

namespace SolveNor.Tests
{
    /// <summary>
    /// No shared fixture here: each test starts its own host, since the tests stop it or close the
    /// presentation.
    /// </summary>
    public class StartAndShutdownTests
    {
        private static AddInHost Start()
        {
            AddInHost host = new AddInHost(AddInTree.AppDir);
            Ui.Run(() => host.Start());
            return host;
        }

        private static string[] Columns(DBOper db, string table)
        {
            // "where 1=0" returns no rows, only the table's columns.
            DataTable t = db.GetDataSet("select * from " + table + " where 1=0").Tables[0];
            return t.Columns.Cast<DataColumn>().Select(o => o.ColumnName).ToArray();
        }

        [Fact]
        public void StartGivesThePresentationItsUpgradedDatabaseAndReadsSystemIni()
        {
            AddInHost host = Start();
            try
            {
                Presentation pres = host.Application.ActivePresentation;
                // The presentation's tag names its database file in DataBaseDir.
                string dbName = pres.Tags["ARS_PPT_DBName"];
                Assert.True(File.Exists(Path.Combine(AddInTree.DataBaseDir, dbName)), dbName);
                Assert.Equal(dbName, GlobalInfo.DBName);
                Assert.Contains("R_Score", Columns(GlobalInfo.DBOperation, "ST_Response2"));
                Assert.Equal(AddInTree.AutoPageWaitTime, GlobalInfo.sysConfig.AutoPageWaitTime);
            }
            finally
            {
                Ui.Run(() => host.Stop());
            }
        }

        // PowerPoint's current slide, the first until another is picked, is the edit slide: the end of the show runs through.
        [Fact]
        public void AShowEndsWithNoSlidePicked()
        {
            AddInHost host = Start();
            try
            {
                Presentation pres = host.Application.ActivePresentation;
                // The show is started, moved on a slide and ended. No vote bar may remain
                // afterwards.
                Ui.Run(() => { pres.SlideShowSettings.Run(); pres.SlideShowWindow.View.Next(); pres.SlideShowWindow.View.Exit(); });
                Assert.Null(host.AddIn.PPTShow.FrmVoteBar);
            }
            finally
            {
                Ui.Run(() => host.Stop());
            }
        }

        [Fact]
        public void ShutdownDeletesTheDatabasesOfClosedPresentations()
        {
            AddInHost host = Start();
            Presentation pres = host.Application.ActivePresentation;
            string db = Path.Combine(AddInTree.DataBaseDir, pres.Tags["ARS_PPT_DBName"]);
            Assert.True(File.Exists(db));
            // The presentation is closed before Stop, so Stop finds its database unused and
            // deletes it.
            Ui.Run(() => { pres.Close(); host.Stop(); });
            Assert.False(File.Exists(db));
        }

        [Fact]
        public void UpdateDBCanRunTwiceOnOneDatabase()
        {
            // A copy of the template is upgraded so the template itself stays unchanged. An
            // earlier copy is overwritten.
            string copy = Path.Combine(AddInTree.AppDir, "Resources", "DBTemp", "twice.mdb");
            File.Copy(GlobalInfo.ACCESS_DATASOUREMODE, copy, true);
            DBOper db = new DBOper();
            db.OpenConn(copy, "");
            try
            {
                GlobalInfo.UpdateDB(db);
                // A second upgrade must add neither a second R_Score column nor a second Text
                // topic type.
                GlobalInfo.UpdateDB(db);
                Assert.Equal(1, Columns(db, "ST_Response2").Count(o => o == "R_Score"));
                Assert.Single(db.GetDataSet("SELECT TT_ID FROM ST_TopicType WHERE (TT_ID='Text')").Tables[0].Rows);
            }
            finally
            {
                db.CloseConn();
            }
        }

        [Fact]
        public void AppDirComesFromTheManifestValue()
        {
            string appDir = Path.GetFullPath(AddInTree.AppDir);
            Assert.EndsWith("\\SolveNor\\", GlobalInfo.GetAppWorkDir());
            Assert.Equal(appDir, Path.GetFullPath(GlobalInfo.APP_DIR));
        }
    }
}
