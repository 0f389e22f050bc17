/*
 * A WinForms panel that edits the sign-in settings of a slide, held in a TagSet, and keeps the
 * layout in step with the chosen sign-in mode. The TagSet property must be assigned before
 * LoadData runs. Its setter passes the same TagSet to both child parameter controls. LoadData
 * fills the combo boxes from roster columns and localized strings, then restores the stored
 * values, with IsLoad set so that a mode change caused by loading is not written back. Each edit
 * handler writes its value to the TagSet at once. The two UID buttons build code-to-row mappings,
 * store them in the active presentation's tags and blank the first roster column in the database.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using GeneralLib;

namespace SolveNor
{
    /// <summary>
    /// 签到面板
    /// </summary>
    public class PanelSignIn : System.Windows.Forms.UserControl, IPanel
    {
        #region 定义字段
        /// <summary>
        /// The setter shares one TagSet with ucKeypadPara and ucResponsePara, so all three controls
        /// read and write the same settings. LoadData and every change handler dereference it, so
        /// it must be set first.
        /// </summary>
        public TagSet TagSet
        {
            get { return mTagSet; }
            set
            {
                this.mTagSet = value;
                this.ucKeypadPara.TagSet = value;
                this.ucResponsePara.TagSet = value;
            }
        }
        private TagSet mTagSet = null;
        /// <summary>
        /// True only while LoadData runs. cboSignInMode_SelectedIndexChanged still resizes the
        /// panel but returns before writing the mode, so loading does not store the mode again.
        /// </summary>
        private bool IsLoad = false;
        #endregion

        #region 构造、析构函数
        public PanelSignIn()
        {
            //Initializes the designer-placed components
            //that are declared below
            InitializeComponent();

            //Installed the handlers
            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(this.FrmSystemSet_LanguageSetEvent);
            SolveNor.FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);
            this.ucResponsePara.ShowSet(false, false);
            // Stacks the keypad control 6 px under the response control and ends the panel at its
            // bottom. ResizePanel later overrides this height.
            this.ucKeypadPara.Top = this.ucResponsePara.Bottom + 6;
            this.Height = this.ucKeypadPara.Bottom;
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);

            // Only the oem3eAnalyzer logo changes the layout. It hides the keypad parameters,
            // forces the submit mode to its first entry and cuts the panel off at the sign-in
            // group box. Every other logo leaves the layout as set above.
            switch (GlobalInfo.OEMLogo)
            {
                case OEMLogos.oem3eAnalyzer:
                    this.ucKeypadPara.Visible = false;
                    if (this.ucKeypadPara.cboSubmitMode.SelectedIndex != 0)
                        this.ucKeypadPara.cboSubmitMode.SelectedIndex = 0;
                    this.Height = this.gbxSignIn.Bottom;
                    break;
                case OEMLogos.TorteNix:
                case OEMLogos.ZX:
                default:
                    break;
            }
        }
        /// <summary>
        ///     根据签到模式设置面板显示
        /// </summary>
        private void ResizePanel()
        {
            // Runs in every mode: the keypad parameters are always collapsed to zero height and
            // hidden, so the panel height depends only on gbxSignIn.
            this.ucKeypadPara.Height = 0;
            this.ucKeypadPara.Visible = false;

            this.lblFieldSignInCode.Visible = false;
            // Mode 1 shows the UID field combo and the clear button. Mode 2 moves pnlM30 up into
            // the combo's slot and sizes the group box to it, 3 px below the panel. Any other
            // index, including -1, shows only the mode combo.
            if (this.cboSignInMode.SelectedIndex == 1) //键盘/签到码
            {
                this.pnlM30.Visible = false;
                this.cboFieldSignInCode.Visible = true;
                this.btnClearSignInData.Visible = true;
                this.gbxSignIn.Height = this.btnClearSignInData.Bottom + 12;
            }
            else if (this.cboSignInMode.SelectedIndex == 2) //随机码
            {
                this.pnlM30.Visible = true;
                this.cboFieldSignInCode.Visible = false;
                this.btnClearSignInData.Visible = false;
                this.pnlM30.Top = this.cboFieldSignInCode.Top;
                this.gbxSignIn.Height = this.pnlM30.Bottom + 3;
            }
            else //按键签到
            {
                this.pnlM30.Visible = false;
                this.cboFieldSignInCode.Visible = false;
                this.btnClearSignInData.Visible = false;
                this.gbxSignIn.Height = this.cboSignInMode.Bottom + 12;
            }
            this.Height = this.gbxSignIn.Bottom;
            // The editor repositions its chart after this panel's height changes, so this call
            // must follow the height update.
            Globals.TorteNixARSAddIn.PPTEdit.Panel.SetUcChartPos();
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        ///     界面被禁用处理
        /// </summary>
        /// <param name="enabled"></param>
        private void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }
        /// <summary>
        ///     语言显示
        /// </summary>
        private void FrmSystemSet_LanguageSetEvent()
        {
            // Reapplies the localized texts to all controls by name, then overwrites the two
            // status labels from the PPTOper section, with Chinese defaults when a key is missing.
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            this.lblSignInOk.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "SignIn", "已签到");
            this.lblSignInNot.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "UnSignIn", "未签到");
        }
        #endregion

        #region 接口方法 IPanel成员
        /// <summary>
        /// 显示数据
        /// </summary>
        public void LoadData()
        {
            IsLoad = true;

            //UID有效字段 start---
            this.cboFieldSignInCode.Items.Clear();
            // Item 0 is always a placeholder: either a prompt to pick a field or a note that no
            // roster is set. Roster columns are appended from index 1, so column 0, the one the
            // clear routines blank, is never offered.
            RosterList rt = new RosterList();
            if (rt.RosterEnabled)
                this.cboFieldSignInCode.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "SetSignInCode", "请选择UID有效字段"));
            else
                this.cboFieldSignInCode.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "SetRoster", "未设定名单"));
            if (rt.RosterEnabled)
            {
                rt.LoadCloumn(GlobalInfo.DBOperation);
                for (int i = 1; i < rt.Columns.Count; i++)
                {
                    this.cboFieldSignInCode.Items.Add(rt.Columns[i].ColumnName);
                }
            }
            GeneralLib.ComboBoxOper.SetComboText(this.cboFieldSignInCode, this.TagSet.GetValue(TagKey.SignIn_CodeField).Value);
            // If the stored field name matches no item and nothing ends up selected, the
            // placeholder at index 0 is chosen.
            if (this.cboFieldSignInCode.SelectedIndex < 0)
                this.cboFieldSignInCode.SelectedIndex = 0;
            //UID有效字段 end---

            //签到状态显示模式 start---
            this.ucResponsePara.LoadData();
            //签到状态显示模式 end---

            //键盘签到参数 start---
            this.ucKeypadPara.LoadData();
            //键盘签到参数 end---

            //签到模式 start---
            this.cboSignInMode.Items.Clear();
            this.cboSignInMode.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "rbtSignInModePress", "按键签到"));
            this.cboSignInMode.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "rbtSignInModeCode", "签到码签到"));
            this.cboSignInMode.Items.Add(GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "rbtSignInModeRandom", "随机码签到"));
            // A stored mode outside 0 to 2 falls back to 0. For example, a stored 5 gives index 0,
            // key-press sign-in.
            int mode = this.TagSet.LoadValue(TagKey.SignIn_Mode, 0).ToInt;
            if (mode >= 0 && mode < this.cboSignInMode.Items.Count)
                this.cboSignInMode.SelectedIndex = mode;
            else
                this.cboSignInMode.SelectedIndex = 0;
            // Needed here because the mode handler returns early while IsLoad is true and so skips
            // this call.
            SetSignInCodeEnabled();
            //签到模式 end---

            //签到状态文本
            this.txtSignInOk.Text = this.TagSet.LoadValue(TagKey.SingIn_TextOK, "").Value;
            this.txtSignInNot.Text = this.TagSet.LoadValue(TagKey.SingIn_TextNot, "").Value;

            // Seats a page: 1 = 20, 2 = 30, else full.
            int numOnePage = this.TagSet.GetValue(TagKey.SignIn_NumOnePage).ToInt;
            // A stored 1 gives index 0 ("20") and a stored 2 gives index 1 ("30"). Any other
            // value, such as 0 or 3, gives index 2 (full screen). The handler stores SelectedIndex
            // + 1, so full screen is saved as 3, which maps back to index 2.
            this.cboNumOnePage.SelectedIndex = numOnePage == 1 || numOnePage == 2 ? numOnePage - 1 : 2;
            // The designer sets this control's range to 0 to 600 seconds.
            this.numAutoPageTime.Value = this.TagSet.GetValue(TagKey.SignIn_AutoPageTime).ToInt;

            // Called last so the layout matches the mode that was finally selected.
            ResizePanel();

            IsLoad = false;
        }
        #endregion

        /// <summary>
        ///     根据签到模式设置控件可操作性
        /// </summary>
        private void SetSignInCodeEnabled()
        {
            // Modes 1 and 2 enable the field label. When the keypad type is "M30", the field combo
            // and the clear button stay disabled and only pnlM30 is enabled.
            bool hasSign = this.cboSignInMode.SelectedIndex > 0;
            this.lblFieldSignInCode.Enabled = hasSign;
            this.cboFieldSignInCode.Enabled = hasSign && SystemConfig.KeypadType != "M30";
            btnClearSignInData.Enabled = cboFieldSignInCode.SelectedIndex > 0 && SystemConfig.KeypadType != "M30";
            pnlM30.Enabled = SystemConfig.KeypadType == "M30";
        }
        private void PanelSignIn_Load(object sender, EventArgs e)
        {
            FrmSystemSet_LanguageSetEvent();
        }

        #region 控件事件处理代码 已签到、未签到、UID有效字段
        private void txtSignInOk_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke stores the text at once. The chart is rebuilt only when the
            // presentation's tags are not read-only.
            this.TagSet.SetValue(TagKey.SingIn_TextOK, this.txtSignInOk.Text);
            if (!(Globals.TorteNixARSAddIn.PPTEdit.TagSet.ReadOnlyPPT))
            {
                //重绘饼图
                Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
            }
        }

        private void txtSignInNot_TextChanged(object sender, EventArgs e)
        {
            this.TagSet.SetValue(TagKey.SingIn_TextNot, this.txtSignInNot.Text);
            if (!(Globals.TorteNixARSAddIn.PPTEdit.TagSet.ReadOnlyPPT))
            {
                //重绘饼图
                Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
            }
        }

        private void cboFieldSignInCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is the placeholder, so choosing it stores an empty field name instead of the
            // placeholder text.
            if (this.cboFieldSignInCode.SelectedIndex > 0)  //首项为空
                this.TagSet.SetValue(TagKey.SignIn_CodeField, this.cboFieldSignInCode.Text);
            else
                this.TagSet.SetValue(TagKey.SignIn_CodeField, "");
            btnClearSignInData.Enabled = cboFieldSignInCode.SelectedIndex > 0;
        }
        #endregion

        private void cboSignInMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Layout follows the mode even during LoadData. Only the write-back and the enable
            // update are skipped.
            ResizePanel();
            if (IsLoad)
                return;

            // A selection of -1 is stored as mode 0.
            this.TagSet.SetValue(TagKey.SignIn_Mode, this.cboSignInMode.SelectedIndex >= 0 ? this.cboSignInMode.SelectedIndex : 0);
            SetSignInCodeEnabled();
        }
        /// <summary>
        ///     清空数据库对应字段值
        /// </summary>
        private void btnClearSignInData_Click(object sender, EventArgs e)
        {
            string msg = GlobalInfo.SysLanguage.LPT.ReadString("PanelSignIn", "ClearSignInCode", "此操作会清空现有名单中与反馈人员信息已绑定的键盘ID或SN，请确认是否要继续？");
            // Button2 makes No the default, so pressing Enter cancels and leaves the database
            // untouched.
            if (MessageBox.Show(msg, btnClearSignInData.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;

            ClearSignInCodeData();
        }
        /// <summary>
        ///     清空数据库对应字段值
        /// </summary>
        public static void ClearSignInCodeData()
        {
            // Static so it can be called without a panel instance. It empties RV_Text for every
            // row of the first roster column, looked up by ColumnID, then reloads the shared
            // roster. If the roster has no columns, it does nothing.
            RosterList rt = new RosterList();
            rt.LoadCloumn(GlobalInfo.DBOperation);
            if (rt.Columns.Count > 0)
            {
                int colID = rt.Columns[0].ColumnID;
                string sqlText = "Update ST_RosterValue Set RV_Text='' Where RC_ID=" + colID;
                GlobalInfo.DBOperation.ExecuteNonQuery(sqlText);
                RosterList.RosterLoad.LoadRoster();
            }
        }

        private void pnlM30_Resize(object sender, EventArgs e)
        {
            int labelLeft = 3;
            // Labels sit at x = 3 and inputs fill the right half. For a client width of 210,
            // inputs start at 105 and are 100 wide.
            int inputLeft = this.gbxSignIn.ClientSize.Width / 2;
            int inputWidth = inputLeft - 5;

            this.lblNumOnePage.Left = labelLeft;
            this.lblAutoPageTime.Left = labelLeft;

            this.cboNumOnePage.Left = inputLeft;
            this.cboNumOnePage.Width = inputWidth;
            this.numAutoPageTime.Left = inputLeft;
            this.numAutoPageTime.Width = inputWidth;
        }

        private void cboNumOnePage_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TagSet.SetValue(TagKey.SignIn_NumOnePage, this.cboNumOnePage.SelectedIndex + 1);
        }
        private void numAutoPageTime_ValueChanged(object sender, EventArgs e)
        {
            this.TagSet.SetValue(TagKey.SignIn_AutoPageTime, (int)this.numAutoPageTime.Value);
        }

        /// <summary>
        ///     生成UID(用于随机码签到)：uid 
        /// </summary>
        /// <param name="isRnd"></param>
        private void CreateUID(bool isRnd)
        {
            try
            {
                // Creates and loads the shared roster on first use.
                if (RosterList.RosterLoad == null)
                {
                    RosterList.RosterLoad = new RosterList();
                    RosterList.RosterLoad.LoadRoster();
                }

                // An empty roster returns before any tag or database change.
                if (RosterList.RosterLoad.Rows.Count < 1)
                    return;
                //一页125人
                int codeCount = RosterList.RosterLoad.Rows.Count;
                // The code space holds 125 values, 5 × 5 × 5, so at most 125 rows get a code.
                if (codeCount > 125)
                    codeCount = 125;

                //UID  : 11A~55E
                List<string> uidList = new List<string>();
                string[] code = new string[3];
                // Codes are generated as digit i, digit j, then a letter from (char)(k + 64),
                // which runs from 'A' to 'E'. The order is "11A", "11B" … "11E", "12A" … "55E".
                for (int i = 1; i <= 5; i++)
                {
                    code[0] = "" + i; //一位
                    for (int j = 1; j <= 5; j++)
                    {
                        code[1] = "" + j; //两位

                        for (int k = 1; k <= 5; k++)
                        {
                            code[2] = "" + (char)(k + 64); //三位
                            uidList.Add(String.Join("", code));
                        }
                    }
                }
                string[] uidArray = new string[codeCount];
                // Takes the first codeCount codes in order. For 30 rows this gives "11A" through
                // "21E".
                uidList.CopyTo(0, uidArray, 0, codeCount);
                // The shuffle draws a random position from the remaining codes and removes it, so
                // each code is used exactly once. DoEvents keeps the UI responsive during the
                // loop.
                if (isRnd)
                {
                    string[] uidOutArray = new string[codeCount];
                    List<string> uidTmpList = uidArray.ToList();
                    Random rnd = new Random();
                    for (int i = 0; i < codeCount; i++)
                    {
                        int pos = rnd.Next(0, uidTmpList.Count);
                        uidOutArray[i] = uidTmpList[pos];
                        uidTmpList.RemoveAt(pos);
                        System.Windows.Forms.Application.DoEvents();
                    }
                    uidArray = uidOutArray;
                }

                //保存到PPT文件属性中
                List<string> uidPosList = new List<string>();
                for (int i = 0; i < codeCount; i++)
                {
                    // Pairs the i-th code with the RowIndex of the i-th roster row, for example
                    // "11A=" followed by that row's index. The pairs are joined with "|" and saved
                    // in the active presentation's tags, not in this panel's TagSet.
                    uidPosList.Add(uidArray[i] + "=" + RosterList.RosterLoad.Rows[i].RowIndex);
                }
                string uidPosStr = String.Join("|", uidPosList);
                TagSet ts = new TagSet(Globals.TorteNixARSAddIn.Application.ActivePresentation.Tags);
                ts.SetValue(TagKey.SignInUIDRandom, uidPosStr);

                //清除现有签到状态数据
                RosterList rt = RosterList.RosterLoad;
                rt.LoadCloumn(GlobalInfo.DBOperation);
                // This repeats ClearSignInCodeData's blanking of the first column. Here, though,
                // the roster is reloaded even when there are no columns.
                if (rt.Columns.Count > 0)
                {
                    int colID = rt.Columns[0].ColumnID;
                    string sqlText = "Update ST_RosterValue Set RV_Text='' Where RC_ID=" + colID;
                    GlobalInfo.DBOperation.ExecuteNonQuery(sqlText);
                }
                RosterList.RosterLoad.LoadRoster();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. If the failure comes after the tag is
                // written, the tag stays in place and the column is not cleared.
                SystemLog.WriterLog(ex);
            }
        }
        private void btnCreateUIDAsc_Click(object sender, EventArgs e)
        {
            CreateUID(false);
        }

        private void btnCreateUIDRnd_Click(object sender, EventArgs e)
        {
            CreateUID(true);
        }

        #region VisualStudio设计器代码 组件设计器产生的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The handlers are on static events, which hold a reference to this panel until they
            // are removed here.
            FrmSystemSet.LanguageSetEvent -= new FrmSystemSet.LanguageSetEventHander(this.FrmSystemSet_LanguageSetEvent);
            SolveNor.FrmVoteBar.PanelEnabledEvent -= new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required by the designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Required method for designer support - do not modify
        /// the contents of this method with the code editor
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxSignIn = new System.Windows.Forms.GroupBox();
            this.pnlM30 = new System.Windows.Forms.Panel();
            this.numAutoPageTime = new System.Windows.Forms.NumericUpDown();
            this.cboNumOnePage = new System.Windows.Forms.ComboBox();
            this.btnCreateUIDAsc = new System.Windows.Forms.Button();
            this.lblAutoPageTime = new System.Windows.Forms.Label();
            this.lblNumOnePage = new System.Windows.Forms.Label();
            this.btnCreateUIDRnd = new System.Windows.Forms.Button();
            this.cboFieldSignInCode = new System.Windows.Forms.ComboBox();
            this.btnClearSignInData = new System.Windows.Forms.Button();
            this.lblFieldSignInCode = new System.Windows.Forms.Label();
            this.gbxItemText = new System.Windows.Forms.GroupBox();
            this.txtSignInOk = new System.Windows.Forms.TextBox();
            this.txtSignInNot = new System.Windows.Forms.TextBox();
            this.lblSignInNot = new System.Windows.Forms.Label();
            this.lblSignInOk = new System.Windows.Forms.Label();
            this.cboSignInMode = new System.Windows.Forms.ComboBox();
            this.ucResponsePara = new SolveNor.UcResponsePara();
            this.ucKeypadPara = new SolveNor.UcKeypadPara();
            this.gbxSignIn.SuspendLayout();
            this.pnlM30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoPageTime)).BeginInit();
            this.gbxItemText.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxSignIn
            // 
            this.gbxSignIn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxSignIn.Controls.Add(this.pnlM30);
            this.gbxSignIn.Controls.Add(this.cboSignInMode);
            this.gbxSignIn.Controls.Add(this.cboFieldSignInCode);
            this.gbxSignIn.Controls.Add(this.btnClearSignInData);
            this.gbxSignIn.Controls.Add(this.lblFieldSignInCode);
            this.gbxSignIn.Location = new System.Drawing.Point(0, 423);
            this.gbxSignIn.Name = "gbxSignIn";
            this.gbxSignIn.Size = new System.Drawing.Size(210, 270);
            this.gbxSignIn.TabIndex = 9;
            this.gbxSignIn.TabStop = false;
            this.gbxSignIn.Text = "签到模式";
            // 
            // pnlM30
            // 
            this.pnlM30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlM30.Controls.Add(this.numAutoPageTime);
            this.pnlM30.Controls.Add(this.cboNumOnePage);
            this.pnlM30.Controls.Add(this.btnCreateUIDAsc);
            this.pnlM30.Controls.Add(this.lblAutoPageTime);
            this.pnlM30.Controls.Add(this.lblNumOnePage);
            this.pnlM30.Controls.Add(this.btnCreateUIDRnd);
            this.pnlM30.Location = new System.Drawing.Point(1, 107);
            this.pnlM30.Name = "pnlM30";
            this.pnlM30.Size = new System.Drawing.Size(208, 120);
            this.pnlM30.TabIndex = 41;
            this.pnlM30.Resize += new System.EventHandler(this.pnlM30_Resize);
            // 
            // numAutoPageTime
            // 
            this.numAutoPageTime.Location = new System.Drawing.Point(101, 90);
            this.numAutoPageTime.Maximum = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numAutoPageTime.Name = "numAutoPageTime";
            this.numAutoPageTime.Size = new System.Drawing.Size(101, 21);
            this.numAutoPageTime.TabIndex = 42;
            this.numAutoPageTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numAutoPageTime.ValueChanged += new System.EventHandler(this.numAutoPageTime_ValueChanged);
            // 
            // cboNumOnePage
            // 
            this.cboNumOnePage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNumOnePage.FormattingEnabled = true;
            this.cboNumOnePage.Items.AddRange(new object[] {
            "20",
            "30",
            "全屏"});
            this.cboNumOnePage.Location = new System.Drawing.Point(101, 60);
            this.cboNumOnePage.Name = "cboNumOnePage";
            this.cboNumOnePage.Size = new System.Drawing.Size(101, 20);
            this.cboNumOnePage.TabIndex = 41;
            this.cboNumOnePage.SelectedIndexChanged += new System.EventHandler(this.cboNumOnePage_SelectedIndexChanged);
            // 
            // btnCreateUIDAsc
            // 
            this.btnCreateUIDAsc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateUIDAsc.Location = new System.Drawing.Point(4, 0);
            this.btnCreateUIDAsc.Name = "btnCreateUIDAsc";
            this.btnCreateUIDAsc.Size = new System.Drawing.Size(200, 23);
            this.btnCreateUIDAsc.TabIndex = 40;
            this.btnCreateUIDAsc.Text = "顺序生成UID";
            this.btnCreateUIDAsc.UseVisualStyleBackColor = true;
            this.btnCreateUIDAsc.Click += new System.EventHandler(this.btnCreateUIDAsc_Click);
            // 
            // lblAutoPageTime
            // 
            this.lblAutoPageTime.AutoSize = true;
            this.lblAutoPageTime.Location = new System.Drawing.Point(4, 93);
            this.lblAutoPageTime.Name = "lblAutoPageTime";
            this.lblAutoPageTime.Size = new System.Drawing.Size(77, 12);
            this.lblAutoPageTime.TabIndex = 2;
            this.lblAutoPageTime.Text = "自动翻页秒数";
            // 
            // lblNumOnePage
            // 
            this.lblNumOnePage.AutoSize = true;
            this.lblNumOnePage.Location = new System.Drawing.Point(4, 63);
            this.lblNumOnePage.Name = "lblNumOnePage";
            this.lblNumOnePage.Size = new System.Drawing.Size(53, 12);
            this.lblNumOnePage.TabIndex = 2;
            this.lblNumOnePage.Text = "分屏人数";
            // 
            // btnCreateUIDRnd
            // 
            this.btnCreateUIDRnd.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreateUIDRnd.Location = new System.Drawing.Point(4, 29);
            this.btnCreateUIDRnd.Name = "btnCreateUIDRnd";
            this.btnCreateUIDRnd.Size = new System.Drawing.Size(200, 23);
            this.btnCreateUIDRnd.TabIndex = 40;
            this.btnCreateUIDRnd.Text = "随机生成UID";
            this.btnCreateUIDRnd.UseVisualStyleBackColor = true;
            this.btnCreateUIDRnd.Click += new System.EventHandler(this.btnCreateUIDRnd_Click);
            // 
            // cboFieldSignInCode
            // 
            this.cboFieldSignInCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboFieldSignInCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFieldSignInCode.FormattingEnabled = true;
            this.cboFieldSignInCode.Items.AddRange(new object[] {
            "键盘编号",
            "姓名",
            "分组",
            "签到码"});
            this.cboFieldSignInCode.Location = new System.Drawing.Point(6, 49);
            this.cboFieldSignInCode.Name = "cboFieldSignInCode";
            this.cboFieldSignInCode.Size = new System.Drawing.Size(200, 20);
            this.cboFieldSignInCode.TabIndex = 38;
            this.cboFieldSignInCode.SelectedIndexChanged += new System.EventHandler(this.cboFieldSignInCode_SelectedIndexChanged);
            // 
            // btnClearSignInData
            // 
            this.btnClearSignInData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClearSignInData.Location = new System.Drawing.Point(5, 78);
            this.btnClearSignInData.Name = "btnClearSignInData";
            this.btnClearSignInData.Size = new System.Drawing.Size(200, 23);
            this.btnClearSignInData.TabIndex = 40;
            this.btnClearSignInData.Text = "清空UID签到数据";
            this.btnClearSignInData.UseVisualStyleBackColor = true;
            this.btnClearSignInData.Click += new System.EventHandler(this.btnClearSignInData_Click);
            // 
            // lblFieldSignInCode
            // 
            this.lblFieldSignInCode.AutoSize = true;
            this.lblFieldSignInCode.Location = new System.Drawing.Point(12, 52);
            this.lblFieldSignInCode.Name = "lblFieldSignInCode";
            this.lblFieldSignInCode.Size = new System.Drawing.Size(71, 12);
            this.lblFieldSignInCode.TabIndex = 37;
            this.lblFieldSignInCode.Text = "UID有效字段";
            // 
            // gbxItemText
            // 
            this.gbxItemText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxItemText.Controls.Add(this.txtSignInOk);
            this.gbxItemText.Controls.Add(this.txtSignInNot);
            this.gbxItemText.Controls.Add(this.lblSignInNot);
            this.gbxItemText.Controls.Add(this.lblSignInOk);
            this.gbxItemText.Location = new System.Drawing.Point(0, 3);
            this.gbxItemText.Name = "gbxItemText";
            this.gbxItemText.Size = new System.Drawing.Size(210, 116);
            this.gbxItemText.TabIndex = 11;
            this.gbxItemText.TabStop = false;
            this.gbxItemText.Text = "签到状态文本设置";
            // 
            // txtSignInOk
            // 
            this.txtSignInOk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSignInOk.Location = new System.Drawing.Point(5, 38);
            this.txtSignInOk.Name = "txtSignInOk";
            this.txtSignInOk.Size = new System.Drawing.Size(199, 21);
            this.txtSignInOk.TabIndex = 1;
            this.txtSignInOk.TextChanged += new System.EventHandler(this.txtSignInOk_TextChanged);
            // 
            // txtSignInNot
            // 
            this.txtSignInNot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSignInNot.Location = new System.Drawing.Point(5, 81);
            this.txtSignInNot.Name = "txtSignInNot";
            this.txtSignInNot.Size = new System.Drawing.Size(199, 21);
            this.txtSignInNot.TabIndex = 0;
            this.txtSignInNot.TextChanged += new System.EventHandler(this.txtSignInNot_TextChanged);
            // 
            // lblSignInNot
            // 
            this.lblSignInNot.AutoSize = true;
            this.lblSignInNot.Location = new System.Drawing.Point(6, 66);
            this.lblSignInNot.Name = "lblSignInNot";
            this.lblSignInNot.Size = new System.Drawing.Size(41, 12);
            this.lblSignInNot.TabIndex = 2;
            this.lblSignInNot.Text = "未签到";
            // 
            // lblSignInOk
            // 
            this.lblSignInOk.AutoSize = true;
            this.lblSignInOk.Location = new System.Drawing.Point(6, 23);
            this.lblSignInOk.Name = "lblSignInOk";
            this.lblSignInOk.Size = new System.Drawing.Size(41, 12);
            this.lblSignInOk.TabIndex = 2;
            this.lblSignInOk.Text = "已签到";
            // 
            // cboSignInMode
            // 
            this.cboSignInMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cboSignInMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSignInMode.FormattingEnabled = true;
            this.cboSignInMode.Items.AddRange(new object[] {
            "20",
            "30",
            "全屏"});
            this.cboSignInMode.Location = new System.Drawing.Point(6, 20);
            this.cboSignInMode.Name = "cboSignInMode";
            this.cboSignInMode.Size = new System.Drawing.Size(200, 20);
            this.cboSignInMode.TabIndex = 41;
            this.cboSignInMode.SelectedIndexChanged += new System.EventHandler(this.cboSignInMode_SelectedIndexChanged);
            // 
            // ucResponsePara
            // 
            this.ucResponsePara.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucResponsePara.BackColor = System.Drawing.Color.White;
            this.ucResponsePara.Location = new System.Drawing.Point(0, 125);
            this.ucResponsePara.Name = "ucResponsePara";
            this.ucResponsePara.Size = new System.Drawing.Size(210, 174);
            this.ucResponsePara.TabIndex = 12;
            this.ucResponsePara.TagSet = null;
            // 
            // ucKeypadPara
            // 
            this.ucKeypadPara.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucKeypadPara.BackColor = System.Drawing.Color.White;
            this.ucKeypadPara.Location = new System.Drawing.Point(0, 305);
            this.ucKeypadPara.Name = "ucKeypadPara";
            this.ucKeypadPara.Size = new System.Drawing.Size(210, 112);
            this.ucKeypadPara.TabIndex = 10;
            this.ucKeypadPara.TagSet = null;
            this.ucKeypadPara.Visible = false;
            // 
            // PanelSignIn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ucResponsePara);
            this.Controls.Add(this.gbxItemText);
            this.Controls.Add(this.ucKeypadPara);
            this.Controls.Add(this.gbxSignIn);
            this.Name = "PanelSignIn";
            this.Size = new System.Drawing.Size(210, 750);
            this.Load += new System.EventHandler(this.PanelSignIn_Load);
            this.gbxSignIn.ResumeLayout(false);
            this.gbxSignIn.PerformLayout();
            this.pnlM30.ResumeLayout(false);
            this.pnlM30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutoPageTime)).EndInit();
            this.gbxItemText.ResumeLayout(false);
            this.gbxItemText.PerformLayout();
            this.ResumeLayout(false);

        }
        public UcKeypadPara ucKeypadPara;
        private System.Windows.Forms.TextBox txtSignInOk;
        private System.Windows.Forms.TextBox txtSignInNot;
        private System.Windows.Forms.Label lblSignInOk;
        private System.Windows.Forms.Label lblSignInNot;
        public System.Windows.Forms.GroupBox gbxItemText;
        public System.Windows.Forms.GroupBox gbxSignIn;
        private System.Windows.Forms.ComboBox cboFieldSignInCode;
        private System.Windows.Forms.Label lblFieldSignInCode;
        private System.Windows.Forms.Button btnClearSignInData;
        public UcResponsePara ucResponsePara;
        private System.Windows.Forms.Button btnCreateUIDRnd;
        private System.Windows.Forms.Label lblNumOnePage;
        private System.Windows.Forms.Button btnCreateUIDAsc;
        private System.Windows.Forms.Panel pnlM30;
        private System.Windows.Forms.NumericUpDown numAutoPageTime;
        private System.Windows.Forms.ComboBox cboNumOnePage;
        private System.Windows.Forms.Label lblAutoPageTime;
        private System.Windows.Forms.ComboBox cboSignInMode;
        #endregion
    }

}
