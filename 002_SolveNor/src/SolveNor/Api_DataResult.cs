/*
 * Builds the layout and text for the labels that an add-in places on PowerPoint slides: a
 * countdown timer, a row of statistic labels along the bottom, score boxes near the centre and two
 * table areas. The constructor picks one label kind from an int, sizes and positions it from the
 * active presentation's slide master, and fills in starting text from localized strings and
 * GlobalInfo settings. Each kind also gets a Style tag, and GetLableType turns that tag back into
 * the kind's number. The file also holds process-wide settings for inserting a slide, in
 * InsertSlideInfo, and a default chart rectangle.
 */
using Microsoft.Office.Core;
using System;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    /// <summary>
    /// Holds one label's shape, geometry and font, all set once by the constructor. The properties
    /// are plain get/set wrappers, so callers can still adjust any value afterwards.
    /// </summary>
    public class DataTabAttributes
    {
        /// <summary>
        /// Geometry fields are in the same units as SlideMaster.Width and Height. If the
        /// constructor meets a kind it does not handle, every field keeps its default: zero, null
        /// text and null style.
        /// </summary>
        private MsoAutoShapeType shapeType;
        private float left;
        private float top;
        private float width;
        private float height;
        private string text;
        private string style;
        private float fontsize;
        private MsoTriState fontbold;
        public MsoAutoShapeType ShapeType
        {
            get { return shapeType; }
            set { shapeType = value; }
        }
        public float Left
        {
            get { return left; }
            set { left = value; }
        }
        public float Top
        {
            get { return top; }
            set { top = value; }
        }
        public float Width
        {
            get { return width; }
            set { width = value; }
        }
        public float Height
        {
            get { return height; }
            set { height = value; }
        }
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        public string Style
        {
            get { return style; }
            set { style = value; }
        }
        public float FontSize
        {
            get { return fontsize; }
            set { fontsize = value; }
        }
        public MsoTriState FontBold
        {
            get { return fontbold; }
            set { fontbold = value; }
        }
        /// <summary>
        /// Reads the active presentation's slide master on every call, so a presentation must be
        /// open. The label kind arrives as an int and is cast to AppSettings.DataTabType. useRate
        /// only changes the text of the vote, miss and participate kinds.
        /// </summary>
        public DataTabAttributes(int type, bool useRate = false)
        {
            // The bottom-row labels use Top = slide height - H with a box height of 40, which
            // leaves a 20-unit margin below them.
            int H = 60;//最低高度
            var maxWidth = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width;//最大宽度
            // The bottom row has five slots. Each label takes 95% of a fifth of the slide width;
            // for example, a width of 960 gives 960 / 5 * 0.95 = 182.4.
            var StatisticLabelWidth = maxWidth / 5 * 0.95f;				//统计标签宽度
            // The remaining 5% is split into six equal gaps: one before each slot and one after
            // the last. With width 960 this is (960 - 912) / 6 = 8.
            var GapWidth = (maxWidth - StatisticLabelWidth * 5) / 6;	//间隔宽度
            // The step from one slot's left edge to the next, 190.4 in the 960 example. Slot k
            // starts at GapWidth + GapStatisticLabelWidth * k.
            var GapStatisticLabelWidth = GapWidth + StatisticLabelWidth;	//间隔宽度+统计标签宽度
            // The switch has no default branch, so a value outside these cases leaves the object
            // unset.
            switch ((AppSettings.DataTabType)type)
            {                    

                case AppSettings.DataTabType.Timer:
                    #region Timer

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle;
                    // Anchored 115 units in from the slide's right edge near the top, so the timer
                    // follows the slide width rather than the five-slot grid.
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width - 115f;
                    Top = 20f;
                    Width = 125f;
                    Height = 50;
                    // This OEM logo always starts at "00:15" and ignores GlobalInfo.DefaultTime.
                    if (GlobalInfo.OEMLogo == OEMLogos.oem3eAnalyzer)
                        Text = "00:15";
                    else{
                        // A DefaultTime of zero falls back to a 30-second display.
                        if(GlobalInfo.DefaultTime == 0)
                             Text = "00:30";
                        else
                        {
                            // DefaultTime is taken as seconds and shown as mm:ss with two-digit
                            // parts. For example, 95 gives minutes 1 and seconds 35, so "01:35".
                            int minutes = Convert.ToInt32(GlobalInfo.DefaultTime / 60);
                            int seconds = GlobalInfo.DefaultTime % 60;
                            Text = minutes.ToString("00") + ":" + seconds.ToString("00");
                        }
                    }
                    Style = "TIMER";
                    FontSize = 32;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.DueNo:
                    #region Due Number

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // Slot 0, the leftmost, made 12 units narrower than a full slot.
                    Left = GapWidth;
                    // With a slide height of 540 the row sits at 540 - 60 = 480, and the 40-high
                    // box ends at 520.
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth - 12;
                    Height = 40;
                    // The label text is the string read for key "Shouldnumber" followed by ":0",
                    // the initial count shown before any data arrives.
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Shouldnumber", "应到人数") + ":0";
                    Style = "DUENO";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.VoteNo:
                    #region Vote Number

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // Slot 2 shifted 24 units left. With width 960 this is 8 + 190.4 * 2 - 24 =
                    // 364.8.
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    // useRate selects the key ending in "2" ("votingnumber2") in place of
                    // "votingnumber". The same choice is repeated in the percent variants and in
                    // the miss and participate kinds.
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber2", "反馈票数") + ":0";
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber", "反馈人数") + ":0";
                    Style = "VOTENO";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;


                // Same slot-2 box as VoteNo. Only the initial text (":0%") and the Style tag
                // differ.
                case AppSettings.DataTabType.VoteNoP:
                    #region Vote Number  Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber2", "反馈票数") + ":0%";
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber", "反馈人数") + ":0%";
                    Style = "VOTENOP";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                // The ":0 0%" suffix starts the label with both a count and a percentage. The tag
                // "VOTENOPV" distinguishes it from the single-value variants.
                case AppSettings.DataTabType.VoteNoPV:
                    #region Vote Number  Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber2", "反馈票数") + ":0 0%"; 
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber", "反馈人数") + ":0 0%";
                    Style = "VOTENOPV";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.VoteMean:
                    #region Vote Mean Score

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // Slot 3 shifted 24 units left, at 8 + 190.4 * 3 - 24 = 555.2 for a 960 width.
                    // VoteMean, VoteMedian, VoteRange and the CorrectNo variants all start here.
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingmean", "Mean") + ":0";
                    Style = "VOTEMEAN";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.Answer:
                    #region Answer

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // Slot 4 has no shift, so for width 960 it spans 769.6 to 952. That leaves the
                    // final 8-unit gap at the right edge.
                    Left = GapWidth + GapStatisticLabelWidth * 4;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "answer", "正确答案") + ":";
                    Style = "ANSWER";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.CorrectNo:
                    #region Correct Number

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    // The correct-count boxes are 24 units wider than a slot, so their right edge
                    // lands where an unshifted slot 3 would end.
                    Width = StatisticLabelWidth + 24;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "correctno", "答对人数") + ":0";
                    // The tag is spelled "CRRECTNO", and GetLableType matches exactly this
                    // spelling. Renaming it on one side breaks the round trip.
                    Style = "CRRECTNO";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.CorrectNoP:
                    #region Correct Number Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth + 24;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "correctno", "答对人数") + ":0%";
                    Style = "CRRECTNOP";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;
                case AppSettings.DataTabType.CorrectNoPV:
                    #region Correct Number Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth + 24;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "correctno", "答对人数") + ":0 0%";
                    Style = "CRRECTNOPV";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;                        
                case AppSettings.DataTabType.SumScore:
                    #region Sum Score

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // The score boxes are 150 wide and start 30 units left of the horizontal
                    // centre. SumScore, AvgScore and AvgScoreGroup all share this left edge.
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width / 2 - 30f;
                    // The three score boxes stack at 40% of the slide height minus 100, plus 0,
                    // and plus 100. For a height of 540 their tops are 116, 216 and 316, each box
                    // 70 high.
                    Top = (Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height * 0.4f - 100);
                    Width = 150;
                    Height = 70;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "sumscore", "总分") + ":0";
                    Style = "SUMSCORE";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.AvgScore:
                    #region Average Score

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width / 2 - 30f;
                    Top = (Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height * 0.4f );
                    Width = 150;
                    Height = 70;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "avgscore", "平均分") + ":0";
                    Style = "AVGSCORE";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.Participate:
                    #region Participate

                    // With this OEM logo, Participate takes slot 0 (where DueNo otherwise sits)
                    // and is 24 units narrower. In the other branch it sits in slot 1.
                    if (GlobalInfo.OEMLogo == OEMLogos.oem3eAnalyzer)
                    {
                        ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                        Left = GapWidth;
                        Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                        Width = StatisticLabelWidth - 24;
                        Height = 40;
                        if(useRate)
                            Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "participate2", "参与票数") + ":0";
                        else
                            Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "participate", "参与人数") + ":0";

                        Style = "PARTICIPATE";
                        FontSize = 16f;
                        FontBold = MsoTriState.msoTrue;
                        }
                    else
                    {
                        ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                        // Slot 1 shifted 12 units left and made 12 units narrower. For width 960
                        // it starts at 8 + 190.4 - 12 = 186.4.
                        Left = GapWidth + GapStatisticLabelWidth - 12;
                        Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                        Width = StatisticLabelWidth - 12;
                        Height = 40;
                        if(useRate)
                            Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "participate2", "参与票数") + ":0";
                        else
                            Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "participate", "参与人数") + ":0";
                        Style = "PARTICIPATE";
                        FontSize = 16f;
                        FontBold = MsoTriState.msoTrue;
                    }

                    #endregion
                    break;
                // The VoteMiss variants reuse the slot-2 box of the VoteNo variants and differ
                // only in text keys ("VotingMiss" / "VotingMiss2") and tags.
                case AppSettings.DataTabType.VoteMiss:
                    #region VoteMiss

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss2", "未按票数") + ":0";
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss", "未按人数") + ":0";
                    Style = "VOTEMiss";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;
                case AppSettings.DataTabType.VoteMissP:
                    #region Vote Number  Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss2", "未按票数") + ":0%";
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss", "未按人数") + ":0%";
                    Style = "VOTEMissP";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.VoteMissPV:
                    #region Vote Number  Percent

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 2 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    if (useRate)
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss2", "未按票数") + ":0 0%";
                    else
                        Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VotingMiss", "未按人数") + ":0 0%";
                    Style = "VOTEMissPV";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

                case AppSettings.DataTabType.AvgScoreGroup:
                    #region AvgScoreGroup

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width / 2 - 30f;
                    // This is the lowest of the three stacked score boxes, 100 below AvgScore.
                    Top = (Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height * 0.4f + 100);
                    Width = 150;
                    Height = 70;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "groupAvgScore", "分组平均分") + ":0";
                    Style = "AVGScoreGroup";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;
                case AppSettings.DataTabType.AvgScoreTableGroup:
                    #region AvgScoreTableGroup

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // The group table area is placed from the centre, 340 units to its left, and
                    // is 300 wide. So for width 960 it spans 140 to 440, level with the top score
                    // box.
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width / 2 - 340f;
                    Top = (Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height * 0.4f - 100);
                    Width = 300;
                    Height = 200;
                    // The table kinds start with empty text and a small non-bold 9-point font,
                    // unlike the 16-point bold labels.
                    Text = "";
                    Style = "AVGScoreTableGroup";
                    FontSize = 9;
                    FontBold = MsoTriState.msoFalse;
                    #endregion
                    break;
                case AppSettings.DataTabType.AvgScoreTableGroupDetail:
                    #region AvgScoreTableGroupDetail

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    // The detail table is anchored 220 units in from the right edge and is 200
                    // wide, at the same height as the group table.
                    Left = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Width - 220f;
                    Top = (Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height * 0.4f - 100);
                    Width = 200;
                    Height = 200;
                    Text = "";
                    Style = "AVGScoreTableGroupDetail";
                    FontSize = 9;
                    FontBold = MsoTriState.msoFalse;
                    #endregion
                    break;

                case AppSettings.DataTabType.VoteMedian:
                    #region Vote Median Score

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VoteMedian", "Median") + ":0";
                    Style = "VoteMedian";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;
                case AppSettings.DataTabType.VoteRange:
                    #region Vote Range Score

                    ShapeType = Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle;
                    Left = GapWidth + GapStatisticLabelWidth * 3 - 24;
                    Top = Globals.TorteNixARSAddIn.Application.ActivePresentation.SlideMaster.Height - H;
                    Width = StatisticLabelWidth;
                    Height = 40;
                    // Range starts with "-" instead of a number, unlike the other statistic
                    // labels, which start at 0.
                    Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VoteRange", "Range") + ":-";
                    Style = "VoteRange";
                    FontSize = 16f;
                    FontBold = MsoTriState.msoTrue;
                    #endregion
                    break;

            }
        }
        /// <summary>
        /// Style names map back to their AppSettings.DataTabType values, with -1 when the name is unknown or null.
        /// Matching is exact and case-sensitive, so "VOTEMiss" or "CRRECTNO" must stay spelled as
        /// the constructor writes them.
        /// </summary>
        public int GetLableType(string typeName)
        {
            // Starts at -1 so that any name not listed, including null, returns -1. The method
            // reads no instance field, so its result depends only on the argument.
            int dataType=-1;
            switch (typeName)
            {
                case "TIMER":
                    dataType = (int)AppSettings.DataTabType.Timer;
                    break;
                case "DUENO":
                    dataType = (int)AppSettings.DataTabType.DueNo;
                    break;
                case "VOTENO":
                    dataType = (int)AppSettings.DataTabType.VoteNo;
                    break;
                case "VOTENOP":
                    dataType = (int)AppSettings.DataTabType.VoteNoP;
                    break;
                case "VOTENOPV":
                    dataType = (int)AppSettings.DataTabType.VoteNoPV;
                    break;
                case "ANSWER":
                    dataType = (int)AppSettings.DataTabType.Answer;
                    break;
                case "CRRECTNO":
                    dataType = (int)AppSettings.DataTabType.CorrectNo;
                    break;
                case "CRRECTNOP":
                    dataType = (int)AppSettings.DataTabType.CorrectNoP;
                    break;
                case "CRRECTNOPV":
                    dataType = (int)AppSettings.DataTabType.CorrectNoPV;
                    break;
                case "SUMSCORE":
                    dataType = (int)AppSettings.DataTabType.SumScore;
                    break;
                case "AVGSCORE":
                    dataType = (int)AppSettings.DataTabType.AvgScore;
                    break;
                case "PARTICIPATE":
                    dataType = (int)AppSettings.DataTabType.Participate;
                    break;
                case "VOTEMEAN":
                    dataType = (int)AppSettings.DataTabType.VoteMean;
                    break;
                case "VOTEMiss":
                    dataType = (int)AppSettings.DataTabType.VoteMiss;
                    break;
                case "VOTEMissP":
                    dataType = (int)AppSettings.DataTabType.VoteMissP;
                    break;
                case "VOTEMissPV":
                    dataType = (int)AppSettings.DataTabType.VoteMissPV;
                    break;
                case "AVGScoreGroup":
                    dataType = (int)AppSettings.DataTabType.AvgScoreGroup;
                    break;
                case "AVGScoreTableGroup":
                    dataType = (int)AppSettings.DataTabType.AvgScoreTableGroup;
                    break;
                case "AVGScoreTableGroupDetail":
                    dataType = (int)AppSettings.DataTabType.AvgScoreTableGroupDetail;
                    break;
                case "VoteMedian":
                    dataType = (int)AppSettings.DataTabType.VoteMedian;
                    break;
                 case "VoteRange":
                    dataType = (int)AppSettings.DataTabType.VoteRange;
                    break;
            }
            return dataType;
        }
    }
    /// <summary>
    /// Static fields are shared by the whole process, so any value set here stays in effect for
    /// later readers until it is overwritten. Each field holds the starting value shown.
    /// </summary>
    public class InsertSlideInfo
    {
        /// <summary>
        /// The slide mode and insert index both start at 0. ResponseType starts as Slide.
        /// </summary>
        public static int SlideMode = 0;
        public static int AddSlideIndex = 0;
        public static ResponseType ResponseType = ResponseType.Slide;
        /// <summary>
        /// The option count and limit start at zero. OptionText stays null until assigned, so
        /// readers must handle a null array.
        /// </summary>
        public static int OptionCount = 0;
        public static int OptionLimit = 0;
        public static string[] OptionText = null;
        public static string TitleText = "Title";
    }
    /// <summary>
    /// A mutable rectangle for chart placement: top 100, left 200, and 400 by 400. Each new
    /// instance starts from these values.
    /// </summary>
    public class ChartPositon
    {
        public float Top = 100;
        public float Left = 200;
        public float Height = 400;
        public float Width = 400;
    }
    
}
