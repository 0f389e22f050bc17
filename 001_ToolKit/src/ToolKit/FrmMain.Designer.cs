namespace ToolKit
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.cboLan = new System.Windows.Forms.ComboBox();
            this.lblLan = new System.Windows.Forms.Label();
            this.tssBaseConnect = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssBaseChannel = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.tssKeypadZone = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabBase = new System.Windows.Forms.TabPage();
            this.grpKeypadZone = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblKeypadZoneTo = new System.Windows.Forms.Label();
            this.lblKeypadZoneFrom = new System.Windows.Forms.Label();
            this.lblKeypadZoneToLB = new System.Windows.Forms.Label();
            this.lblKeypadZoneFromLB = new System.Windows.Forms.Label();
            this.grpBaseConnect = new System.Windows.Forms.GroupBox();
            this.cboComPort = new System.Windows.Forms.ComboBox();
            this.txtConnectBaseID = new System.Windows.Forms.TextBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.btnDisConnect = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.lblConnectBaseIDP = new System.Windows.Forms.Label();
            this.grpBuzzerMode = new System.Windows.Forms.GroupBox();
            this.rbtBuzzerModeOff = new System.Windows.Forms.RadioButton();
            this.rbtBuzzerModeOn = new System.Windows.Forms.RadioButton();
            this.grpBaseChannel = new System.Windows.Forms.GroupBox();
            this.lblBaseChannel = new System.Windows.Forms.Label();
            this.grpBaseID = new System.Windows.Forms.GroupBox();
            this.numEdit = new System.Windows.Forms.NumericUpDown();
            this.lblBaseID = new System.Windows.Forms.Label();
            this.tabKeypad = new System.Windows.Forms.TabPage();
            this.grpKeypadPowerOff = new System.Windows.Forms.GroupBox();
            this.btnKeypadPowerOff = new System.Windows.Forms.Button();
            this.grpKeypadIDWrite = new System.Windows.Forms.GroupBox();
            this.numOffTimeSet = new System.Windows.Forms.NumericUpDown();
            this.numKeypadIDSet = new System.Windows.Forms.NumericUpDown();
            this.lblOffTimeSet = new System.Windows.Forms.Label();
            this.lblKeypadIDRead = new System.Windows.Forms.Label();
            this.lblKeypadIDSet = new System.Windows.Forms.Label();
            this.btnKeypadIDDown = new System.Windows.Forms.Button();
            this.btnKeypadIDUp = new System.Windows.Forms.Button();
            this.btnKeypadWriteStop = new System.Windows.Forms.Button();
            this.btnKeypadWriteStart = new System.Windows.Forms.Button();
            this.grpKeypadInfo = new System.Windows.Forms.GroupBox();
            this.dgvKeypadInfo = new System.Windows.Forms.DataGridView();
            this.colKeyParName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colKeyParValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnKeypadReadStop = new System.Windows.Forms.Button();
            this.btnKeypadReadStart = new System.Windows.Forms.Button();
            this.tabKeypadTest = new System.Windows.Forms.TabPage();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblBaseConnState = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.pnlBaseRadioButton = new System.Windows.Forms.Panel();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon();
            this.menuMain = new System.Windows.Forms.ContextMenuStrip();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStripMain.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabBase.SuspendLayout();
            this.grpKeypadZone.SuspendLayout();
            this.grpBaseConnect.SuspendLayout();
            this.grpBuzzerMode.SuspendLayout();
            this.grpBaseChannel.SuspendLayout();
            this.grpBaseID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numEdit)).BeginInit();
            this.tabKeypad.SuspendLayout();
            this.grpKeypadPowerOff.SuspendLayout();
            this.grpKeypadIDWrite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffTimeSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKeypadIDSet)).BeginInit();
            this.grpKeypadInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvKeypadInfo)).BeginInit();
            this.menuMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboLan
            // 
            this.cboLan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cboLan.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLan.FormattingEnabled = true;
            this.cboLan.Location = new System.Drawing.Point(739, 5);
            this.cboLan.Name = "cboLan";
            this.cboLan.Size = new System.Drawing.Size(110, 20);
            this.cboLan.TabIndex = 0;
            this.cboLan.SelectedIndexChanged += new System.EventHandler(this.cboLan_SelectedIndexChanged);
            // 
            // lblLan
            // 
            this.lblLan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLan.Location = new System.Drawing.Point(667, 9);
            this.lblLan.Name = "lblLan";
            this.lblLan.Size = new System.Drawing.Size(66, 15);
            this.lblLan.TabIndex = 1;
            this.lblLan.Text = "Language";
            this.lblLan.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblLan.Visible = false;
            // 
            // tssBaseConnect
            // 
            this.tssBaseConnect.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tssBaseConnect.Name = "tssBaseConnect";
            this.tssBaseConnect.Size = new System.Drawing.Size(83, 17);
            this.tssBaseConnect.Text = "基站 1 已连接";
            this.tssBaseConnect.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tssBaseChannel
            // 
            this.tssBaseChannel.Name = "tssBaseChannel";
            this.tssBaseChannel.Size = new System.Drawing.Size(51, 17);
            this.tssBaseChannel.Text = "频点：1";
            this.tssBaseChannel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // statusStripMain
            // 
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssBaseConnect,
            this.tssBaseChannel,
            this.tssKeypadZone});
            this.statusStripMain.Location = new System.Drawing.Point(0, 514);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Size = new System.Drawing.Size(858, 22);
            this.statusStripMain.SizingGrip = false;
            this.statusStripMain.TabIndex = 2;
            this.statusStripMain.Text = "基站连接状态";
            // 
            // tssKeypadZone
            // 
            this.tssKeypadZone.Name = "tssKeypadZone";
            this.tssKeypadZone.Size = new System.Drawing.Size(101, 17);
            this.tssKeypadZone.Text = "键盘范围：1-400";
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add(this.tabBase);
            this.tabMain.Controls.Add(this.tabKeypad);
            this.tabMain.Controls.Add(this.tabKeypadTest);
            this.tabMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabMain.Location = new System.Drawing.Point(0, 40);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(858, 423);
            this.tabMain.TabIndex = 0;
            this.tabMain.SelectedIndexChanged += new System.EventHandler(this.tabMain_SelectedIndexChanged_1);
            // 
            // tabBase
            // 
            this.tabBase.BackColor = System.Drawing.Color.White;
            this.tabBase.Controls.Add(this.grpKeypadZone);
            this.tabBase.Controls.Add(this.grpBaseConnect);
            this.tabBase.Controls.Add(this.grpBuzzerMode);
            this.tabBase.Controls.Add(this.grpBaseChannel);
            this.tabBase.Controls.Add(this.grpBaseID);
            this.tabBase.Location = new System.Drawing.Point(4, 22);
            this.tabBase.Name = "tabBase";
            this.tabBase.Padding = new System.Windows.Forms.Padding(3);
            this.tabBase.Size = new System.Drawing.Size(850, 397);
            this.tabBase.TabIndex = 0;
            this.tabBase.Text = "基站设置";
            // 
            // grpKeypadZone
            // 
            this.grpKeypadZone.Controls.Add(this.label3);
            this.grpKeypadZone.Controls.Add(this.lblKeypadZoneTo);
            this.grpKeypadZone.Controls.Add(this.lblKeypadZoneFrom);
            this.grpKeypadZone.Controls.Add(this.lblKeypadZoneToLB);
            this.grpKeypadZone.Controls.Add(this.lblKeypadZoneFromLB);
            this.grpKeypadZone.Location = new System.Drawing.Point(355, 170);
            this.grpKeypadZone.Name = "grpKeypadZone";
            this.grpKeypadZone.Size = new System.Drawing.Size(449, 90);
            this.grpKeypadZone.TabIndex = 3;
            this.grpKeypadZone.TabStop = false;
            this.grpKeypadZone.Text = "键盘范围";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(210, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 39);
            this.label3.TabIndex = 2;
            this.label3.Text = "-";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKeypadZoneTo
            // 
            this.lblKeypadZoneTo.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.lblKeypadZoneTo.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblKeypadZoneTo.Location = new System.Drawing.Point(234, 37);
            this.lblKeypadZoneTo.Name = "lblKeypadZoneTo";
            this.lblKeypadZoneTo.Size = new System.Drawing.Size(179, 39);
            this.lblKeypadZoneTo.TabIndex = 2;
            this.lblKeypadZoneTo.Text = "400";
            this.lblKeypadZoneTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKeypadZoneFrom
            // 
            this.lblKeypadZoneFrom.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.lblKeypadZoneFrom.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblKeypadZoneFrom.Location = new System.Drawing.Point(41, 37);
            this.lblKeypadZoneFrom.Name = "lblKeypadZoneFrom";
            this.lblKeypadZoneFrom.Size = new System.Drawing.Size(179, 39);
            this.lblKeypadZoneFrom.TabIndex = 2;
            this.lblKeypadZoneFrom.Text = "1";
            this.lblKeypadZoneFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKeypadZoneToLB
            // 
            this.lblKeypadZoneToLB.Location = new System.Drawing.Point(234, 18);
            this.lblKeypadZoneToLB.Name = "lblKeypadZoneToLB";
            this.lblKeypadZoneToLB.Size = new System.Drawing.Size(179, 14);
            this.lblKeypadZoneToLB.TabIndex = 1;
            this.lblKeypadZoneToLB.Text = "终止编号";
            this.lblKeypadZoneToLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKeypadZoneFromLB
            // 
            this.lblKeypadZoneFromLB.Location = new System.Drawing.Point(41, 18);
            this.lblKeypadZoneFromLB.Name = "lblKeypadZoneFromLB";
            this.lblKeypadZoneFromLB.Size = new System.Drawing.Size(179, 14);
            this.lblKeypadZoneFromLB.TabIndex = 1;
            this.lblKeypadZoneFromLB.Text = "起始编号";
            this.lblKeypadZoneFromLB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpBaseConnect
            // 
            this.grpBaseConnect.Controls.Add(this.cboComPort);
            this.grpBaseConnect.Controls.Add(this.txtConnectBaseID);
            this.grpBaseConnect.Controls.Add(this.lblComPort);
            this.grpBaseConnect.Controls.Add(this.btnDisConnect);
            this.grpBaseConnect.Controls.Add(this.btnConnect);
            this.grpBaseConnect.Controls.Add(this.lblConnectBaseIDP);
            this.grpBaseConnect.Location = new System.Drawing.Point(43, 29);
            this.grpBaseConnect.Name = "grpBaseConnect";
            this.grpBaseConnect.Size = new System.Drawing.Size(761, 117);
            this.grpBaseConnect.TabIndex = 0;
            this.grpBaseConnect.TabStop = false;
            this.grpBaseConnect.Text = "基站连接";
            // 
            // cboComPort
            // 
            this.cboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboComPort.FormattingEnabled = true;
            this.cboComPort.Location = new System.Drawing.Point(48, 64);
            this.cboComPort.Name = "cboComPort";
            this.cboComPort.Size = new System.Drawing.Size(85, 20);
            this.cboComPort.TabIndex = 3;
            this.cboComPort.Click += new System.EventHandler(this.cboComPort_Click);
            // 
            // txtConnectBaseID
            // 
            this.txtConnectBaseID.Location = new System.Drawing.Point(199, 64);
            this.txtConnectBaseID.Name = "txtConnectBaseID";
            this.txtConnectBaseID.Size = new System.Drawing.Size(333, 21);
            this.txtConnectBaseID.TabIndex = 2;
            // 
            // lblComPort
            // 
            this.lblComPort.Location = new System.Drawing.Point(46, 30);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Size = new System.Drawing.Size(121, 30);
            this.lblComPort.TabIndex = 1;
            this.lblComPort.Text = "串口端口";
            this.lblComPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDisConnect
            // 
            this.btnDisConnect.Location = new System.Drawing.Point(574, 66);
            this.btnDisConnect.Name = "btnDisConnect";
            this.btnDisConnect.Size = new System.Drawing.Size(109, 30);
            this.btnDisConnect.TabIndex = 1;
            this.btnDisConnect.Text = "断开";
            this.btnDisConnect.UseVisualStyleBackColor = true;
            this.btnDisConnect.Click += new System.EventHandler(this.btnDisConnect_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(574, 27);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(109, 30);
            this.btnConnect.TabIndex = 1;
            this.btnConnect.Text = "重新连接";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // lblConnectBaseIDP
            // 
            this.lblConnectBaseIDP.ForeColor = System.Drawing.Color.Black;
            this.lblConnectBaseIDP.Location = new System.Drawing.Point(199, 30);
            this.lblConnectBaseIDP.Name = "lblConnectBaseIDP";
            this.lblConnectBaseIDP.Size = new System.Drawing.Size(333, 30);
            this.lblConnectBaseIDP.TabIndex = 0;
            this.lblConnectBaseIDP.Text = "基站编号（单基指定编号。多基站如：1,2,3 或 1-3）";
            this.lblConnectBaseIDP.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpBuzzerMode
            // 
            this.grpBuzzerMode.Controls.Add(this.rbtBuzzerModeOff);
            this.grpBuzzerMode.Controls.Add(this.rbtBuzzerModeOn);
            this.grpBuzzerMode.Location = new System.Drawing.Point(355, 269);
            this.grpBuzzerMode.Name = "grpBuzzerMode";
            this.grpBuzzerMode.Size = new System.Drawing.Size(449, 90);
            this.grpBuzzerMode.TabIndex = 2;
            this.grpBuzzerMode.TabStop = false;
            this.grpBuzzerMode.Tag = "频点";
            this.grpBuzzerMode.Text = "键盘蜂鸣器模式";
            // 
            // rbtBuzzerModeOff
            // 
            this.rbtBuzzerModeOff.AutoSize = true;
            this.rbtBuzzerModeOff.Font = new System.Drawing.Font("宋体", 12F);
            this.rbtBuzzerModeOff.Location = new System.Drawing.Point(262, 39);
            this.rbtBuzzerModeOff.Name = "rbtBuzzerModeOff";
            this.rbtBuzzerModeOff.Size = new System.Drawing.Size(42, 20);
            this.rbtBuzzerModeOff.TabIndex = 0;
            this.rbtBuzzerModeOff.TabStop = true;
            this.rbtBuzzerModeOff.Text = "关";
            this.rbtBuzzerModeOff.UseVisualStyleBackColor = true;
            this.rbtBuzzerModeOff.CheckedChanged += new System.EventHandler(this.BuzzerMode_CheckedChanged);
            // 
            // rbtBuzzerModeOn
            // 
            this.rbtBuzzerModeOn.AutoSize = true;
            this.rbtBuzzerModeOn.Font = new System.Drawing.Font("宋体", 12F);
            this.rbtBuzzerModeOn.Location = new System.Drawing.Point(121, 39);
            this.rbtBuzzerModeOn.Name = "rbtBuzzerModeOn";
            this.rbtBuzzerModeOn.Size = new System.Drawing.Size(42, 20);
            this.rbtBuzzerModeOn.TabIndex = 0;
            this.rbtBuzzerModeOn.TabStop = true;
            this.rbtBuzzerModeOn.Text = "开";
            this.rbtBuzzerModeOn.UseVisualStyleBackColor = true;
            this.rbtBuzzerModeOn.CheckedChanged += new System.EventHandler(this.BuzzerMode_CheckedChanged);
            // 
            // grpBaseChannel
            // 
            this.grpBaseChannel.Controls.Add(this.lblBaseChannel);
            this.grpBaseChannel.Location = new System.Drawing.Point(43, 269);
            this.grpBaseChannel.Name = "grpBaseChannel";
            this.grpBaseChannel.Size = new System.Drawing.Size(293, 90);
            this.grpBaseChannel.TabIndex = 2;
            this.grpBaseChannel.TabStop = false;
            this.grpBaseChannel.Tag = "频点";
            this.grpBaseChannel.Text = "频点";
            // 
            // lblBaseChannel
            // 
            this.lblBaseChannel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBaseChannel.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.lblBaseChannel.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblBaseChannel.Location = new System.Drawing.Point(3, 17);
            this.lblBaseChannel.Name = "lblBaseChannel";
            this.lblBaseChannel.Size = new System.Drawing.Size(287, 70);
            this.lblBaseChannel.TabIndex = 0;
            this.lblBaseChannel.Text = "26";
            this.lblBaseChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // grpBaseID
            // 
            this.grpBaseID.Controls.Add(this.numEdit);
            this.grpBaseID.Controls.Add(this.lblBaseID);
            this.grpBaseID.Location = new System.Drawing.Point(43, 170);
            this.grpBaseID.Name = "grpBaseID";
            this.grpBaseID.Size = new System.Drawing.Size(293, 90);
            this.grpBaseID.TabIndex = 1;
            this.grpBaseID.TabStop = false;
            this.grpBaseID.Tag = "基站编号";
            this.grpBaseID.Text = "基站编号";
            // 
            // numEdit
            // 
            this.numEdit.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.numEdit.Location = new System.Drawing.Point(185, 20);
            this.numEdit.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numEdit.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEdit.Name = "numEdit";
            this.numEdit.Size = new System.Drawing.Size(80, 39);
            this.numEdit.TabIndex = 1;
            this.numEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numEdit.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEdit.Visible = false;
            // 
            // lblBaseID
            // 
            this.lblBaseID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblBaseID.Font = new System.Drawing.Font("微软雅黑", 22F);
            this.lblBaseID.ForeColor = System.Drawing.Color.Red;
            this.lblBaseID.Location = new System.Drawing.Point(3, 17);
            this.lblBaseID.Name = "lblBaseID";
            this.lblBaseID.Size = new System.Drawing.Size(287, 70);
            this.lblBaseID.TabIndex = 0;
            this.lblBaseID.Text = "1";
            this.lblBaseID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabKeypad
            // 
            this.tabKeypad.BackColor = System.Drawing.Color.White;
            this.tabKeypad.Controls.Add(this.grpKeypadPowerOff);
            this.tabKeypad.Controls.Add(this.grpKeypadIDWrite);
            this.tabKeypad.Controls.Add(this.grpKeypadInfo);
            this.tabKeypad.Location = new System.Drawing.Point(4, 22);
            this.tabKeypad.Name = "tabKeypad";
            this.tabKeypad.Padding = new System.Windows.Forms.Padding(3);
            this.tabKeypad.Size = new System.Drawing.Size(850, 397);
            this.tabKeypad.TabIndex = 1;
            this.tabKeypad.Text = "键盘设置";
            // 
            // grpKeypadPowerOff
            // 
            this.grpKeypadPowerOff.Controls.Add(this.btnKeypadPowerOff);
            this.grpKeypadPowerOff.Location = new System.Drawing.Point(97, 312);
            this.grpKeypadPowerOff.Name = "grpKeypadPowerOff";
            this.grpKeypadPowerOff.Size = new System.Drawing.Size(653, 60);
            this.grpKeypadPowerOff.TabIndex = 2;
            this.grpKeypadPowerOff.TabStop = false;
            this.grpKeypadPowerOff.Text = "键盘关机";
            // 
            // btnKeypadPowerOff
            // 
            this.btnKeypadPowerOff.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKeypadPowerOff.Location = new System.Drawing.Point(465, 18);
            this.btnKeypadPowerOff.Name = "btnKeypadPowerOff";
            this.btnKeypadPowerOff.Size = new System.Drawing.Size(147, 30);
            this.btnKeypadPowerOff.TabIndex = 1;
            this.btnKeypadPowerOff.Text = "遥控关机";
            this.btnKeypadPowerOff.UseVisualStyleBackColor = true;
            this.btnKeypadPowerOff.Click += new System.EventHandler(this.btnKeypadPowerOff_Click);
            // 
            // grpKeypadIDWrite
            // 
            this.grpKeypadIDWrite.Controls.Add(this.numOffTimeSet);
            this.grpKeypadIDWrite.Controls.Add(this.numKeypadIDSet);
            this.grpKeypadIDWrite.Controls.Add(this.lblOffTimeSet);
            this.grpKeypadIDWrite.Controls.Add(this.lblKeypadIDRead);
            this.grpKeypadIDWrite.Controls.Add(this.lblKeypadIDSet);
            this.grpKeypadIDWrite.Controls.Add(this.btnKeypadIDDown);
            this.grpKeypadIDWrite.Controls.Add(this.btnKeypadIDUp);
            this.grpKeypadIDWrite.Controls.Add(this.btnKeypadWriteStop);
            this.grpKeypadIDWrite.Controls.Add(this.btnKeypadWriteStart);
            this.grpKeypadIDWrite.Location = new System.Drawing.Point(97, 20);
            this.grpKeypadIDWrite.Name = "grpKeypadIDWrite";
            this.grpKeypadIDWrite.Size = new System.Drawing.Size(653, 119);
            this.grpKeypadIDWrite.TabIndex = 0;
            this.grpKeypadIDWrite.TabStop = false;
            this.grpKeypadIDWrite.Text = "写键盘编号";
            // 
            // numOffTimeSet
            // 
            this.numOffTimeSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numOffTimeSet.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.numOffTimeSet.Location = new System.Drawing.Point(244, 77);
            this.numOffTimeSet.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numOffTimeSet.Name = "numOffTimeSet";
            this.numOffTimeSet.Size = new System.Drawing.Size(115, 27);
            this.numOffTimeSet.TabIndex = 9;
            this.numOffTimeSet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numOffTimeSet.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // numKeypadIDSet
            // 
            this.numKeypadIDSet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numKeypadIDSet.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.numKeypadIDSet.Location = new System.Drawing.Point(244, 32);
            this.numKeypadIDSet.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numKeypadIDSet.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numKeypadIDSet.Name = "numKeypadIDSet";
            this.numKeypadIDSet.Size = new System.Drawing.Size(115, 27);
            this.numKeypadIDSet.TabIndex = 1;
            this.numKeypadIDSet.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numKeypadIDSet.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblOffTimeSet
            // 
            this.lblOffTimeSet.AutoSize = true;
            this.lblOffTimeSet.Location = new System.Drawing.Point(242, 62);
            this.lblOffTimeSet.Name = "lblOffTimeSet";
            this.lblOffTimeSet.Size = new System.Drawing.Size(53, 12);
            this.lblOffTimeSet.TabIndex = 8;
            this.lblOffTimeSet.Text = "关机时间";
            // 
            // lblKeypadIDRead
            // 
            this.lblKeypadIDRead.Font = new System.Drawing.Font("微软雅黑", 38F);
            this.lblKeypadIDRead.ForeColor = System.Drawing.Color.ForestGreen;
            this.lblKeypadIDRead.Location = new System.Drawing.Point(46, 28);
            this.lblKeypadIDRead.Name = "lblKeypadIDRead";
            this.lblKeypadIDRead.Size = new System.Drawing.Size(187, 72);
            this.lblKeypadIDRead.TabIndex = 0;
            this.lblKeypadIDRead.Text = "0";
            this.lblKeypadIDRead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblKeypadIDSet
            // 
            this.lblKeypadIDSet.AutoSize = true;
            this.lblKeypadIDSet.Location = new System.Drawing.Point(242, 17);
            this.lblKeypadIDSet.Name = "lblKeypadIDSet";
            this.lblKeypadIDSet.Size = new System.Drawing.Size(65, 12);
            this.lblKeypadIDSet.TabIndex = 3;
            this.lblKeypadIDSet.Text = "键盘新编号";
            // 
            // btnKeypadIDDown
            // 
            this.btnKeypadIDDown.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnKeypadIDDown.Location = new System.Drawing.Point(404, 29);
            this.btnKeypadIDDown.Name = "btnKeypadIDDown";
            this.btnKeypadIDDown.Size = new System.Drawing.Size(33, 31);
            this.btnKeypadIDDown.TabIndex = 7;
            this.btnKeypadIDDown.Text = "-";
            this.btnKeypadIDDown.UseVisualStyleBackColor = true;
            this.btnKeypadIDDown.Click += new System.EventHandler(this.btnKeypadIDDown_Click);
            // 
            // btnKeypadIDUp
            // 
            this.btnKeypadIDUp.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.btnKeypadIDUp.Location = new System.Drawing.Point(365, 29);
            this.btnKeypadIDUp.Name = "btnKeypadIDUp";
            this.btnKeypadIDUp.Size = new System.Drawing.Size(33, 31);
            this.btnKeypadIDUp.TabIndex = 5;
            this.btnKeypadIDUp.Text = "+";
            this.btnKeypadIDUp.UseVisualStyleBackColor = true;
            this.btnKeypadIDUp.Click += new System.EventHandler(this.btnKeypadIDUp_Click);
            // 
            // btnKeypadWriteStop
            // 
            this.btnKeypadWriteStop.Enabled = false;
            this.btnKeypadWriteStop.Location = new System.Drawing.Point(465, 71);
            this.btnKeypadWriteStop.Name = "btnKeypadWriteStop";
            this.btnKeypadWriteStop.Size = new System.Drawing.Size(147, 30);
            this.btnKeypadWriteStop.TabIndex = 2;
            this.btnKeypadWriteStop.Text = "停止写编号";
            this.btnKeypadWriteStop.UseVisualStyleBackColor = true;
            this.btnKeypadWriteStop.Click += new System.EventHandler(this.btnKeypadWriteStop_Click);
            // 
            // btnKeypadWriteStart
            // 
            this.btnKeypadWriteStart.Location = new System.Drawing.Point(465, 29);
            this.btnKeypadWriteStart.Name = "btnKeypadWriteStart";
            this.btnKeypadWriteStart.Size = new System.Drawing.Size(147, 30);
            this.btnKeypadWriteStart.TabIndex = 1;
            this.btnKeypadWriteStart.Text = "开始写编号";
            this.btnKeypadWriteStart.UseVisualStyleBackColor = true;
            this.btnKeypadWriteStart.Click += new System.EventHandler(this.btnKeypadWriteStart_Click);
            // 
            // grpKeypadInfo
            // 
            this.grpKeypadInfo.Controls.Add(this.dgvKeypadInfo);
            this.grpKeypadInfo.Controls.Add(this.btnKeypadReadStop);
            this.grpKeypadInfo.Controls.Add(this.btnKeypadReadStart);
            this.grpKeypadInfo.Location = new System.Drawing.Point(97, 145);
            this.grpKeypadInfo.Name = "grpKeypadInfo";
            this.grpKeypadInfo.Size = new System.Drawing.Size(653, 161);
            this.grpKeypadInfo.TabIndex = 1;
            this.grpKeypadInfo.TabStop = false;
            this.grpKeypadInfo.Text = "键盘信息";
            // 
            // dgvKeypadInfo
            // 
            this.dgvKeypadInfo.AllowUserToAddRows = false;
            this.dgvKeypadInfo.AllowUserToDeleteRows = false;
            this.dgvKeypadInfo.AllowUserToResizeColumns = false;
            this.dgvKeypadInfo.AllowUserToResizeRows = false;
            this.dgvKeypadInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvKeypadInfo.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgvKeypadInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvKeypadInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvKeypadInfo.ColumnHeadersVisible = false;
            this.dgvKeypadInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colKeyParName,
            this.colKeyParValue});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvKeypadInfo.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvKeypadInfo.GridColor = System.Drawing.Color.White;
            this.dgvKeypadInfo.Location = new System.Drawing.Point(61, 33);
            this.dgvKeypadInfo.Name = "dgvKeypadInfo";
            this.dgvKeypadInfo.RowHeadersVisible = false;
            this.dgvKeypadInfo.RowTemplate.Height = 23;
            this.dgvKeypadInfo.Size = new System.Drawing.Size(360, 101);
            this.dgvKeypadInfo.TabIndex = 0;
            // 
            // colKeyParName
            // 
            this.colKeyParName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.colKeyParName.DefaultCellStyle = dataGridViewCellStyle2;
            this.colKeyParName.HeaderText = "参数名";
            this.colKeyParName.Name = "colKeyParName";
            this.colKeyParName.ReadOnly = true;
            // 
            // colKeyParValue
            // 
            this.colKeyParValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.colKeyParValue.DefaultCellStyle = dataGridViewCellStyle3;
            this.colKeyParValue.HeaderText = "参数值";
            this.colKeyParValue.Name = "colKeyParValue";
            this.colKeyParValue.ReadOnly = true;
            // 
            // btnKeypadReadStop
            // 
            this.btnKeypadReadStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKeypadReadStop.Enabled = false;
            this.btnKeypadReadStop.Location = new System.Drawing.Point(465, 90);
            this.btnKeypadReadStop.Name = "btnKeypadReadStop";
            this.btnKeypadReadStop.Size = new System.Drawing.Size(147, 30);
            this.btnKeypadReadStop.TabIndex = 2;
            this.btnKeypadReadStop.Text = "停止读键盘信息";
            this.btnKeypadReadStop.UseVisualStyleBackColor = true;
            this.btnKeypadReadStop.Click += new System.EventHandler(this.btnKeypadReadStop_Click);
            // 
            // btnKeypadReadStart
            // 
            this.btnKeypadReadStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKeypadReadStart.Location = new System.Drawing.Point(465, 47);
            this.btnKeypadReadStart.Name = "btnKeypadReadStart";
            this.btnKeypadReadStart.Size = new System.Drawing.Size(147, 30);
            this.btnKeypadReadStart.TabIndex = 1;
            this.btnKeypadReadStart.Text = "开始读键盘信息";
            this.btnKeypadReadStart.UseVisualStyleBackColor = true;
            this.btnKeypadReadStart.Click += new System.EventHandler(this.btnKeypadReadStart_Click);
            // 
            // tabKeypadTest
            // 
            this.tabKeypadTest.Location = new System.Drawing.Point(4, 22);
            this.tabKeypadTest.Name = "tabKeypadTest";
            this.tabKeypadTest.Padding = new System.Windows.Forms.Padding(3);
            this.tabKeypadTest.Size = new System.Drawing.Size(850, 397);
            this.tabKeypadTest.TabIndex = 6;
            this.tabKeypadTest.Text = "键盘测试";
            this.tabKeypadTest.UseVisualStyleBackColor = true;
            // 
            // lblHelp
            // 
            this.lblHelp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblHelp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblHelp.ForeColor = System.Drawing.Color.Blue;
            this.lblHelp.Location = new System.Drawing.Point(0, 463);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(858, 51);
            this.lblHelp.TabIndex = 1;
            this.lblHelp.Text = "【帮助】将鼠标移至不同的设置框内可显示对应功能的帮助。";
            this.lblHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblBaseConnState
            // 
            this.lblBaseConnState.AutoSize = true;
            this.lblBaseConnState.Location = new System.Drawing.Point(8, 13);
            this.lblBaseConnState.Name = "lblBaseConnState";
            this.lblBaseConnState.Size = new System.Drawing.Size(53, 12);
            this.lblBaseConnState.TabIndex = 4;
            this.lblBaseConnState.Text = "当前基站";
            this.lblBaseConnState.Resize += new System.EventHandler(this.lblBaseConnState_Resize);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Location = new System.Drawing.Point(6, 30);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(846, 3);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            // 
            // pnlBaseRadioButton
            // 
            this.pnlBaseRadioButton.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlBaseRadioButton.Location = new System.Drawing.Point(67, 0);
            this.pnlBaseRadioButton.Name = "pnlBaseRadioButton";
            this.pnlBaseRadioButton.Size = new System.Drawing.Size(606, 31);
            this.pnlBaseRadioButton.TabIndex = 6;
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.menuMain;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Tool Kit";
            this.notifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(108, 48);
            this.menuMain.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuMain_ItemClicked);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.showToolStripMenuItem.Text = "Show";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(858, 536);
            this.Controls.Add(this.lblBaseConnState);
            this.Controls.Add(this.cboLan);
            this.Controls.Add(this.tabMain);
            this.Controls.Add(this.lblHelp);
            this.Controls.Add(this.statusStripMain);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.lblLan);
            this.Controls.Add(this.pnlBaseRadioButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tool Kit";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.tabMain.ResumeLayout(false);
            this.tabBase.ResumeLayout(false);
            this.grpKeypadZone.ResumeLayout(false);
            this.grpBaseConnect.ResumeLayout(false);
            this.grpBaseConnect.PerformLayout();
            this.grpBuzzerMode.ResumeLayout(false);
            this.grpBuzzerMode.PerformLayout();
            this.grpBaseChannel.ResumeLayout(false);
            this.grpBaseID.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numEdit)).EndInit();
            this.tabKeypad.ResumeLayout(false);
            this.grpKeypadPowerOff.ResumeLayout(false);
            this.grpKeypadIDWrite.ResumeLayout(false);
            this.grpKeypadIDWrite.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numOffTimeSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKeypadIDSet)).EndInit();
            this.grpKeypadInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvKeypadInfo)).EndInit();
            this.menuMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ComboBox cboLan;
        private System.Windows.Forms.Label lblLan;
        private System.Windows.Forms.ToolStripStatusLabel tssBaseConnect;
        private System.Windows.Forms.ToolStripStatusLabel tssBaseChannel;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabBase;
        private System.Windows.Forms.GroupBox grpBaseConnect;
        private System.Windows.Forms.Button btnDisConnect;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.GroupBox grpBaseChannel;
        private System.Windows.Forms.NumericUpDown numEdit;
        private System.Windows.Forms.Label lblBaseChannel;
        private System.Windows.Forms.GroupBox grpBaseID;
        private System.Windows.Forms.Label lblBaseID;
        private System.Windows.Forms.TabPage tabKeypad;
        private System.Windows.Forms.GroupBox grpKeypadIDWrite;
        private System.Windows.Forms.Label lblOffTimeSet;
        private System.Windows.Forms.NumericUpDown numOffTimeSet;
        private System.Windows.Forms.Label lblKeypadIDSet;
        private System.Windows.Forms.NumericUpDown numKeypadIDSet;
        private System.Windows.Forms.Button btnKeypadIDDown;
        private System.Windows.Forms.Button btnKeypadIDUp;
        private System.Windows.Forms.Button btnKeypadWriteStop;
        private System.Windows.Forms.Button btnKeypadWriteStart;
        private System.Windows.Forms.GroupBox grpKeypadInfo;
        private System.Windows.Forms.Button btnKeypadPowerOff;
        private System.Windows.Forms.DataGridView dgvKeypadInfo;
        private System.Windows.Forms.Label lblKeypadIDRead;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.GroupBox grpKeypadPowerOff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyParName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colKeyParValue;
        private System.Windows.Forms.Button btnKeypadReadStop;
        private System.Windows.Forms.Button btnKeypadReadStart;
        private System.Windows.Forms.TextBox txtConnectBaseID;
        private System.Windows.Forms.Label lblConnectBaseIDP;
        private System.Windows.Forms.Label lblBaseConnState;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.TabPage tabKeypadTest;
        private System.Windows.Forms.Panel pnlBaseRadioButton;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.ContextMenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ComboBox cboComPort;
        private System.Windows.Forms.GroupBox grpKeypadZone;
        private System.Windows.Forms.Label lblKeypadZoneToLB;
        private System.Windows.Forms.Label lblKeypadZoneFromLB;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblKeypadZoneTo;
        private System.Windows.Forms.Label lblKeypadZoneFrom;
        private System.Windows.Forms.ToolStripStatusLabel tssKeypadZone;
        private System.Windows.Forms.GroupBox grpBuzzerMode;
        private System.Windows.Forms.RadioButton rbtBuzzerModeOff;
        private System.Windows.Forms.RadioButton rbtBuzzerModeOn;
    }
}
