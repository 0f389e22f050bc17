/*
 * Three option panels for the slide currently being edited: an empty operator panel, a panel that
 * picks two slides to compare, and a panel that picks one answer slide and one grouping to compare
 * it against. Each panel listens to two static events: the language-change event reapplies its
 * localized texts, and the enable event turns the whole control on or off. LoadData fills the
 * controls from the active presentation and the slide tags. While it runs, IsLoad makes the change
 * handlers return early. After loading, each user change is written to the assigned TagSet and the
 * chart of the edited slide is rebuilt through InitChart, so the caller must assign TagSet before
 * LoadData or any user interaction on the two comparison panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace SolveNor
{
    /// <summary>
    /// 操作向导面板
    /// </summary>
    public partial class PanelOperator : UserControl, IPanel, IPanelChange
    {
        #region 公共函数和属性

        /// <summary>
        /// 标签
        /// </summary>
        public TagSet TagSet 
        {
            get
            {
                return this.mTagSet;
            }
            set
            {
                this.mTagSet = value;
            }
        }
        /// <summary>
        /// Stays null until the owner assigns it through the TagSet property.
        /// </summary>
        private TagSet mTagSet = null;

        #endregion

        #region 加载
        public PanelOperator()
        {
            InitializeComponent();

            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(FrmSystemSet_LanguageSetEvent);
            FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);

            // Applies the localized texts for this control, looked up by its Name.
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
        }

        void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }

        void FrmSystemSet_LanguageSetEvent()
        {
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
        }

        /// <summary>
        /// 面板底色
        /// </summary>
        public Color PanelColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }


        /// <summary>
        /// 标识是否装载数据
        /// </summary>
        private bool IsLoad = false;
        /// <summary>
        /// 装载数据
        /// </summary>
        public void LoadData()
        {
            this.IsLoad = true;

            this.IsLoad = false;
        }

        public void ChangeData(TagKey tagKey, object value)
        {
        }

        private void PanelOperator_Load(object sender, EventArgs e)
        {

        }
        #endregion
    }

    /// <summary>
    /// 设置 幻灯片对比分析 面板
    /// </summary>
    public partial class PanelSlideCompChart : UserControl, IPanel, IPanelChange
    {
        #region 公共函数和属性

        /// <summary>
        /// 标签
        /// </summary>
        public TagSet TagSet
        {
            get
            {
                return this.mTagSet;
            }
            set
            {
                this.mTagSet = value;
            }
        }
        private TagSet mTagSet = null;
        #endregion

        private bool IsLoad = false;
        /// <summary>
        /// Holds slide IDs in the same order as the items of both combo boxes, so the item at index
        /// i in cboSlide1 or cboSlide2 stands for LstSlideIds[i]. Both combos share this one list
        /// because they always receive identical items.
        /// </summary>
        private List<int> LstSlideIds = new List<int>();

        #region 初始化和设置自定义参数

        public PanelSlideCompChart()
        {
            InitializeComponent();

            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(FrmSystemSet_LanguageSetEvent);
            FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);


            // Shrinks the control to end at the group box bottom, so 116 becomes 112 with the
            // designer sizes.
            this.Height = this.gbxSet.Bottom;
            // Runs the language handler once at construction so the group box caption is localized
            // before the first language-change event.
            this.FrmSystemSet_LanguageSetEvent();
        }

        void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }

        void FrmSystemSet_LanguageSetEvent()
        {
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            // Overwrites the caption set by SetLanguage with the text from the given section and
            // key, falling back to the supplied default when the entry is missing.
            this.gbxSet.Text = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnSlideCompChart", "对比分析");
        }

        /// <summary>
        /// 面板底色
        /// </summary>
        public Color PanelColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }


        /// <summary>
        /// 装载数据
        /// </summary>
        public void LoadData()
        {
            this.IsLoad = true;

            // Clearing both combos also removes the placeholder items defined in the designer.
            this.LstSlideIds.Clear();
            this.cboSlide1.Items.Clear();
            this.cboSlide2.Items.Clear();
            Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = Globals.TorteNixARSAddIn.Application.ActivePresentation;
            // PowerPoint slide collections are 1-based, so the loop runs from 1 to Count
            // inclusive.
            for (int sldIndex = 1; sldIndex <= pptPresentation.Slides.Count; sldIndex++)
            {
                Microsoft.Office.Interop.PowerPoint.Slide sld = pptPresentation.Slides[sldIndex];
                // Only Group, Choice, Judge, Vote and Grade slides are offered; every other slide
                // type is skipped and gets no entry in LstSlideIds.
                switch (PPTOper.GetSlideType(sld))
                {
                    case ResponseType.Group:
                    case ResponseType.Choice:
                    case ResponseType.Judge:
                    case ResponseType.Vote:
                    case ResponseType.Grade:
                        // The display text is the slide position plus title, for example "3.
                        // Question".
                        string slideName = sldIndex + ". " + PPTOper.GetSlideTitle(sld);
                        this.cboSlide1.Items.Add(slideName);
                        this.cboSlide2.Items.Add(slideName);
                        this.LstSlideIds.Add(sld.SlideID);
                        break;
                }
            }
            // Restores the saved pair from the edited slide's own tags, with IDs of deleted slides
            // already dropped. For example, saved IDs 256,260 against LstSlideIds [256, 258, 260]
            // select index 0 in cboSlide1 and index 2 in cboSlide2. A saved ID whose slide is no
            // longer an offered type leaves that combo unselected.
            List<int> lstSlideIds = GetSlideCompIds(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);
            if (lstSlideIds.Count >= 1)
            {
                int idx = this.LstSlideIds.IndexOf(lstSlideIds[0]);
                if (idx >= 0) this.cboSlide1.SelectedIndex = idx;
            }
            if (lstSlideIds.Count >= 2)
            {
                int idx = this.LstSlideIds.IndexOf(lstSlideIds[1]);
                if (idx >= 0) this.cboSlide2.SelectedIndex = idx;
            }

            this.IsLoad = false;

            // Redraws once after IsLoad is cleared, because the selections above made no redraw of
            // their own.
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }

        /// <summary>
        /// Reads the comma-separated ID list in the SlideCompChartIds tag of sld and returns the
        /// IDs that still name a slide in the active presentation, in tag order and with duplicates
        /// kept. Any failure while reading the tag is logged, and the IDs collected so far are
        /// returned, possibly none.
        /// </summary>
        public static List<int> GetSlideCompIds(Microsoft.Office.Interop.PowerPoint.Slide sld)
        {
            List<int> lstSlideIds = new List<int>();

            try
            {
                TagSet tagSet = new TagSet(sld.Tags);
                string sSlideCompIds = tagSet.GetValue(TagKey.SlideCompChartIds).Value;
                string[] csts = sSlideCompIds.Split(',');
                foreach (string cst in csts)
                {
                    int slideId = GeneralLib.ConvertOper.Convert(cst).ToInt;
                    Microsoft.Office.Interop.PowerPoint.Slide sldSlideComp = null;
                    try
                    {
                        // Looking up a missing ID throws; the empty catch leaves sldSlideComp
                        // null, so that ID is skipped.
                        sldSlideComp = Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides.FindBySlideID(slideId);
                    }
                    catch
                    {
                    }
                    if (sldSlideComp != null) lstSlideIds.Add(slideId);
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }

            return lstSlideIds;
        }

        public void ChangeData(TagKey tagKey, object value)
        {
        }

        private void PanelSlideCompChart_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region 操作

        /// <summary>
        /// Joins the IDs behind the selected items of both combos. For example, selecting 256 and
        /// 260 gives "256,260", selecting only the first combo gives "256", and selecting nothing
        /// gives "". If an exception occurs, the text built so far is returned.
        /// </summary>
        private string GetSlideIdsSet()
        {
            string slideIds = "";

            try
            {
                if (this.cboSlide1.SelectedIndex >= 0)
                {
                    slideIds += this.LstSlideIds[this.cboSlide1.SelectedIndex].ToString();
                }

                if (this.cboSlide2.SelectedIndex >= 0)
                {
                    if (slideIds.Length > 0) slideIds += ",";
                    slideIds += this.LstSlideIds[this.cboSlide2.SelectedIndex].ToString();
                }
            }
            catch
            {
            }

            return slideIds;
        }

        /// <summary>
        /// Shared by cboSlide1 and cboSlide2, so a change in either combo rewrites the whole ID
        /// list.
        /// </summary>
        private void cboSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoad) return;
            this.TagSet.SetValue(TagKey.SlideCompChartIds, this.GetSlideIdsSet());

            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }
        #endregion
    }



    /// <summary>
    /// 设置 幻灯片答题分组对比 面板
    /// </summary>
    public partial class PanelSlideCompGroup : UserControl, IPanel, IPanelChange
    {
        #region 公共函数和属性

        /// <summary>
        /// 标签
        /// </summary>
        public TagSet TagSet
        {
            get
            {
                return this.mTagSet;
            }
            set
            {
                this.mTagSet = value;
            }
        }
        private TagSet mTagSet = null;

        #endregion

        private bool IsLoad = false;
        /// <summary>
        /// Builds a comma list of the quoted type names Choice, Judge, Vote and Grade.
        /// </summary>
        private string cResponseType = "'" + ResponseType.Choice.ToString() + "','" + ResponseType.Judge.ToString() + "','" + ResponseType.Vote.ToString() + "','" + ResponseType.Grade.ToString() + "'";

        /// <summary>
        /// Each entry is {quoted slide ID, display text}, kept in the same order as the cboSlide
        /// items. The ID keeps its single quotes, for example "'256'", and the tag comparison in
        /// LoadSlide relies on that quoted form.
        /// </summary>
        private List<List<object>> LstSlide = new List<List<object>>();
        /// <summary>
        /// Each entry is {group ID, display text} in cboGroup item order. Roster-column entries
        /// hold the unquoted RC_ID, while Group-slide entries hold the quoted slide ID.
        /// </summary>
        private List<List<object>> LstGroup = new List<List<object>>();

        #region 初始化和设置自定义参数

        public PanelSlideCompGroup()
        {
            InitializeComponent();
            // Localizes the texts before subscribing, so construction does not depend on the event
            // having fired.
            this.FrmSystemSet_LanguageSetEvent();
            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(FrmSystemSet_LanguageSetEvent);
            FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);

            this.Height = this.gbxSet.Bottom;
        }

        void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }

        void FrmSystemSet_LanguageSetEvent()
        {
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            this.gbxSet.Text = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnAnalyzeSlideGroup", "答题分组对比");
            this.chkInvert.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmAnalyzeSlideGroup", "btnInvert", "反转对比选项");
            this.lblSlide1.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmAnalyzeSlideGroup", "lvwSlide_1", "对比幻灯片");
            this.lblSlide2.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmAnalyzeSlideGroup", "lvwGroup_1", "分组");
        }

        /// <summary>
        /// 面板底色
        /// </summary>
        public Color PanelColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        /// <summary>
        /// Lists Choice, Judge, Vote and Grade slides and preselects the one whose quoted ID equals
        /// the SlideCompGroupSlideID tag. IsLoad is reset after the try/catch, so it is cleared
        /// even when loading fails and the error is only logged.
        /// </summary>
        private void LoadSlide()
        {
            this.IsLoad = true;

            try
            {
                this.LstSlide.Clear();
                this.cboSlide.Items.Clear();

                Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = Globals.TorteNixARSAddIn.Application.ActivePresentation;
                for (int sldIndex = 1; sldIndex <= pptPresentation.Slides.Count; sldIndex++)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide sld = pptPresentation.Slides[sldIndex];

                    ResponseType responseType = PPTOper.GetSlideType(sld);
                    switch (responseType)
                    {
                        case ResponseType.Choice:
                        case ResponseType.Judge:
                        case ResponseType.Vote:
                        case ResponseType.Grade:
                            string slidename = sldIndex + ". " + PPTOper.GetSlideTitle(sld);
                            string slideid = "'" + sld.SlideID + "'";
                            this.cboSlide.Items.Add(slidename);
                            this.LstSlide.Add(new List<object>() { slideid, slidename });

                            if (this.TagSet.GetValue(TagKey.SlideCompGroupSlideID).Value == slideid) this.cboSlide.SelectedIndex = this.cboSlide.Items.Count - 1;
                            
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }

            this.IsLoad = false;
            // When nothing matched the tag, the first slide is selected after IsLoad is cleared.
            // The change handler therefore runs and writes that slide's ID and title and redraws
            // the chart, with ReadOnlyPPT forced to false for that call and then restored.
            if (this.cboSlide.Items.Count > 0 && this.cboSlide.SelectedIndex < 0)
            {
                bool bOld = this.TagSet.ReadOnlyPPT;
                this.TagSet.ReadOnlyPPT = false;
                this.cboSlide.SelectedIndex = 0;
                this.TagSet.ReadOnlyPPT = bOld;
            }
        }

        /// <summary>
        /// Fills the group choices in two blocks: first the roster columns, when the response list
        /// is enabled, then every Group-type slide. Each block preselects the entry whose ID equals
        /// the SlideCompGroupGroupID tag.
        /// </summary>
        private void LoadGroup()
        {
            this.IsLoad = true;

            try
            {
                this.LstGroup.Clear();
                this.cboGroup.Items.Clear();
                
                string sqlCmd = "";
                System.Data.DataTable dt = null;
                if (GlobalInfo.response.EnableList)
                {
                    // Takes the roster columns with RC_Index above 1, in ascending index order.
                    sqlCmd = "SELECT ST_RosterColumn.RC_Index, ST_RosterColumn.RC_Name, ST_RosterColumn.RC_ID" +
                             " FROM ST_RosterColumn WHERE (((ST_RosterColumn.RC_Index)>1))" +
                             " ORDER BY ST_RosterColumn.RC_Index ASC";
                    GlobalInfo.DBOperation.OpenDataSet(sqlCmd);
                    dt= GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        System.Data.DataRow dr = dt.Rows[i];
                        // Numbers roster entries by their list position without a space, for
                        // example "1.Name", unlike the "5. Title" form used for Group slides.
                        string groupname = (this.LstGroup.Count+1) + "." + dr["RC_Name"];
                        string groupid = dr["RC_ID"]+"";
                        this.cboGroup.Items.Add(groupname);
                        this.LstGroup.Add(new List<object>() { groupid, groupname });
                        if (this.TagSet.GetValue(TagKey.SlideCompGroupGroupID).Value == groupid) this.cboGroup.SelectedIndex = this.cboGroup.Items.Count - 1;
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }

                Microsoft.Office.Interop.PowerPoint.Presentation pptPresentation = Globals.TorteNixARSAddIn.Application.ActivePresentation;
                for (int sldIndex = 1; sldIndex <= pptPresentation.Slides.Count; sldIndex++)
                {
                    Microsoft.Office.Interop.PowerPoint.Slide sld = pptPresentation.Slides[sldIndex];

                    ResponseType responseType = PPTOper.GetSlideType(sld);
                    switch (responseType)
                    {
                        case ResponseType.Group:
                            string groupname = sldIndex + ". " + PPTOper.GetSlideTitle(sld);
                            string groupid = "'" + sld.SlideID + "'";
                            this.cboGroup.Items.Add(groupname);
                            this.LstGroup.Add(new List<object>() { groupid, groupname });
                            if (this.TagSet.GetValue(TagKey.SlideCompGroupGroupID).Value == groupid) this.cboGroup.SelectedIndex = this.cboGroup.Items.Count - 1;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
            }

            this.IsLoad = false;
            // Same fallback as in LoadSlide: with no match, the first group is selected and the
            // handler saves its ID and redraws the chart.
            if (this.cboGroup.Items.Count > 0 && this.cboGroup.SelectedIndex < 0)
            {
                bool bOld = this.TagSet.ReadOnlyPPT;
                this.TagSet.ReadOnlyPPT = false;
                this.cboGroup.SelectedIndex = 0;
                this.TagSet.ReadOnlyPPT = bOld;
            }
        }

        /// <summary>
        /// 装载数据
        /// </summary>
        public void LoadData()
        {
            // The checkbox is set under IsLoad, so its handler does not write the value back. A
            // tag value of 1 checks the box; any other value unchecks it.
            this.IsLoad = true;
            this.chkInvert.Checked = this.TagSet.GetValue(TagKey.SlideCompInvert).ToInt == 1;
            this.IsLoad = false;
            // LoadSlide and LoadGroup each set and clear IsLoad themselves, and either one may
            // trigger a redraw through its first-item fallback.
            LoadSlide();
            LoadGroup();
        }

        public void ChangeData(TagKey tagKey, object value)
        {
        }

        private void PanelSlideCompGroup_Load(object sender, EventArgs e)
        {

        }
        #endregion

        #region 操作

        private void chkInvert_CheckedChanged(object sender, EventArgs e)
        {
            if (this.IsLoad) return;
            // Stores the checkbox as 1 or 0, the same values LoadData reads back.
            this.TagSet.SetValue(TagKey.SlideCompInvert, this.chkInvert.Checked ? 1 : 0);

            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }

        private void cboSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoad) return;
            // Saves both the quoted slide ID and the display text of the chosen slide.
            this.TagSet.SetValue(TagKey.SlideCompGroupSlideID, this.LstSlide[this.cboSlide.SelectedIndex][0]);
            this.TagSet.SetValue(TagKey.SlideCompGroupSlideTitle, this.LstSlide[this.cboSlide.SelectedIndex][1]);
            
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }

        private void cboGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.IsLoad) return;
            this.TagSet.SetValue(TagKey.SlideCompGroupGroupID, this.LstGroup[this.cboGroup.SelectedIndex][0]);

            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }
        #endregion
    }
}
