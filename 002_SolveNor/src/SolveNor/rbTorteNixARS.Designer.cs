namespace SolveNor
{
    partial class rbTorteNixARS : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        public rbTorteNixARS()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
            AddInsertButtons();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabTorteNixARS = this.Factory.CreateRibbonTab();
            this.grpBase = this.Factory.CreateRibbonGroup();
            this.btnBaseConnect = this.Factory.CreateRibbonButton();
            this.chkVoterEnabled = this.Factory.CreateRibbonCheckBox();
            this.grpReport = this.Factory.CreateRibbonGroup();
            this.grpInsert = this.Factory.CreateRibbonGroup();
            this.grpLabel = this.Factory.CreateRibbonGroup();
            this.btnReportQuestion = this.Factory.CreateRibbonButton();
            this.btnReportCorrectRate = this.Factory.CreateRibbonButton();
            this.btnReportScore = this.Factory.CreateRibbonButton();
            this.btnReportVoter = this.Factory.CreateRibbonButton();
            this.btnReportVoterDetail = this.Factory.CreateRibbonButton();
            this.btnVoterDetailPV = this.Factory.CreateRibbonButton();
            this.btnSelectCountDetail = this.Factory.CreateRibbonButton();
            this.btnSelectCountVoter = this.Factory.CreateRibbonButton();
            this.grpBackup = this.Factory.CreateRibbonGroup();
            this.btnExportDB = this.Factory.CreateRibbonButton();
            this.btnImportDB = this.Factory.CreateRibbonButton();
            this.btnClearCurrentSlide = this.Factory.CreateRibbonButton();
            this.btnClearAllSlide = this.Factory.CreateRibbonButton();
            this.btnAnalyzeGroup = this.Factory.CreateRibbonButton();
            this.tmrCheckActivePres = new System.Windows.Forms.Timer(this.components);
            this.tmrRefreshRibbon = new System.Windows.Forms.Timer(this.components);
            this.tabTorteNixARS.SuspendLayout();
            this.grpBase.SuspendLayout();
            this.grpReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTorteNixARS
            // 
            this.tabTorteNixARS.Groups.Add(this.grpBase);
            this.tabTorteNixARS.Groups.Add(this.grpReport);
            this.tabTorteNixARS.Groups.Add(this.grpInsert);
            this.tabTorteNixARS.Groups.Add(this.grpLabel);
            this.tabTorteNixARS.Groups.Add(this.grpBackup);
            this.tabTorteNixARS.Label = "TorteNix ARS";
            this.tabTorteNixARS.Name = "tabTorteNixARS";
            // 
            // grpBase
            // 
            this.grpBase.Items.Add(this.btnBaseConnect);
            this.grpBase.Items.Add(this.chkVoterEnabled);
            this.grpBase.Label = "Base";
            this.grpBase.Name = "grpBase";
            // 
            // btnBaseConnect
            // 
            this.btnBaseConnect.Label = "Base not connected";
            this.btnBaseConnect.Name = "btnBaseConnect";
            this.btnBaseConnect.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnBaseConnect_Click);
            // 
            // chkVoterEnabled
            // 
            this.chkVoterEnabled.Label = "Roster";
            this.chkVoterEnabled.Name = "chkVoterEnabled";
            this.chkVoterEnabled.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.chkVoterEnabled_Click);
            // 
            // grpReport
            // 
            this.grpReport.Items.Add(this.btnReportQuestion);
            this.grpReport.Items.Add(this.btnReportCorrectRate);
            this.grpReport.Items.Add(this.btnReportScore);
            this.grpReport.Items.Add(this.btnReportVoter);
            this.grpReport.Items.Add(this.btnReportVoterDetail);
            this.grpReport.Items.Add(this.btnVoterDetailPV);
            this.grpReport.Items.Add(this.btnSelectCountDetail);
            this.grpReport.Items.Add(this.btnSelectCountVoter);
            this.grpReport.Items.Add(this.btnAnalyzeGroup);
            this.grpReport.Label = "Report";
            this.grpReport.Name = "grpReport";
            // 
            // grpInsert
            // 
            this.grpInsert.Label = "Insert";
            this.grpInsert.Name = "grpInsert";
            // 
            // grpLabel
            // 
            this.grpLabel.Label = "Labels";
            this.grpLabel.Name = "grpLabel";
            // 
            // btnReportQuestion
            // 
            this.btnReportQuestion.Label = "Question Report";
            this.btnReportQuestion.Name = "btnReportQuestion";
            this.btnReportQuestion.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReportQuestion_Click);
            // 
            // btnReportCorrectRate
            // 
            this.btnReportCorrectRate.Label = "Correct Rate";
            this.btnReportCorrectRate.Name = "btnReportCorrectRate";
            this.btnReportCorrectRate.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReportCorrectRate_Click);
            // 
            // btnReportScore
            // 
            this.btnReportScore.Label = "Score Report";
            this.btnReportScore.Name = "btnReportScore";
            this.btnReportScore.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReportScore_Click);
            // 
            // btnReportVoter
            // 
            this.btnReportVoter.Label = "Voter Report";
            this.btnReportVoter.Name = "btnReportVoter";
            this.btnReportVoter.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReportVoter_Click);
            // 
            // btnReportVoterDetail
            // 
            this.btnReportVoterDetail.Label = "Voter Detail";
            this.btnReportVoterDetail.Name = "btnReportVoterDetail";
            this.btnReportVoterDetail.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnReportVoterDetail_Click);
            // 
            // btnVoterDetailPV
            // 
            this.btnVoterDetailPV.Label = "Voter Detail PV";
            this.btnVoterDetailPV.Name = "btnVoterDetailPV";
            this.btnVoterDetailPV.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnVoterDetailPV_Click);
            // 
            // btnSelectCountDetail
            // 
            this.btnSelectCountDetail.Label = "Select Count Detail";
            this.btnSelectCountDetail.Name = "btnSelectCountDetail";
            this.btnSelectCountDetail.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSelectCountDetail_Click);
            // 
            // btnSelectCountVoter
            // 
            this.btnSelectCountVoter.Label = "Select Count Voter";
            this.btnSelectCountVoter.Name = "btnSelectCountVoter";
            this.btnSelectCountVoter.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnSelectCountVoter_Click);
            // 
            // grpBackup
            // 
            this.grpBackup.Items.Add(this.btnExportDB);
            this.grpBackup.Items.Add(this.btnImportDB);
            this.grpBackup.Items.Add(this.btnClearCurrentSlide);
            this.grpBackup.Items.Add(this.btnClearAllSlide);
            this.grpBackup.Label = "Data";
            this.grpBackup.Name = "grpBackup";
            // 
            // btnExportDB
            // 
            this.btnExportDB.Label = "Export Data";
            this.btnExportDB.Name = "btnExportDB";
            this.btnExportDB.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnExportDB_Click);
            // 
            // btnImportDB
            // 
            this.btnImportDB.Label = "Import Data";
            this.btnImportDB.Name = "btnImportDB";
            this.btnImportDB.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnImportDB_Click);
            // 
            // btnClearCurrentSlide
            // 
            this.btnClearCurrentSlide.Label = "Clear Slide Results";
            this.btnClearCurrentSlide.Name = "btnClearCurrentSlide";
            this.btnClearCurrentSlide.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnClearCurrentSlide_Click);
            // 
            // btnClearAllSlide
            // 
            this.btnClearAllSlide.Label = "Clear All Results";
            this.btnClearAllSlide.Name = "btnClearAllSlide";
            this.btnClearAllSlide.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnClearAllSlide_Click);
            // 
            // btnAnalyzeGroup
            // 
            this.btnAnalyzeGroup.Label = "Group Analysis";
            this.btnAnalyzeGroup.Name = "btnAnalyzeGroup";
            this.btnAnalyzeGroup.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.btnAnalyzeGroup_Click);
            // 
            // tmrCheckActivePres
            // 
            this.tmrCheckActivePres.Interval = 500;
            this.tmrCheckActivePres.Tick += new System.EventHandler(this.tmrCheckActivePres_Tick);
            // 
            // tmrRefreshRibbon
            // 
            this.tmrRefreshRibbon.Interval = 5000;
            this.tmrRefreshRibbon.Tick += new System.EventHandler(this.tmrRefreshRibbon_Tick);
            // 
            // rbTorteNixARS
            // 
            this.Name = "rbTorteNixARS";
            this.RibbonType = "Microsoft.PowerPoint.Presentation";
            this.Tabs.Add(this.tabTorteNixARS);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.rbTorteNixARS_Load);
            this.tabTorteNixARS.ResumeLayout(false);
            this.tabTorteNixARS.PerformLayout();
            this.grpBase.ResumeLayout(false);
            this.grpBase.PerformLayout();
            this.grpReport.ResumeLayout(false);
            this.grpReport.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabTorteNixARS;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpBase;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnBaseConnect;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox chkVoterEnabled;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpReport;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpInsert;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpLabel;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReportQuestion;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReportCorrectRate;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReportScore;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReportVoter;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnReportVoterDetail;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnVoterDetailPV;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelectCountDetail;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnSelectCountVoter;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpBackup;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnExportDB;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnImportDB;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnClearCurrentSlide;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnClearAllSlide;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton btnAnalyzeGroup;
        internal System.Windows.Forms.Timer tmrCheckActivePres;
        internal System.Windows.Forms.Timer tmrRefreshRibbon;
    }
}
