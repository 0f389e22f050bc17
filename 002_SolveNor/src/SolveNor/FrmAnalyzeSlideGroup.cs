/*
 * Builds a cross-tabulation chart that compares answers to one question, chosen in lvwSlide,
 * against either a second question or a roster column, chosen in lvwGroup. Load fills both lists
 * from the database and then draws once. Each later selection change, radio-button change or
 * invert click re-runs ShowChartGroupComp. That method reads the two selected Tags, queries option
 * texts and each voter's stored results, counts voters into a matrix, optionally transposes it,
 * and passes it to ShowChartData, which configures the shared ManageChart bound to MSChart.
 * CreateChartPic drives the same path to save a PNG, and GetChartGroupCompData repeats the
 * counting statically and returns the matrix instead of drawing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

using GeneralLib;

namespace SolveNor
{
    public partial class FrmAnalyzeSlideGroup : Form
    {
        /// <summary>
        /// Starts true, so by default the matrix is transposed: the lvwGroup side supplies the
        /// legend and the lvwSlide side supplies the axis. btnInvert toggles it, and CreateChartPic
        /// sets it to the negation of its isInvert argument.
        /// </summary>
        private bool IsInvertCross = true;
        /// <summary>
        /// Set true while Load fills the lists. LoadSlide and LoadGroup select item 0, which raises
        /// SelectedIndexChanged, and every handler returns early while this is set, so the chart is
        /// not drawn half-loaded.
        /// </summary>
        private bool IsLoading = false;
        /// <summary>
        /// Set by ShowBack before the form is shown. When true, Load skips its initial draw,
        /// ShowChartData takes the chart type from the two fields below instead of the radio
        /// buttons, and the radio-button handlers do nothing.
        /// </summary>
        private bool IsShowBack = false;
        /// <summary>
        /// Chart type and 3D flag used only while IsShowBack is true; CreateChartPic is the only
        /// code shown that sets them.
        /// </summary>
        private ChartTypes ShowBackChartType;
        private bool ShowBackIs3D;

        /// <summary>
        /// SQL IN-list of TT_ID values whose questions appear in lvwSlide. The single quotes are
        /// part of the value because it is pasted directly into the query. LoadSlide may replace it
        /// with a list that also contains 'Order'.
        /// </summary>
        private string cResponseType = "'Choice','Judge','Vote','Grade'";

        /// <summary>
        /// Created in Load and bound to MSChart. ShowChartData writes every setting onto it before
        /// asking it to redraw, so it must exist before the first ShowChartGroupComp call.
        /// </summary>
        public ManageChart Chart = null;

        /// <summary>
        /// Full-screen state. The four fields below hold the form and panel geometry saved on
        /// entering full screen and restored on leaving it, and the form's Tag holds the window
        /// title in between.
        /// </summary>
        private bool IsFullScreen = false;
        private Point OldFrmPoint;
        private Size OldFrmSize;
        private Point OldPnlPoint;
        private Size OldPnlSize;

        public FrmAnalyzeSlideGroup()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmAnalyzeSlideGroup_Load(object sender, EventArgs e)
        {
            // Two layouts for lvwSlide depend on the OEMLogo value. One shows the source and
            // target captions and fits the list between them; the other shows lblGroup and starts
            // the list level with the chart panel.
            if (GlobalInfo.OEMLogo == OEMLogos.oem3eAnalyzer)
            {
                lblSource.Visible = true;
                lblTarget.Visible = true;
                lblGroup.Visible = false;
                lvwSlide.Top = lblSource.Bottom - 5;
                // Stretches the list so its bottom meets lblTarget. With the InitializeComponent
                // sizes, lblSource spans y 10 to 22, so Top = 17, and lblTarget.Top is 252, so
                // Height = 235.
                lvwSlide.Height = lblTarget.Top - lvwSlide.Top;
            }
            else
            {
                lblSource.Visible = false;
                lblTarget.Visible = false;
                lblGroup.Visible = true;
                // With the InitializeComponent sizes, Top = 10 from pnlChart and Height = 252 - 10
                // = 242, ending at lblGroup.
                lvwSlide.Top = pnlChart.Top;
                lvwSlide.Height = lblGroup.Top - lvwSlide.Top;
            }

            // Must be set before LoadSlide and LoadGroup, because their selection of the first
            // item fires the SelectedIndexChanged handlers.
            IsLoading = true;

            ResponseDB.UpdateSlideIndexToDB();

            // Chart has to be bound to MSChart before anything draws. Fill docking makes the chart
            // fill pnlChart instead of keeping its InitializeComponent size, and ShowChartData
            // later reads that docked size into Chart.Width and Chart.Height.
            Chart = new ManageChart();
            Chart.MsChart = MSChart;
            MSChart.Dock = DockStyle.Fill;

            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            this.LoadSlide();
            this.LoadGroup();

            // In ShowBack mode nothing is drawn here; the caller is expected to draw through
            // CreateChartPic instead.
            if (IsShowBack == false) ShowChartGroupComp();

            // IsLoading is cleared before the saved radio choices are restored. If SetControlCheck
            // changes which button is checked, the CheckedChanged handlers redraw the chart and
            // write the name back to the INI file, unless IsShowBack is set.
            IsLoading = false;
            List<string> buttons = new List<string>();
            // Reads the radio-button names stored by rbtChartDataLabel_CheckedChanged and
            // rbtChartType_CheckedChanged under this form's Name section, so the last label and
            // chart style chosen come back on the next open.
            buttons.Add(GlobalInfo.IniCtlSystem.ReadString(this.Name, "ChartDataLabel", ""));
            buttons.Add(GlobalInfo.IniCtlSystem.ReadString(this.Name, "ChartType", ""));
            ControlOper.SetControlCheck(this, buttons);
        }

        /// <summary>
        /// Sets the flag before Show so that Load, which runs during Show, sees it and skips the
        /// initial draw and the radio-driven styling.
        /// </summary>
        public void ShowBack()
        {
            IsShowBack = true;
            this.Show();
        }

        /// <summary>
        /// Renders a chosen pair to a PNG without user input. Items are picked by index, so both
        /// indices must be valid for the loaded lists. Selecting them can itself fire
        /// SelectedIndexChanged and redraw with the previous settings; the explicit
        /// ShowChartGroupComp call below redraws with the new ones.
        /// </summary>
        public void CreateChartPic(int sldSelIndex, int grpSelIndex, int chartLabel, ChartTypes showBackChartType, bool showBackIs3D, bool isInvert, string path, string filePic, int W, int H)
        {

            lvwSlide.Items[sldSelIndex].Selected = true;
            lvwGroup.Items[grpSelIndex].Selected = true;

            // isInvert is negated, so passing false gives IsInvertCross = true, which is the same
            // transposed view the form shows by default.
            IsInvertCross = !isInvert;
            ShowBackChartType = showBackChartType;
            ShowBackIs3D = showBackIs3D;

            List<string> buttons = new List<string>();
            // chartLabel picks the button by name suffix. For example, 3 selects
            // rbtChartDataLabel3, whose Tag ltNumberValueAndPercent becomes Chart.LabelType. The
            // label handler returns early in ShowBack mode, so only the explicit call below draws.
            buttons.Add("rbtChartDataLabel" + chartLabel);
            ControlOper.SetControlCheck(this, buttons);

            ShowChartGroupComp();


            // The image path is path + filePic with no separator added, so path must already end
            // with one for the file to land inside the created directory.
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Resizing happens after ShowChartData has copied the previous MSChart size into
            // Chart.Width and Chart.Height; only the control itself gets W by H before SaveImage.
            MSChart.Size = new Size(W, H);
            MSChart.SaveImage(path + filePic, ChartImageFormat.Png);
        }

        /// <summary>
        /// Fills lvwSlide with questions whose type is in cResponseType and whose T_ID is shorter
        /// than 12 characters, in T_Index order. Each item's Tag is the T_ID wrapped in single
        /// quotes, ready for SQL IN-lists and used as the dictionary key in ShowChartGroupComp.
        /// SubItems[0].Tag holds TT_ID, which later becomes slideType.
        /// </summary>
        private void LoadSlide()
        {
            try
            {
                lvwSlide.Items.Clear();

                // Only this OEMLogo and OEMLogo2 combination adds 'Order' questions. The field
                // keeps the longer list for later calls on the same form.
                if (GlobalInfo.OEMLogo == OEMLogos.oemLorlaZo && GlobalInfo.OEMLogo2 == OEMLogos2.TorteNix)
                {
                    cResponseType = "'Choice','Judge','Vote','Grade','Order'";
                }

                string strSQL = "Select * From ST_Topic WHERE " +
                    "(((ST_Topic.TT_ID) IN(" + cResponseType + ")) And (len(T_ID)<12)) " +
                    "Order By T_Index Asc";

                GlobalInfo.DBOperation.OpenDataSet(strSQL);
                DataTable slide = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < slide.Rows.Count; i++)
                {
                    DataRow drow = slide.Rows[i];

                    ListViewItem items = lvwSlide.Items.Add(drow["T_Index"].ToString());
                    items.SubItems.Add(drow["T_Title"].ToString());
                    items.SubItems[0].Tag = drow["TT_ID"].ToString();        //反馈类型列
                    items.Tag = "'" + drow["T_ID"].ToString() + "'";
                }
                GlobalInfo.DBOperation.CloseDataSet();

                // In Load this selection is made while IsLoading is true, so it draws nothing by
                // itself.
                if (lvwSlide.Items.Count > 0) lvwSlide.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the list may be left partly filled or empty.
                // ShowChartGroupComp then returns without drawing when nothing is selected.
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// Fills lvwGroup with roster columns first, only when response.EnableList is true, then
        /// with 'Group'-type questions. Roster items get the bare RC_ID as Tag, while question
        /// items get a quoted T_ID. ShowChartGroupComp chooses its branch by testing the Tag for a
        /// quote.
        /// </summary>
        private void LoadGroup()
        {
            try
            {
                lvwGroup.Items.Clear();
                string strSQL = "";

                if (GlobalInfo.response.EnableList)
                {
                    // RC_Index greater than 1 leaves out the roster columns with index 1 or lower.
                    strSQL = "SELECT ST_RosterColumn.RC_Index, ST_RosterColumn.RC_Name, ST_RosterColumn.RC_ID " +
                                "FROM ST_RosterColumn WHERE (((ST_RosterColumn.RC_Index)>1)) ORDER BY ST_RosterColumn.RC_Index ASC";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    DataTable groupType = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (int i = 0; i < groupType.Rows.Count; i++)
                    {
                        DataRow drow = groupType.Rows[i];

                        string cColumnID = drow["RC_ID"].ToString();
                        string cColumnName = drow["RC_Name"].ToString();
                        // Numbering continues across both queries. With three roster columns, for
                        // example, the first group question is labelled "4".
                        ListViewItem items = lvwGroup.Items.Add((lvwGroup.Items.Count + 1).ToString());
                        items.SubItems.Add(cColumnName);
                        items.Tag = cColumnID;
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }

                strSQL = "SELECT ST_Topic.T_ID, ST_Topic.T_Index, ST_Topic.T_Title, ST_Topic.TT_ID " +
                            "FROM ST_Topic WHERE (((ST_Topic.TT_ID)='Group') And (len(T_ID)<12)) ORDER BY ST_Topic.T_Index ASC";

                GlobalInfo.DBOperation.OpenDataSet(strSQL);
                DataTable slide = GlobalInfo.DBOperation.DataSet.Tables[0];
                for (int i = 0; i < slide.Rows.Count; i++)
                {
                    DataRow drow = slide.Rows[i];

                    string cTitle = drow["T_Title"].ToString();
                    ListViewItem items = lvwGroup.Items.Add((lvwGroup.Items.Count + 1).ToString());
                    items.SubItems.Add(cTitle);
                    items.Tag = "'" + drow["T_ID"].ToString() + "'";
                }
                GlobalInfo.DBOperation.CloseDataSet();

                if (lvwGroup.Items.Count > 0) lvwGroup.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 显示图表中的数据
        /// </summary>
        /// <param name="aryLegentText"> 图例 </param>
        /// <param name="aryOptionText"> 坐标轴文字 </param>
        /// <param name="lstData"> 绘图的数据 </param>
        private void ShowChartData(string[] aryLegentText, string[] aryOptionText, List<double[]> lstData, string slideType = "", Dictionary<string, string> optionTextFull = null)
        {
            // Caps the legend entries and the data rows at 20 each; axis texts are not trimmed.
            // lstData is shortened in place, so the caller's list loses rows 21 and later. For
            // example, 25 legend texts become the first 20.
            int maxRows = 20;
            if (aryLegentText.Length > maxRows)
            {
                string[] tempData = new string[maxRows];
                Array.Copy(aryLegentText, tempData, maxRows);
                aryLegentText = tempData;
            }
            // After the cap, the data and legend arrays are again matched in length, given that
            // ShowChartGroupComp passes one row per legend text.
            if (lstData.Count > maxRows)
            {
                lstData.RemoveRange(maxRows, lstData.Count - maxRows);
            }

            Chart.LegentText = aryLegentText;
            Chart.XValue = aryOptionText;
            Chart.YValues = lstData;

            //如果用图表页面原有设置
            RadioButton rbtChart;
            if (IsShowBack == true)
            {
                Chart.ChartType = ShowBackChartType;
                Chart.Is3D = ShowBackIs3D;
            }
            else
            {
                // The chart type comes from the checked button's Tag, parsed as a ChartTypes name,
                // such as ctColumnBox.
                rbtChart = GeneralLib.ControlOper.GetChecked(this.rbtChartType2);
                Chart.ChartType = GeneralLib.EnumName<ChartTypes>.GetEnum(rbtChart.Tag.ToString());
                // 3D is read from the button Name. "rbtChartType3D2" has "3D" at index 12, so the
                // result is true; "rbtChartType2" gives -1, so the result is false.
                Chart.Is3D = (rbtChart.Name.IndexOf("3D") > 0);
            }
            RadioButton rbtLabel = GeneralLib.ControlOper.GetChecked(this.rbtChartDataLabel1);
            // The label type is the checked label button's Tag parsed as a LabelTypes name; for
            // example ltPercent comes from rbtChartDataLabel2.
            Chart.LabelType = GeneralLib.EnumName<LabelTypes>.GetEnum(rbtLabel.Tag.ToString());
            Chart.LegendEnable = true;
            Chart.LegentDocking = LegentDockings.ldRight;
            // Chart size is taken from the control as it is now, which after Load is the size
            // MSChart gets from Fill docking inside pnlChart.
            Chart.Width = MSChart.Width;
            Chart.Height = MSChart.Height;

            // The title is the selected question's text from lvwSlide's second column, replacing
            // any earlier title. If nothing is selected, the previous title stays.
            if (lvwSlide.SelectedItems.Count > 0)
            {
                Chart ch = Chart.MsChart;
                ch.Titles.Clear();
                ch.Titles.Add(lvwSlide.SelectedItems[0].SubItems[1].Text);
                ch.Titles[0].Alignment = ContentAlignment.TopCenter;
                ch.Titles[0].Font = Chart.ItemLabelFont;
            }

            //如果源数据组指定为排序题
            if (slideType == "Order")
            {
                // An Order source question is drawn unstacked by UpdateChart2, which also receives
                // the number-to-full-text map. The invert button is hidden for it; every other
                // type is drawn stacked with the invert button shown.
                Chart.UseStacked = false;
                Chart.UpdateChart2(optionTextFull);
                btnInvert.Visible = false;
            }
            else
            {
                Chart.UseStacked = true;
                Chart.UpdateChart(false);
                btnInvert.Visible = true;
            }

            // The chart-style group box follows the invert button, so choosing an Order question
            // also disables the style choices.
            groupBox1.Enabled = btnInvert.Visible;
        }

        /// <summary>
        /// 显示图表中的数据
        /// </summary>
        private void ShowChartGroupComp()
        {
            // Reads both selections and returns without drawing if either list has none selected.
            // The [0] ID is the lvwSlide question, quoted; [1] is either a quoted question or a
            // bare roster column ID from lvwGroup.
            try
            {
                //列
                ListViewItem slideItem = null;
                if (lvwSlide.SelectedItems.Count > 0) slideItem = lvwSlide.SelectedItems[0];
                if (slideItem == null) return;

                string slideType = "";
                // For items built by LoadSlide this is TT_ID, so an 'Order' question switches the
                // labelling and drawing paths below.
                if (slideItem.SubItems[0].Tag != null) slideType = slideItem.SubItems[0].Tag.ToString();

                //行
                ListViewItem groupItem = null;
                if (lvwGroup.SelectedItems.Count > 0) groupItem = lvwGroup.SelectedItems[0];
                if (groupItem == null) return;

                int cRowColNo = 2;
                string[] topicIDs = new string[cRowColNo];    //题目ID
                topicIDs[0] = slideItem.Tag.ToString();       //列
                topicIDs[1] = groupItem.Tag.ToString();       //行

                // The chart is hidden while it is rebuilt. The overload catches its own
                // exceptions, so Visible is set back to true even when building fails.
                this.MSChart.Visible = false;
                this.ShowChartGroupComp(slideType, topicIDs);
                this.MSChart.Visible = true;

            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }



        /// <summary>
        /// 显示图表中的数据
        /// </summary>
        private void ShowChartGroupComp(string slideType, string[] aryTopicID)
        {
            // Builds the option labels for both sides, maps each voter to a result string per
            // side, counts voters into a row-by-column matrix, and hands the matrix to
            // ShowChartData. IDs arrive already quoted for questions, and those quoted strings are
            // used both in SQL and as dictionary keys.
            try
            {
                string topicID1 = aryTopicID[0];
                string topicID2 = aryTopicID[1];

                // dic maps an ID to its option labels, and dicRowCol maps an ID to its option
                // count, which is a matrix dimension. dicVoter1 and dicVoter2 map a voter to that
                // side's result string with a trailing comma. lstVoterID lists each voter once in
                // first-seen order. optionTextFull maps option numbers to full texts for Order
                // charts.
                TDictionary<string, string[]> dic = new TDictionary<string, string[]>();
                TDictionary<string, int> dicRowCol = new TDictionary<string, int>();
                TDictionary<string, string> dicVoter1 = new TDictionary<string, string>();
                TDictionary<string, string> dicVoter2 = new TDictionary<string, string>();
                List<string> lstVoterID = new List<string>();

                Dictionary<string, string> optionTextFull = new Dictionary<string, string>();

                string strSQL = "";
                DataTable dataTable = null;
                int i;

                // A quote in the second ID means a question-versus-question cross-tab; a bare ID
                // means the second side is a roster column.
                if (aryTopicID[1].Contains("'"))
                {
                    //如果是题目交叉分析
                    string topicIDs = string.Join(",", aryTopicID);

                    int maxOption = 0;
                    // Reads OptionCount for both questions. A count that is zero, negative or not
                    // a number is skipped, and maxOption ends as the larger of the two counts.
                    strSQL = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Value " +
                                "FROM ST_TopicPar " +
                                "WHERE (((ST_TopicPar.T_ID) In (" + topicIDs + ")) AND ((ST_TopicPar.TP_Name)='OptionCount'))";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string topicID = "'" + drow["T_ID"].ToString() + "'";
                        int optionNo = GeneralLib.ConvertOper.Convert(drow["TP_Value"].ToString()).ToInt;
                        if (optionNo > 0 && (!dicRowCol.Contains(topicID)))
                        {
                            dicRowCol.Add(topicID, optionNo);
                            if (optionNo > maxOption) maxOption = optionNo;
                        }
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                    // Both questions need a positive OptionCount. Selecting the same question on
                    // both sides also yields one entry, so the method returns and the previous
                    // chart stays.
                    if (dicRowCol.Count < 2) return; //要两题才能进行交义分析

                    //获取题目或分组题目的设置
                    string[] aryTopic = new string[maxOption];
                    // Builds the OptionText names to fetch. For example, maxOption 3 gives
                    // 'OptionText_1','OptionText_2','OptionText_3'; the query returns them for
                    // both questions, even past one question's own count.
                    for (i = 0; i < maxOption; i++)
                    {
                        aryTopic[i] = "'OptionText_" + (i + 1).ToString() + "'";
                    }
                    string aryTopic1 = string.Join(",", aryTopic);

                    strSQL =
                                "SELECT DISTINCT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value, ST_Topic.TT_ID FROM ST_Topic INNER JOIN ST_TopicPar ON ST_Topic.T_ID = ST_TopicPar.T_ID " +
                                "WHERE (((ST_TopicPar.TP_Name) In (" + aryTopic1 + ")) " +
                                "AND ((ST_TopicPar.T_ID) In (" + topicIDs + "))) " +
                                "ORDER BY ST_TopicPar.T_ID, ST_TopicPar.TP_Name;";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        string tempTopicAttrib = drow["TP_Name"].ToString();
                        string tempTopicValue = drow["TP_Value"].ToString();
                        string slideType2 = drow["TT_ID"].ToString();

                        int optionNo = dicRowCol[tempTopicID];
                        // "OptionText_3" gives index 2. The later range check drops indices at or
                        // beyond this question's own count, which happens when the other question
                        // has more options.
                        int optionIdx = GeneralLib.ConvertOper.Convert(tempTopicAttrib.Replace("OptionText_", "")).ToInt - 1;
                        if (dic.Contains(tempTopicID))
                        {
                            if (optionIdx >= 0 && optionIdx < optionNo)
                            {
                                // For an Order-type question the label is just the option number,
                                // and the full text goes into optionTextFull. That key is shared
                                // by both questions, so the first text stored for a number wins.
                                if (slideType2 == "Order")
                                {
                                    dic[tempTopicID][optionIdx] = (optionIdx + 1).ToString();
                                    string optionKey = (optionIdx + 1).ToString();
                                    if (!optionTextFull.ContainsKey(optionKey)) optionTextFull.Add(optionKey, tempTopicValue);
                                }
                                else
                                {
                                    // When the lvwSlide question is Order, other-type labels are
                                    // the bare text; otherwise the text is prefixed with
                                    // PPTOper.FormatNumABC of the 1-based option number and a dot.
                                    if (slideType == "Order")
                                        dic[tempTopicID][optionIdx] = tempTopicValue;
                                    else
                                        dic[tempTopicID][optionIdx] = PPTOper.FormatNumABC(optionIdx + 1, true) + "." + tempTopicValue;
                                }
                            }
                        }
                        else
                        {
                            //如果原来没有，创建一个顺序归类选项数组
                            string[] topicVoter = new string[optionNo];
                            // A new label array is pre-filled with "" so options that have no
                            // OptionText row show as blank labels rather than null.
                            for (int k = 0; k < optionNo; k++) topicVoter[k] = "";

                            if (optionIdx >= 0 && optionIdx < optionNo)
                            {
                                if (slideType2 == "Order")
                                {
                                    topicVoter[optionIdx] = (optionIdx + 1).ToString();
                                    string optionKey = (optionIdx + 1).ToString();
                                    if (!optionTextFull.ContainsKey(optionKey)) optionTextFull.Add(optionKey, tempTopicValue);
                                }
                                else
                                {
                                    if (slideType == "Order")
                                        topicVoter[optionIdx] = tempTopicValue;
                                    else
                                        topicVoter[optionIdx] = PPTOper.FormatNumABC(optionIdx + 1, true) + "." + tempTopicValue;
                                }
                            }
                            dic.Add(tempTopicID, topicVoter);
                        }
                    }
                    GlobalInfo.DBOperation.CloseDataSet();

                    //取得投票者答卷内容
                    strSQL = "SELECT ST_Response.V_ID, ST_Response.T_ID, ST_Response.R_Result " +
                                "FROM ST_Response WHERE (((ST_Response.T_ID) In (" + topicIDs + ")))";
                    GlobalInfo.DBOperation.OpenDataSet(strSQL);

                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];
                        string tempVoterID = drow["V_ID"].ToString();
                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        // The trailing comma makes every option number comma-terminated, which the
                        // whole-item match in the counting loop relies on. Only the first response
                        // row per voter per question is kept.
                        string result = drow["R_Result"].ToString() + ",";

                        if (tempTopicID == topicID1)
                        {
                            if (!dicVoter1.Contains(tempVoterID))
                                dicVoter1.Add(tempVoterID, result);
                        }
                        if (tempTopicID == topicID2)
                        {
                            if (!dicVoter2.Contains(tempVoterID))
                                dicVoter2.Add(tempVoterID, result);
                        }
                        // Voters who answered only one of the two questions are still listed here;
                        // the counting loop skips them.
                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }
                else
                {
                    // count1 ends as the OptionCount of the lvwSlide question and sizes both its
                    // label array and the matrix rows. It stays 0 if no OptionCount row exists,
                    // and then no labels are filled.
                    int count1 = 0;
                    //如果是组别对比分析
                    //获取投票者组别
                    TDictionary<string, string> dicTopicOptText = new TDictionary<string, string>();
                    strSQL = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value FROM ST_TopicPar " +
                                "WHERE ((ST_TopicPar.T_ID) In (" + topicID1 + ")) Order By ST_TopicPar.TP_Name Asc";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        string tempTopicAttrib = drow["TP_Name"].ToString();
                        string tempTopicValue = drow["TP_Value"].ToString();
                        if (tempTopicAttrib == "OptionCount")
                        {
                            count1 = GeneralLib.ConvertOper.Convert(tempTopicValue).ToInt;
                            if (!dic.Contains(tempTopicID)) dic.Add(tempTopicID, new string[count1]);
                            if (count1 > 0 && (!dicRowCol.Contains(tempTopicID)))
                            {
                                dicRowCol.Add(tempTopicID, count1);
                            }
                        }
                        if (tempTopicAttrib.IndexOf("OptionText_") == 0)
                        {
                            string keyText = tempTopicAttrib.Replace("OptionText_", "");
                            // Option texts are collected by the number after "OptionText_", such
                            // as "2", so they can be looked up by position below.
                            if (!dicTopicOptText.Contains(keyText)) dicTopicOptText.Add(keyText, tempTopicValue);
                        }
                    }
                    // Labels for options 1..count1. Under Order the label is the number and the
                    // full text goes into optionTextFull; otherwise it is the FormatNumABC prefix
                    // plus the text. Options without text stay "".
                    for (i = 0; i < count1; i++)
                    {
                        dic[topicID1][i] = "";
                        string key = (i + 1).ToString();
                        if (dicTopicOptText.Contains(key))
                        {
                            if (slideType == "Order")
                            {
                                dic[topicID1][i] = (i + 1).ToString();
                                if (!optionTextFull.ContainsKey(key)) optionTextFull.Add(key, dicTopicOptText[key]);
                            }
                            else
                            {
                                dic[topicID1][i] = PPTOper.FormatNumABC(i + 1, true) + "." + dicTopicOptText[key];
                            }
                        }
                    }

                    GlobalInfo.DBOperation.CloseDataSet();

                    //获取组别中包含的明细
                    strSQL = "SELECT DISTINCT ST_RosterValue.RV_Text FROM ST_RosterColumn " +
                            "INNER JOIN ST_RosterValue ON ST_RosterColumn.RC_ID = ST_RosterValue.RC_ID " +
                            "WHERE (((ST_RosterColumn.RC_ID)=" + topicID2 + ")) ORDER BY ST_RosterValue.RV_Text Asc";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];

                    // The distinct roster values, sorted ascending, become the columns; a value's
                    // position in this order is its 1-based column number.
                    int count2 = dataTable.Rows.Count;
                    if (count2 > 0)
                    {
                        // With no roster values, topicID2 gets no entry in dicRowCol or dic, and
                        // the later lookups of topicID2 depend on those entries.
                        dicRowCol.Add(topicID2, count2);
                        dic.Add(topicID2, new string[count2]);
                        for (i = 0; i < count2; i++)
                        {
                            DataRow drow = dataTable.Rows[i];

                            string tempTopicValue = drow["RV_Text"].ToString();
                            dic[topicID2][i] = tempTopicValue;
                        }
                        GlobalInfo.DBOperation.CloseDataSet();
                    }

                    //取得投票者答卷内容
                    strSQL = "SELECT ST_Response.V_ID, ST_Response.T_ID, ST_Response.R_Result " +
                                "FROM ST_Response WHERE (((ST_Response.T_ID) In (" + topicID1 + ")))";

                    // Only the lvwSlide question's responses are read here; the second side comes
                    // from each voter's roster value below.
                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempVoterID = drow["V_ID"].ToString();
                        string result = drow["R_Result"].ToString() + ",";

                        if (!dicVoter1.Contains(tempVoterID))
                            dicVoter1.Add(tempVoterID, result);

                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();

                    //判断参数对应的index
                    List<string> groupKey = dic[topicID2].ToList();
                    strSQL = "SELECT ST_Voter.V_ID, ST_RosterValue.RV_Text FROM ST_Voter " +
                        "INNER JOIN ST_RosterValue ON ST_Voter.RR_ID = ST_RosterValue.RR_ID " +
                        "WHERE (((ST_RosterValue.RC_ID)=" + topicID2 + "))";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempVoterID = drow["V_ID"].ToString();
                        string tempRR_Text = drow["RV_Text"].ToString();
                        // A voter's roster text becomes a 1-based column number ending in a comma,
                        // so it matches like a question answer. With groupKey ["A","B","C"], "B"
                        // gives IndexOf 1, which is stored as "2,". An unknown text gives "-1,",
                        // which matches no column.
                        int index = groupKey.IndexOf(tempRR_Text);
                        if (index >= 0) index++;
                        if (!dicVoter2.Contains(tempVoterID))
                            dicVoter2.Add(tempVoterID, index.ToString() + ",");

                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }

                // Rows come from the lvwSlide question's options and columns from the second
                // side's options or groups; every cell starts at zero.
                int row = dicRowCol[topicID1];
                int col = dicRowCol[topicID2];
                List<double[]> lstShowData = new List<double[]>();
                for (i = 0; i < row; i++)
                {
                    double[] newLine = new double[col];
                    lstShowData.Add(newLine);
                }

                //按投票人统计分组情况
                for (i = 0; i < lstVoterID.Count; i++)
                {
                    // Only voters found on both sides are counted; voters with just one side do
                    // not appear in any cell.
                    string tempVoterID = lstVoterID[i];
                    if (dicVoter1.Contains(tempVoterID) && dicVoter2.Contains(tempVoterID))
                    {
                        for (int j = 0; j < row; j++)
                        {
                            for (int k = 0; k < col; k++)
                            {
                                string row1Result = dicVoter1[tempVoterID];
                                string row2Result = dicVoter2[tempVoterID];
                                string row1 = (j + 1) + ",";
                                string col1 = (k + 1) + ",";
                                // R_Result is a comma-separated list of 1-based option numbers,
                                // and a trailing comma was added when it was read. A voter counts
                                // in cell [j][k] when the first result holds "j+1," and the
                                // second "k+1," as whole items ("11," is not "1,"). For example, "1,3," against "2," adds
                                // one to [0][1] and one to [2][1], so a multi-answer voter can
                                // count in several cells.
                                if (("," + row1Result).Contains("," + row1) && ("," + row2Result).Contains("," + col1))
                                {
                                    lstShowData[j][k]++;
                                }
                            }
                        }
                    }
                }

                string[] aryOption1 = dic[topicID1];
                string[] aryOption2 = dic[topicID2];
                // Transposing turns an r-by-c matrix into c-by-r. For example, 3 question options
                // by 2 groups become 2 rows of 3 values, so the second side's labels become the
                // legend and the first side's the axis.
                if (IsInvertCross == true)
                {
                    //如果要反转对比维度
                    List<double[]> lstShowData2 = new List<double[]>();
                    for (i = 0; i < col; i++)
                    {
                        double[] newLine = new double[row];
                        for (int k = 0; k < row; k++)
                        {
                            newLine[k] = lstShowData[k][i];
                        }
                        lstShowData2.Add(newLine);
                    }
                    ShowChartData(aryOption2, aryOption1, lstShowData2, slideType, optionTextFull);
                }
                else
                {
                    // Without inversion, the lvwSlide question's options form the legend with one
                    // data row each, and the second side's labels form the axis.
                    ShowChartData(aryOption1, aryOption2, lstShowData, slideType, optionTextFull);
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// 获得交叉分析的报表内容
        /// </summary>
        /// <param name="aryTopicID"></param>
        /// <param name="IsInvertCross"></param>
        /// <param name="aryOption1"></param>
        /// <param name="aryOption2"></param>
        /// <param name="lstShowData"></param>
        public static void GetChartGroupCompData(string[] aryTopicID, bool IsInvertCross,
            out string[] aryOption1, out string[] aryOption2, out List<double[]> lstShowData)
        {
            // Outputs start null and stay null if fewer than two questions have a positive
            // OptionCount or an exception is caught and logged, so callers must check them. This
            // static version touches no controls. It ignores the Order type of the source
            // question, adds nothing to an option-text map, and always prefixes roster-side
            // question labels.
            aryOption1 = null; aryOption2 = null; lstShowData = null;

            try
            {
                string topicID1 = aryTopicID[0];
                string topicID2 = aryTopicID[1];

                TDictionary<string, string[]> dic = new TDictionary<string, string[]>();
                TDictionary<string, int> dicRowCol = new TDictionary<string, int>();
                TDictionary<string, string> dicVoter1 = new TDictionary<string, string>();
                TDictionary<string, string> dicVoter2 = new TDictionary<string, string>();
                List<string> lstVoterID = new List<string>();

                string strSQL = "";
                DataTable dataTable = null;
                int i;

                if (aryTopicID[1].Contains("'"))
                {
                    //如果是题目交叉分析
                    string topicIDs = string.Join(",", aryTopicID);

                    int maxOption = 0;
                    strSQL = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Value " +
                                "FROM ST_TopicPar " +
                                "WHERE (((ST_TopicPar.T_ID) In (" + topicIDs + ")) AND ((ST_TopicPar.TP_Name)='OptionCount'))";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string topicID = "'" + drow["T_ID"].ToString() + "'";
                        int optionNo = GeneralLib.ConvertOper.Convert(drow["TP_Value"].ToString()).ToInt;
                        if (optionNo > 0 && (!dicRowCol.Contains(topicID)))
                        {
                            dicRowCol.Add(topicID, optionNo);
                            if (optionNo > maxOption) maxOption = optionNo;
                        }
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                    if (dicRowCol.Count < 2) return; //要两题才能进行交义分析

                    //获取题目或分组题目的设置
                    string[] aryTopic = new string[maxOption];
                    for (i = 0; i < maxOption; i++)
                    {
                        aryTopic[i] = "'OptionText_" + (i + 1).ToString() + "'";
                    }
                    string aryTopic1 = string.Join(",", aryTopic);

                    strSQL =
                                "SELECT DISTINCT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value, ST_Topic.TT_ID FROM ST_Topic INNER JOIN ST_TopicPar ON ST_Topic.T_ID = ST_TopicPar.T_ID " +
                                "WHERE (((ST_TopicPar.TP_Name) In (" + aryTopic1 + ")) " +
                                "AND ((ST_TopicPar.T_ID) In (" + topicIDs + "))) " +
                                "ORDER BY ST_TopicPar.T_ID, ST_TopicPar.TP_Name;";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        string tempTopicAttrib = drow["TP_Name"].ToString();
                        string tempTopicValue = drow["TP_Value"].ToString();
                        string slideType2 = drow["TT_ID"].ToString();

                        int optionNo = dicRowCol[tempTopicID];
                        int optionIdx = GeneralLib.ConvertOper.Convert(tempTopicAttrib.Replace("OptionText_", "")).ToInt - 1;
                        if (dic.Contains(tempTopicID))
                        {
                            if (optionIdx >= 0 && optionIdx < optionNo)
                            {
                                if (slideType2 == "Order")
                                {
                                    // Order-type questions get bare option numbers as labels, and
                                    // their full texts are not kept anywhere in this version.
                                    dic[tempTopicID][optionIdx] = (optionIdx + 1).ToString();
                                }
                                else
                                {
                                    dic[tempTopicID][optionIdx] = PPTOper.FormatNumABC(optionIdx + 1, true) + "." + tempTopicValue;
                                }
                            }
                        }
                        else
                        {
                            //如果原来没有，创建一个顺序归类选项数组
                            string[] topicVoter = new string[optionNo];
                            for (int k = 0; k < optionNo; k++) topicVoter[k] = "";

                            if (optionIdx >= 0 && optionIdx < optionNo)
                            {
                                if (slideType2 == "Order")
                                {
                                    topicVoter[optionIdx] = (optionIdx + 1).ToString();
                                }
                                else
                                {
                                    topicVoter[optionIdx] = PPTOper.FormatNumABC(optionIdx + 1, true) + "." + tempTopicValue;
                                }
                            }
                            dic.Add(tempTopicID, topicVoter);
                        }
                    }
                    GlobalInfo.DBOperation.CloseDataSet();

                    //取得投票者答卷内容
                    strSQL = "SELECT ST_Response.V_ID, ST_Response.T_ID, ST_Response.R_Result " +
                                "FROM ST_Response WHERE (((ST_Response.T_ID) In (" + topicIDs + ")))";
                    GlobalInfo.DBOperation.OpenDataSet(strSQL);

                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];
                        string tempVoterID = drow["V_ID"].ToString();
                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        string result = drow["R_Result"].ToString() + ",";

                        if (tempTopicID == topicID1)
                        {
                            if (!dicVoter1.Contains(tempVoterID))
                                dicVoter1.Add(tempVoterID, result);
                        }
                        if (tempTopicID == topicID2)
                        {
                            if (!dicVoter2.Contains(tempVoterID))
                                dicVoter2.Add(tempVoterID, result);
                        }
                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }
                else
                {
                    int count1 = 0;
                    //如果是组别对比分析
                    //获取投票者组别
                    TDictionary<string, string> dicTopicOptText = new TDictionary<string, string>();
                    strSQL = "SELECT ST_TopicPar.T_ID, ST_TopicPar.TP_Name, ST_TopicPar.TP_Value FROM ST_TopicPar " +
                                "WHERE ((ST_TopicPar.T_ID) In (" + topicID1 + ")) Order By ST_TopicPar.TP_Name Asc";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempTopicID = "'" + drow["T_ID"].ToString() + "'";
                        string tempTopicAttrib = drow["TP_Name"].ToString();
                        string tempTopicValue = drow["TP_Value"].ToString();
                        if (tempTopicAttrib == "OptionCount")
                        {
                            count1 = GeneralLib.ConvertOper.Convert(tempTopicValue).ToInt;
                            if (!dic.Contains(tempTopicID)) dic.Add(tempTopicID, new string[count1]);
                            if (count1 > 0 && (!dicRowCol.Contains(tempTopicID)))
                            {
                                dicRowCol.Add(tempTopicID, count1);
                            }
                        }
                        if (tempTopicAttrib.IndexOf("OptionText_") == 0)
                        {
                            string keyText = tempTopicAttrib.Replace("OptionText_", "");
                            if (!dicTopicOptText.Contains(keyText)) dicTopicOptText.Add(keyText, tempTopicValue);
                        }
                    }
                    for (i = 0; i < count1; i++)
                    {
                        dic[topicID1][i] = "";
                        string key = (i + 1).ToString();
                        if (dicTopicOptText.Contains(key))
                        {
                            // Source labels are always the FormatNumABC prefix plus the text here,
                            // even for an Order source question.
                            dic[topicID1][i] = PPTOper.FormatNumABC(i + 1, true) + "." + dicTopicOptText[key];
                        }
                    }

                    GlobalInfo.DBOperation.CloseDataSet();

                    //获取组别中包含的明细
                    strSQL = "SELECT DISTINCT ST_RosterValue.RV_Text FROM ST_RosterColumn " +
                            "INNER JOIN ST_RosterValue ON ST_RosterColumn.RC_ID = ST_RosterValue.RC_ID " +
                            "WHERE (((ST_RosterColumn.RC_ID)=" + topicID2 + ")) ORDER BY ST_RosterValue.RV_Text Asc";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];

                    int count2 = dataTable.Rows.Count;
                    if (count2 > 0)
                    {
                        dicRowCol.Add(topicID2, count2);
                        dic.Add(topicID2, new string[count2]);
                        for (i = 0; i < count2; i++)
                        {
                            DataRow drow = dataTable.Rows[i];

                            string tempTopicValue = drow["RV_Text"].ToString();
                            dic[topicID2][i] = tempTopicValue;
                        }
                        GlobalInfo.DBOperation.CloseDataSet();
                    }

                    //取得投票者答卷内容
                    strSQL = "SELECT ST_Response.V_ID, ST_Response.T_ID, ST_Response.R_Result " +
                                "FROM ST_Response WHERE (((ST_Response.T_ID) In (" + topicID1 + ")))";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempVoterID = drow["V_ID"].ToString();
                        string result = drow["R_Result"].ToString() + ",";

                        if (!dicVoter1.Contains(tempVoterID))
                            dicVoter1.Add(tempVoterID, result);

                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();

                    //判断参数对应的index
                    List<string> groupKey = dic[topicID2].ToList();
                    strSQL = "SELECT ST_Voter.V_ID, ST_RosterValue.RV_Text FROM ST_Voter " +
                        "INNER JOIN ST_RosterValue ON ST_Voter.RR_ID = ST_RosterValue.RR_ID " +
                        "WHERE (((ST_RosterValue.RC_ID)=" + topicID2 + "))";

                    GlobalInfo.DBOperation.OpenDataSet(strSQL);
                    dataTable = GlobalInfo.DBOperation.DataSet.Tables[0];
                    for (i = 0; i < dataTable.Rows.Count; i++)
                    {
                        DataRow drow = dataTable.Rows[i];

                        string tempVoterID = drow["V_ID"].ToString();
                        string tempRR_Text = drow["RV_Text"].ToString();
                        int index = groupKey.IndexOf(tempRR_Text);
                        if (index >= 0) index++;
                        if (!dicVoter2.Contains(tempVoterID))
                            dicVoter2.Add(tempVoterID, index.ToString() + ",");

                        if (!lstVoterID.Contains(tempVoterID)) lstVoterID.Add(tempVoterID);
                    }
                    GlobalInfo.DBOperation.CloseDataSet();
                }

                // Unlike the drawing version, a side missing from dicRowCol gives a dimension of
                // 0, producing an empty matrix or zero-length rows instead of a lookup on a
                // missing key.
                int row = 0, col = 0;
                if (dicRowCol.Contains(topicID1)) row = dicRowCol[topicID1];
                if (dicRowCol.Contains(topicID2)) col = dicRowCol[topicID2];
                List<double[]> lstData = new List<double[]>();
                for (i = 0; i < row; i++)
                {
                    double[] newLine = new double[col];
                    lstData.Add(newLine);
                }

                //按投票人统计分组情况
                for (i = 0; i < lstVoterID.Count; i++)
                {
                    string tempVoterID = lstVoterID[i];
                    if (dicVoter1.Contains(tempVoterID) && dicVoter2.Contains(tempVoterID))
                    {
                        for (int j = 0; j < row; j++)
                        {
                            for (int k = 0; k < col; k++)
                            {
                                string row1Result = dicVoter1[tempVoterID];
                                string row2Result = dicVoter2[tempVoterID];
                                string row1 = (j + 1) + ",";
                                string col1 = (k + 1) + ",";
                                // Same whole-item test as in the drawing version: ",1,3," contains
                                // ",3," but ",13," does not contain ",3,", so option 13 never
                                // counts as option 3.
                                if (("," + row1Result).Contains("," + row1) && ("," + row2Result).Contains("," + col1))
                                {
                                    lstData[j][k]++;
                                }
                            }
                        }
                    }
                }

                string[] aryText1 = dic[topicID1];
                string[] aryText2 = dic[topicID2];
                if (IsInvertCross == true)
                {
                    //如果要反转对比维度
                    List<double[]> lstShowData2 = new List<double[]>();
                    for (i = 0; i < col; i++)
                    {
                        double[] newLine = new double[row];
                        for (int k = 0; k < row; k++)
                        {
                            newLine[k] = lstData[k][i];
                        }
                        lstShowData2.Add(newLine);
                    }
                    //返回数据
                    aryOption1 = aryText2;
                    aryOption2 = aryText1;
                    lstShowData = lstShowData2;
                }
                else
                {
                    //直接返回数据
                    aryOption1 = aryText1;
                    aryOption2 = aryText2;
                    lstShowData = lstData;
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "");
            }
        }

        /// <summary>
        /// A ListView can raise this while no item is selected, between deselecting one item and
        /// selecting another; ShowChartGroupComp then returns without drawing.
        /// </summary>
        private void lvwSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            ShowChartGroupComp();
        }

        private void lvwGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;

            ShowChartGroupComp();
        }

        /// <summary>
        /// Redraws with the new label type, then saves the sender's Name under this form's section.
        /// Load reads that name back and re-checks the button on the next open. In ShowBack mode
        /// the chart and the stored choice are both left alone.
        /// </summary>
        private void rbtChartDataLabel_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (IsShowBack) return;
            ShowChartGroupComp();
            GlobalInfo.IniCtlSystem.WriteValue(this.Name, "ChartDataLabel", (sender as Control).Name);
        }

        /// <summary>
        /// Same pattern as the label handler, for chart style. ShowChartData reads the style from
        /// the checked button's Tag and Name, not from the stored value.
        /// </summary>
        private void rbtChartType_CheckedChanged(object sender, EventArgs e)
        {
            if (IsLoading) return;
            if (IsShowBack) return;
            ShowChartGroupComp();
            GlobalInfo.IniCtlSystem.WriteValue(this.Name, "ChartType", (sender as Control).Name);
        }

        private void pnlChart_DoubleClick(object sender, EventArgs e)
        {
            ShowChartFull();
        }

        /// <summary>
        /// Only flips the orientation and redraws; the choice is not stored, so each newly opened
        /// form starts transposed again.
        /// </summary>
        private void btnInvert_Click(object sender, EventArgs e)
        {
            if (IsLoading) return;

            IsInvertCross = !IsInvertCross;
            ShowChartGroupComp();
        }

        private void btnShowFull_Click(object sender, EventArgs e)
        {
            ShowChartFull();
        }

        /// <summary>
        /// Toggles full screen for the chart panel. Entering saves the form and panel geometry,
        /// moves the title into Tag, hides the control box, docks the panel to fill and sizes the
        /// form to the screen from GetSecondScreen. Leaving reverses this.
        /// </summary>
        private void ShowChartFull()
        {
            if (IsFullScreen)
            {
                IsFullScreen = false;

                this.ControlBox = true;
                this.Text = this.Tag.ToString();
                // Undocking has to come before restoring Location and Size, since a Fill-docked
                // panel keeps its docked bounds. The anchor is then set back to all four sides as
                // in InitializeComponent.
                pnlChart.Dock = DockStyle.None;
                this.Location = OldFrmPoint;
                this.Size = OldFrmSize;
                pnlChart.Location = OldPnlPoint;
                pnlChart.Size = OldPnlSize;
                pnlChart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                                    System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            }
            else
            {
                IsFullScreen = true;

                // Saved only on entering, so the leaving branch always restores what the last
                // entry recorded. Tag takes the title so it can be put back after Text is blanked.
                OldFrmPoint = this.Location;
                OldFrmSize = this.Size;
                OldPnlPoint = pnlChart.Location;
                OldPnlSize = pnlChart.Size;
                this.Tag = this.Text;

                this.Text = "";
                this.ControlBox = false;
                pnlChart.Dock = DockStyle.Fill;
                pnlChart.BringToFront();
                this.Location = new Point(0, 0);

                Screen sc = GeneralLib.ControlOper.GetSecondScreen();
                this.Size = new Size(sc.Bounds.Width, sc.Bounds.Height);
            }

            // Runs in both directions, with IsFullScreen already holding the new state.
            ControlOper.CenterForm(this, IsFullScreen);
        }

        private void FrmAnalyzeSlideGroup_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see keys before the focused control. Escape leaves full
            // screen if active; otherwise it closes the form.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    if (IsFullScreen)
                        this.ShowChartFull();
                    else
                        this.Close();
                    break;
            }
        }

    }
}
