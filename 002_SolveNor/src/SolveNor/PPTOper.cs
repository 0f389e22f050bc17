/*
 * Static helpers that a PowerPoint add-in uses to read and write audience-response slides through
 * the PowerPoint interop object model. Slides and shapes keep their state in tags, wrapped by
 * TagSet. Shapes are found again by fixed names such as "pic", "CorrectShape", "NumberTemp" or
 * "ARS_TableNumberRank", so the names the insert methods write must match the names the show,
 * refresh and clear methods search for. Option text lives in one text box whose shape Id is stored
 * in a slide tag by SetOptionTextLinkShape and read back by GetOptionTextLinkShape; the
 * option-reading and correct-answer marker code goes through that link. Table helpers build a
 * string grid and hand it to InsertTable and FillTableData. Export and import pack the response
 * database, an ini file and a copy of the presentation into a zip archive and unpack them again;
 * most other methods log exceptions and return a null, empty or partial result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Microsoft.Office.Core;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    /// <summary>
    /// 幻灯片操作类
    /// </summary>
    public class PPTOper
    {
        const string PPT_DataBase = "ARS_PPTDB";
        /// <summary>
        /// Name of the presentation tag whose value is the database file name under
        /// GlobalInfo.DB_PATH. Exportmdb copies that file into the archive, and Importmdb restores
        /// a database only when this tag is non-empty on the open presentation.
        /// </summary>
        const string PPT_DataBaseID = "ARS_PPT_DBName";

        /// <summary>
        /// 获取幻灯片信息
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public static string GetSlideTitle(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // Starts empty so that when an interop call throws, the caller gets whatever text was
            // gathered before the failure instead of an exception; the error is only written to
            // the log.
            string result = "";
            try
            {
                //获取标题
                if (slide.Shapes.HasTitle == MsoTriState.msoTrue)
                {
                    result = slide.Shapes.Title.TextFrame.TextRange.Text;
                    // PowerPoint stores a line break inside a paragraph as character 11 (vertical
                    // tab); it becomes CR LF so a two-line title reads as ordinary multi-line
                    // text.
                    result = result.Replace(((char)11).ToString(), "\r\n");
                    if (result == "")
                        result = "Slide " + slide.SlideIndex;
                }
                else
                {
                    // Without a title placeholder, the text of every placeholder and text box is
                    // joined with CR LF in shape order. The separator is added before the
                    // text-frame check, so a placeholder without a text frame still adds an empty
                    // line once result is non-empty.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape sha in slide.Shapes)
                    {
                        switch (sha.Type)
                        {
                            case MsoShapeType.msoPlaceholder:
                            case MsoShapeType.msoTextBox:
                                if (result.Length > 0) result += "\r\n";
                                if (sha.HasTextFrame == MsoTriState.msoTrue) result += sha.TextFrame.TextRange.Text;
                                break;
                        }
                    }

                }

                // Covers both branches: a slide with no title text and no text in its placeholders
                // or text boxes is labelled by its 1-based position, for example "Slide 3" for the
                // third slide.
                if (result.Length < 1)
                    result = "Slide " + slide.SlideIndex;
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }


        /// <summary>
        /// 获取幻灯片信息
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public static string GetSlideInfo(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            // Gathers the title first and then the body text. Unlike GetSlideTitle, a slide with
            // no title placeholder and no text shapes gives an empty string rather than "Slide N";
            // only an empty title placeholder yields that label.
            string result = "";
            try
            {
                Microsoft.Office.Interop.PowerPoint.Shape shaTitle = null;
                // Holds the title shape's Id so the loop below skips the title instead of adding
                // its text twice; it stays 0 when the slide has no title, and every shape is then
                // compared against 0.
                int iTitleID = 0;
                //获取标题
                if (slide.Shapes.HasTitle == MsoTriState.msoTrue)
                {
                    shaTitle = slide.Shapes.Title;
                    iTitleID = shaTitle.Id;
                    result = shaTitle.TextFrame.TextRange.Text;
                    result = result.Replace(((char)11).ToString(), "\r\n");
                    if (result == "")
                        result = "Slide " + slide.SlideIndex;
                }

                foreach (Microsoft.Office.Interop.PowerPoint.Shape sha in slide.Shapes)
                {
                    if (sha.Id != iTitleID)
                    {
                        switch (sha.Type)
                        {
                            case MsoShapeType.msoPlaceholder:
                            case MsoShapeType.msoTextBox:
                                // Blocks are separated by a blank line (two CR LF pairs): a title
                                // "Q1" followed by text boxes "A" and "B" gives
                                // "Q1\r\n\r\nA\r\n\r\nB".
                                if (result.Length > 0) result += "\r\n\r\n";
                                if (sha.HasTextFrame == MsoTriState.msoTrue) result += sha.TextFrame.TextRange.Text;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static void RemoveTags(TagSet tagSet, String key)
        {
            try
            {
                // Matching names are collected first and deleted in a second pass, because
                // deleting from Tags while walking it by 1-based index would shift the positions
                // of the tags not yet visited.
                int[] index = new int[tagSet.Tags.Count];
                String[] temName = new String[tagSet.Tags.Count];
                int j = 0;
                String name = "";
                for (int i = 1; i <= tagSet.Tags.Count; i++)
                {
                    // A tag qualifies when the upper-cased key occurs in its name at an index
                    // greater than zero, so at least one character must come before the key in the
                    // stored name.
                    if (tagSet.Tags.Name(i).IndexOf(key.ToUpper()) > 0)
                    {
                        index[j] = i;
                        temName[j] = tagSet.Tags.Name(i).ToString();
                        j++;
                    }

                }
                if (index == null) return;
                j = 0;
                // Slots that found no match stay null, so the array length (one slot per tag)
                // bounds the loop and null entries are skipped; each delete has its own try so a
                // failing one does not stop the rest.
                for (int i = 0; i < temName.Length; i++)
                {
                    try
                    {
                        if (temName[i] != null)
                            tagSet.Tags.Delete(temName[i]);
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        public static void ClearPersonAuthor()
        {
            TagSet tagSet;
            int i;
            try
            {
                // Visits every slide of the presentation open in the edit window and removes the
                // tags whose names contain RESPONSEPARA_CANVOTEGROUP after the first character.
                foreach (Microsoft.Office.Interop.PowerPoint.Slide slide in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides)
                {
                    tagSet = new TagSet();
                    tagSet.Tags = slide.Tags;
                    // RemoveTags is called once per tag index while Count is re-read each pass;
                    // the first call already deletes every match, and later calls find none left.
                    for (i = 1; i <= tagSet.Tags.Count; i++)
                    {

                        RemoveTags(tagSet, "ResponsePara_CanVoteGroup");
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        public static string GetOrderCorrectAnwser(TagSet tagSet)
        {
            // Reads the comma-separated order answer and concatenates its non-empty items,
            // rewriting "10" as "0" so each position is one character: "3,1,10,2" becomes "3102",
            // and "3,,1" becomes "31".
            string result = tagSet.LoadValue(TagKey.Order_CorrectAnswer, "").Value;
            try
            {
                string[] item = result.Split(',');
                result = "";
                for (int i = 0; i < item.Length; i++)
                {
                    if (item[i] != "")
                    {
                        if (item[i] == "10") item[i] = "0";
                        result = result + item[i];
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static string FormatNumABC(int num, bool addNum)
        {
            string result = num.ToString();
            try
            {

                // Maps a 1-based number onto a capital letter by character code: 1 gives "A" (65),
                // 3 gives "C". With addNum the number is prefixed, so (3, true) gives "3/C". If
                // Convert.ToChar throws, the log gets the error and the plain number string is
                // returned.
                result = Convert.ToChar(64 + num).ToString();

                if (addNum)
                    result = num + "/" + result;
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static string FormatNumABC(string numberList)
        {
            string result = numberList;
            try
            {
                // Each comma-separated item that converts to a number from 1 to 26 becomes its
                // letter; any other item is kept as it was, so "1,3,27" becomes "A,C,27".
                string[] item = numberList.Split(',');
                for (int i = 0; i < item.Length; i++)
                {
                    int itemInt = GeneralLib.ConvertOper.Convert(item[i]).ToInt;
                    if (itemInt >= 1 && itemInt <= 26)
                        item[i] = FormatNumABC(itemInt, false);
                }
                result = string.Join(",", item);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static string FormartABCNum(string abcList)
        {
            string result = abcList;
            try
            {
                // Builds a de-duplicated list of option numbers 1 to 10 from two sources in turn:
                // first the comma-separated items that convert into that range, then every letter
                // A to J anywhere in the string, ignoring case, keeping first-seen order.
                List<String> it = new List<String>();
                string[] item = abcList.Split(',');
                for (int i = 0; i < item.Length; i++)
                {
                    int itemInt = GeneralLib.ConvertOper.Convert(item[i]).ToInt;
                    if (itemInt >= 1 && itemInt <= 10)
                    {
                        string txt = itemInt.ToString();
                        if(!it.Contains(txt ))
                            it.Add(txt);
                    }
                }

                abcList = abcList.ToUpper();
                for (int i = 0; i < abcList.Length; i++)
                {
                    // A character's code minus 64 gives its letter position, A=1 to J=10; digits
                    // and commas fall below 1 and are ignored here. For "1,3" the first loop
                    // yields "1,3" and this loop adds nothing; for "c,a", if no item converted in
                    // the first loop, this loop yields "3,1".
                    int itemInt = Convert.ToInt32(abcList[i]) - 64;
                    if (itemInt >= 1 && itemInt <= 10)
                    {
                        string txt = itemInt.ToString();
                        if(!it.Contains(txt ))
                            it.Add(txt);
                    }
                }
                result = string.Join(",", it.ToArray());
                    

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }


        public static string FormatNumABCEx(string numberList)
        {
            string result = "";
            try
            {
                // Maps each digit to a letter, 1 to "A" through 9 to "I" and 0 to "J", and copies
                // any other character unchanged: "120" becomes "ABJ" and "1,2" becomes "A,B". This
                // fits GetOrderCorrectAnwser, where option ten is written as 0.
                for (int i = 0; i < numberList.Length; i++)
                {
                    string item = numberList.Substring(i, 1);
                    string itemTemp = item;
                    switch (item)
                    {
                        case "1": itemTemp = "A"; break;
                        case "2": itemTemp = "B"; break;
                        case "3": itemTemp = "C"; break;
                        case "4": itemTemp = "D"; break;
                        case "5": itemTemp = "E"; break;
                        case "6": itemTemp = "F"; break;
                        case "7": itemTemp = "G"; break;
                        case "8": itemTemp = "H"; break;
                        case "9": itemTemp = "I"; break;
                        case "0": itemTemp = "J"; break;
                    }
                    result += itemTemp;
                }
            }
            catch (Exception ex)
            {
                // On failure the input comes back unchanged rather than as a partly converted
                // string.
                result = numberList;
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static bool IsABCDItemBySlideId(int slideId)
        {
            bool result = false;
            // The slide is looked up by its persistent SlideID, not by its position. The result is
            // true only when its KeypadPara_OptionMode tag converts to 1; a missing active
            // presentation, a slide that cannot be found or any interop error gives false.
            Presentation pre = Globals.TorteNixARSAddIn.Application.ActivePresentation;
            if (pre != null)
            {
                try
                {
                    Slide s = pre.Slides.FindBySlideID(slideId);
                    if (s != null)
                    {
                        TagSet ts = new TagSet(s.Tags);
                        result = ts.GetValue(TagKey.KeypadPara_OptionMode).ToInt == 1;
                    }
                }
                catch
                { }
            }
            return result;
        }

        public static void SetSlideShowTitle(string txt)
        {
            try
            {
                Slide curSlide = null;
                Microsoft.Office.Interop.PowerPoint.Shape titleShape = null;
                try
                {
                    // Targets the slide that PPTShow.SlideShow returns; with no title placeholder
                    // the method returns without adding one. If reading the slide throws,
                    // titleShape stays null and the assignment below throws into the outer catch,
                    // so every failure here ends silently.
                    curSlide = Globals.TorteNixARSAddIn.PPTShow.SlideShow;
                    if (curSlide.Shapes.HasTitle == MsoTriState.msoTrue)
                        titleShape = curSlide.Shapes.Title;
                    if (titleShape == null) return;
                }
                catch { }
                titleShape.TextFrame.TextRange.Text = txt;
                // The font size is fixed at 20 points whatever the length of the new text.
                titleShape.TextFrame.TextRange.Font.Size = 20;

            }
            catch (System.Exception)
            { }
        }

        #region 修改Slide的Title
        /// <summary>
        /// 设置幻灯片标题
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="title"></param>
        public static void SetSlideTitle(Microsoft.Office.Interop.PowerPoint.Slide slide, string title)
        {
            if (slide == null) return;

            try
            {
                Microsoft.Office.Interop.PowerPoint.Shape shaTitle = null;
                // Uses the existing title placeholder or tries to add one with AddTitle; if that
                // fails, shaTitle stays null and nothing is written.
                if (slide.Shapes.HasTitle == Microsoft.Office.Core.MsoTriState.msoTrue)
                {
                    shaTitle = slide.Shapes.Title;
                }
                else
                {
                    try
                    {
                        shaTitle = slide.Shapes.AddTitle();
                    }
                    catch
                    {
                    }
                }

                if (shaTitle != null)
                {
                    TagSet tsTemp = new TagSet(shaTitle.Tags);
                    bool updateTitle = false;

                    // A title that already has text is replaced only when its SlideTitle_AutoSet
                    // tag is 1, which this method sets when it writes the text; an empty title is
                    // always filled. Text on a title without that tag is left as it is.
                    if (shaTitle.TextFrame.TextRange.Text.Length > 0)
                        updateTitle = tsTemp.GetValue(TagKey.SlideTitle_AutoSet).ToInt == 1;
                    else
                        updateTitle = true;

                    if (updateTitle)
                    {
                        if (shaTitle.TextFrame.TextRange.Text != title)
                        {
                            shaTitle.TextFrame.TextRange.Text = title;
                            // Marks the shape so a later call may overwrite it again, and records
                            // the text that was written in a second tag.
                            tsTemp.SetValue(TagKey.SlideTitle_AutoSet, 1);
                            tsTemp.SetValue(TagKey.SlideTitle_AutoSetText, title);
                        }
                    }
                    // Top is set to 10 points on every call where a title shape exists, even when
                    // its text was not changed.
                    shaTitle.Top = 10;
                }
            }
            catch (Exception ex)
            {
                // Errors here appear to the user in a message box instead of going to the log like
                // the other methods.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 删除空占位符
        /// </summary>
        /// <param name="slide"></param>
        public static void DeleteSlideNullText(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            try
            {
                if (slide == null) return;
                // Walks from the last shape down because Delete renumbers the shapes after the
                // removed one; walking upward would skip the shape that moves into the freed
                // index. Only placeholders whose text is null or empty go; empty text boxes and
                // all other shapes stay.
                for (int i = slide.Shapes.Count; i >= 1; i--)
                {
                    Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes[i];
                    switch (shape.Type)
                    {
                        case MsoShapeType.msoPlaceholder:
                            if (shape.HasTextFrame == MsoTriState.msoTrue)
                            {
                                if (shape.TextFrame != null && shape.TextFrame.TextRange != null)
                                {
                                    if (shape.TextFrame.TextRange.Text == null || shape.TextFrame.TextRange.Text.Length < 1)
                                        shape.Delete();
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }

        /// <summary>
        /// 获取标题
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTitleSlide(ResponseType type, int style)
        {
            // Returns the localized default prompt for a new slide of the given response type,
            // read from the language file with the shown text as fallback. "Title" remains when
            // the type is not listed, or when a Choice or Judge style has no case (Choice handles
            // 0 and 1, Judge 0 to 2).
            string result = "Title";
            try
            {
                if (type == ResponseType.SignIn)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleSignIn", "请签到");
                else if (type == ResponseType.Group)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleGroup", "请选择分组");
                else if (type == ResponseType.Choice)
                {
                    // Choice styles 0 and 1 read different keys, TitleChoice and TitleChoice_M,
                    // that share the same fallback text.
                    switch (style)
                    {
                        case 0:
                            result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleChoice", "请选择...");
                            break;
                        case 1:
                            result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleChoice_M", "请选择...");
                            break;
                    }
                }
                else if (type == ResponseType.Judge)
                {
                    switch (style)
                    {
                        case 0:
                            result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleJudgeYesNo", "您的判断是？");
                            break;
                        case 1:
                            result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleJudgeTrueFalse", "您的判断是？");
                            break;
                        case 2:
                            result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleJudgeRightWrong", "您的判断是？");
                            break;
                    }
                }
                else if (type == ResponseType.Order)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleOrder", "请排列顺序");
                else if (type == ResponseType.Number)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleNumber", "请给出数值");
                else if (type == ResponseType.Text)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleText", "请输入文本");
                else if (type == ResponseType.Vote)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleVote", "请表决");
                else if (type == ResponseType.Grade)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleGrade", "您的意见是？");
                else if (type == ResponseType.Score)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitleScore", "请给出您的分数");
                else if (type == ResponseType.Poll)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "TitlePoll", "请投出您的选票号码");
                else if (type == ResponseType.ScoreRankChart)//个人排行
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankVoter", "人员排行");
                else if (type == ResponseType.ScoreRankGroupChart)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankGroup", "分组排行");
                else if (type == ResponseType.ScoreRankGroupMVP)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankChartGroupMVP", "团队最佳个人排行");
                else if (type == ResponseType.SlideCompChart)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnSlideCompChart", "对比分析");
                else if (type == ResponseType.SlideCompGroup)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnAnalyzeSlideGroup", "分组对比");
                else if (type == ResponseType.DynamicCurve)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnCurve", "动态曲线");
                else if (type == ResponseType.OperatorSlide)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "OperatorSlide", "To start the presentation please enter your name:");
                else if (type == ResponseType.CompVote)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnCompVote", "Number Vote Result");


            }
            catch (Exception ex)
            {

                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static string GetTitleSlide(ResponseType type)
        {
            // Style 0 selects the first variant for Choice (TitleChoice) and Judge
            // (TitleJudgeYesNo); the other types ignore the style.
            return GetTitleSlide(type, 0);
        }

        /// <summary>
        /// 四个按钮的描述
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetChoiseTitle(ResponseType type, int style)
        {
            // Gives the same text as GetTitleSlide; style picks the Choice or Judge variant.
            return GetTitleSlide(type, style);
        }

        /// <summary>
        /// 响应类型标题
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string GetTitle(ResponseType type)
        {
            // Returns the short localized name of a response type for labels. It has no Text
            // entry, unlike GetTitleSlide, so Text and any unlisted type give an empty string.
            string result = "";
            try
            {
                if (type == ResponseType.SignIn)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "SignIn", "签到");
                else if (type == ResponseType.Group)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Group", "分组");
                else if (type == ResponseType.Choice)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Choice", "选择");
                else if (type == ResponseType.Judge)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Judge", "判断");
                else if (type == ResponseType.Order)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Order", "排序");
                else if (type == ResponseType.Number)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Number", "数字");
                else if (type == ResponseType.Vote)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Vote", "表决");
                else if (type == ResponseType.Grade)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Grade", "评议");
                else if (type == ResponseType.Score)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Score", "评分");
                else if (type == ResponseType.Poll)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Poll", "选举");
                else if (type == ResponseType.ScoreRankChart)//个人排行
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankVoter", "人员排行");
                else if (type == ResponseType.ScoreRankGroupChart)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankGroup", "分组排行");
                else if (type == ResponseType.ScoreRankGroupMVP)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnRankChartGroupMVP", "团队最佳个人排行");
                else if (type == ResponseType.SlideCompChart)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnSlideCompChart", "对比分析");
                else if (type == ResponseType.SlideCompGroup)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnAnalyzeSlideGroup", "分组对比");
                else if (type == ResponseType.DynamicCurve)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnCurve", "动态曲线");
                else if (type == ResponseType.OperatorSlide)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "OperatorSlide", "To start the presentation please enter your name:");
                else if (type == ResponseType.CompVote)
                    result = GlobalInfo.SysLanguage.LPT.ReadString("rbTorteNixARS", "btnCompVote", "Number Vote Result");
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }
        #endregion

        #region"幻灯片选项格式 - 使用Shape"
        /// <summary>
        /// 取得选项文本列表
        /// </summary>
        /// <param name="type"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string[] GetOptionText(ResponseType type, int count)
        {
            // Default option captions for a new slide. A count below 1 gives null and counts above
            // 10 are clamped to 10, so Choice with 12 yields the ChoiceOption caption followed by
            // 1 through 10.
            if (count < 1)
                return null;
            if (count > 10)
                count = 10;
            string[] result = new string[count];

            try
            {
                switch (type)
                {
                    // SignIn and Vote fill at most three fixed captions; slots past the third stay
                    // null when count is larger.
                    case ResponseType.SignIn:
                        if (count >= 1) result[0] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "Signed", "已签到");
                        if (count >= 2) result[1] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "UnSignIn", "未签到");
                        if (count >= 3) result[2] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "SignFail", "签到失败");
                        break;
                    case ResponseType.Group:
                        for (int i = 0; i < count; i++)
                            result[i] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "GroupOption", "分组") + (i + 1).ToString();
                        break;
                    case ResponseType.Choice:
                        for (int i = 0; i < count; i++)
                            result[i] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ChoiceOption", "选项") + (i + 1).ToString();
                        break;
                    // Judge writes its two captions regardless of count.
                    case ResponseType.Judge:
                        result[0] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "JudgeYes", "是");
                        result[1] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "JudgeNo", "否");
                        break;
                    case ResponseType.Order:
                        for (int i = 0; i < count; i++)
                            result[i] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "OrderOption", "选项") + (i + 1).ToString();
                        break;
                    // Number, Score and Poll have no option list and return null, as does any type
                    // that is not listed.
                    case ResponseType.Number:
                        result = null;
                        break;
                    case ResponseType.Vote:
                        if (count >= 1) result[0] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VoteAgree", "赞成");
                        if (count >= 2) result[1] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VoteAgainst", "反对");
                        if (count >= 3) result[2] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "VoteAbstain", "弃权");
                        break;
                    case ResponseType.Grade:
                        for (int i = 0; i < count; i++)
                            result[i] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "GradeOption", "选项") + (i + 1).ToString();
                        break;
                    case ResponseType.Score:
                        result = null;
                        break;
                    case ResponseType.Poll:
                        result = null;
                        break;
                    // DynamicCurve captions are zero-based index strings, "0" up to count - 1.
                    case ResponseType.DynamicCurve:
                        for (int i = 0; i < count; i++)
                            result[i] = i.ToString();
                        break;
                    default:
                        result = null;
                        break;

                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;

        }

        public static string[] GetOptionTextBySlide(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            string[] result = null;
            try
            {
                // Returns the lines of the linked option text box, or null when the slide has no
                // link or the linked shape is no longer on the slide.
                Microsoft.Office.Interop.PowerPoint.Shape shpOpt = GetOptionTextLinkShape(slide);
                if (shpOpt != null)
                {
                    result = GetShapeOptionText(shpOpt);
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
            return result;
        }

        public static string[] GetShapeOptionText(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            // Splits a text box into one string per paragraph. Every line-ending form is first
            // reduced to a single CR, so "A\r\nB\nC" splits into three items.
            string[] sep = new string[1];
            if (shape == null)
                return null;
            if (shape.HasTextFrame != MsoTriState.msoTrue)
                return null;
            string[] result = null;
            try
            {
                string text = shape.TextFrame.TextRange.Text;
                text = text.Replace("\r\n", "\r");
                text = text.Replace("\n", "\r");
                sep[0] = "\r";
                result = text.Split(sep, StringSplitOptions.None);

                string[] tmp = null;
                // Empty pieces are dropped only when the split gives at least two; an empty text
                // box therefore yields a one-element array holding "", not an empty array.
                if (result.Length > 1)
                {
                    List<string> it = new List<string>();
                    for (int i = 0; i < result.Length; i++)
                    {
                        if (result[i].Length > 0)
                            it.Add(result[i]);
                    }
                    tmp = new string[it.Count];
                    it.CopyTo(tmp);
                    result = tmp;
                }

                // Line breaks inside a paragraph (character 11) become CR LF within the item, so a
                // two-line option remains one item.
                for (int i = 0; i < result.Length; i++)
                    result[i] = result[i].Replace(((char)(11)).ToString(), "\r\n");
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        /// <summary>
        /// 得到选项信息，缺少的选项以序号代替
        /// </summary>
        /// <param name="sld"></param>
        /// <param name="optionCount"></param>
        /// <returns></returns>
        public static string[] GetOptionTextBySlide(Microsoft.Office.Interop.PowerPoint.Slide sld, int optionCount)
        {
            if (optionCount < 1)
                return null;

            // Starts from the numbers "1" to optionCount and overwrites as many as the linked text
            // box supplies: with optionCount 4 and lines "Red" and "Blue" the result is "Red",
            // "Blue", "3", "4". Lines past optionCount are ignored, and without a linked box the
            // numbers remain.
            string[] result = new string[optionCount];
            for (int i = 0; i < result.Length; i++)
                result[i] = (i + 1).ToString();

            TagSet tagSet;
            try
            {
                if (sld != null)
                {
                    if (sld.Tags != null)
                    {
                        tagSet = new TagSet(sld.Tags);
                        Microsoft.Office.Interop.PowerPoint.Shape shape = GetOptionTextLinkShape(sld);
                        if (shape != null)
                        {
                            string[] shapeOptionTextList = GetShapeOptionText(shape);
                            for (int i = 0; i < optionCount; i++)
                            {
                                if (i < shapeOptionTextList.Length)
                                    result[i] = shapeOptionTextList[i];
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
            return result;
        }

        /// <summary>
        /// 格式化选项文本
        /// </summary>
        /// <param name="aryOptionText"></param>
        /// <returns></returns>
        public static string FormatShapeOptionText(string[] aryOptionText)
        {
            // Reverses GetShapeOptionText: a null array gives "", and otherwise the items are
            // joined with CR LF so each becomes one paragraph of the text box.
            if (aryOptionText == null)
                return "";

            string result = "";
            try
            {
                // Each item's own line breaks become character 11 so a multi-line option stays a
                // single paragraph: {"A", "B\r\nC"} gives "A\r\nB" + (char)11 + "C". The caller's
                // array is changed in place.
                for (int i = 0; i < aryOptionText.Length; i++)
                {
                    aryOptionText[i] = aryOptionText[i].Replace("\r\n", "\r");
                    aryOptionText[i] = aryOptionText[i].Replace("\n", "\r");
                    aryOptionText[i] = aryOptionText[i].Replace("\r", ((char)(11)).ToString());
                }
                result = string.Join("\r\n", aryOptionText);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }
        public static void SetNumberTempText(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            try
            {
                // Fixed sample expression written into the NumberTemp box by AddShapeNumberTemp.
                shape.TextFrame.TextRange.Text = "9*3+(5-2)=？";
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        public static void SetShapeOptionFormat(Microsoft.Office.Interop.PowerPoint.Shape shape, bool bABCD)
        {
            if (shape == null)
                return;

            try
            {
                if (shape.HasTextFrame == MsoTriState.msoFalse)
                    return;

                // Paragraphs(-1, -1) addresses all paragraphs of the text range. The text is
                // left-aligned and numbered, with capital-letter bullets ("A.") when bABCD is true
                // and Arabic numerals ("1.") otherwise.
                shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Alignment = PpParagraphAlignment.ppAlignLeft;
                if (shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Type != PpBulletType.ppBulletNumbered)
                    shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Type = PpBulletType.ppBulletNumbered;
                shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Style = (bABCD ? PpNumberedBulletStyle.ppBulletAlphaUCPeriod : PpNumberedBulletStyle.ppBulletArabicPeriod);

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        public static bool SetSlideOptionText(Microsoft.Office.Interop.PowerPoint.Slide slide, bool bABCD)
        {
            return false;
        }

        public static Microsoft.Office.Interop.PowerPoint.Shape AddShapeText(Microsoft.Office.Interop.PowerPoint.Slide slide, ChartPositon cp, string text, float fontSize)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = null;

            if (slide == null)
                return shape;

            try
            {
                // Creates a horizontal text box at cp's rectangle, then replaces its height so the
                // box reaches down to a margin of Master.Height / 20 + 28 points above the slide
                // bottom; on a 540-point master with Top 100 the height becomes 540 - 100 - 27 -
                // 28 = 385.
                shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, cp.Left, cp.Top, cp.Width, cp.Height);
                shape.TextFrame.TextRange.Text = text;
                shape.TextFrame.TextRange.Font.Size = fontSize;
                // With TextToFitShape the text shrinks to fit the box instead of the box growing,
                // so the height set below stays as computed.
                shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                shape.Height = slide.Master.Height - shape.Top - slide.Master.Height / 20 - 28;
                shape.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                shape.TextFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                // Sent to the back of the z-order, behind every other shape already on the slide.
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return shape;
        }

        /// <summary>
        /// 增加一个选项文本
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="optionText"></param>
        /// <param name="bABCD"></param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape AddShapeOptionText(Microsoft.Office.Interop.PowerPoint.Slide slide, string optionText, bool bABCD)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = null;
            if (slide == null)
                return shape;
            // No shape is created for a null slide or for null or empty text; the result is then
            // null.
            if (optionText == null)
                return shape;
            if (optionText.Length < 1)
                return shape;
            try
            {
                // Initial box: left at 1/20 of the master width, top at Height / 4.5 - 28, half
                // the width wide. On a 960 x 540 master that is left 48, top 92, width 480, height
                // 152; two lines below the height is stretched to 540 - 92 - 27 - 28 = 393.
                shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, slide.Master.Width / 20, slide.Master.Height / 4.5F - 0 - 28, slide.Master.Width / 2, slide.Master.Height / 3.0F - 0 - 28);
                SetShapeOptionText(shape, optionText, bABCD);
                shape.TextFrame.TextRange.Font.Size = 22;
                shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                // With LineRuleWithin true, SpaceWithin counts in lines, so 2 gives double line
                // spacing; SetCorrectShape later divides the text's bound height by the line
                // count, so this spacing sets the marker pitch.
                shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = 2;
                shape.Height = slide.Master.Height - shape.Top - slide.Master.Height / 20 - 28;
                // Stores this box's Id in the slide tags so GetOptionTextLinkShape, and through it
                // GetOptionTextBySlide and SetCorrectShape, find the box again; the name
                // "optionText" is set as well, but the lookups in this class go through the Id.
                SetOptionTextLinkShape(slide, shape);
                shape.Name = "optionText";
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);
                try
                {
                    string fontName = GlobalInfo.SysLanguage.GetSysFontName();
                }
                catch { }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return shape;
        }
        /// <summary>	
        /// 单纯设置文本
        /// </summary>		
        /// <param name="shape"></param>		
        /// <param name="optionText"></param>		
        /// <param name="bABCD"></param>		
        public static void SetShapeOptionText(Microsoft.Office.Interop.PowerPoint.Shape shape, string optionText, bool bABCD)
        {
            if (shape == null)
                return;
            if (optionText == null)
                return;
            if (optionText.Length < 1)
                return;

            try
            {
                // Replaces the whole text first and then applies numbered bullets; type and style
                // are written only when they differ from the current values.
                shape.TextFrame.TextRange.Text = optionText;
                if (shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Type != PpBulletType.ppBulletNumbered)
                    shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Type = PpBulletType.ppBulletNumbered;
                // True selects "A."-style lettering, false "1."-style numbering, the same choice
                // SetShapeOptionFormat makes.
                PpNumberedBulletStyle styleTemp = (bABCD ? PpNumberedBulletStyle.ppBulletAlphaUCPeriod : PpNumberedBulletStyle.ppBulletArabicPeriod);
                if (shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Style != styleTemp)
                    shape.TextFrame.TextRange.Paragraphs(-1, -1).ParagraphFormat.Bullet.Style = styleTemp;
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        /// <summary>	
        /// 格式化选项文本
        /// </summary>		
        /// <param name="shape"></param>		
        /// <param name="bABCD"></param>		
        public static void SetShapeOptionText(Microsoft.Office.Interop.PowerPoint.Shape shape, bool bABCD)
        {
            if (shape == null)
                return;
            // Re-reads the box's own lines, normalizes them through FormatShapeOptionText and
            // saves them in the slide's Slide_OptionText tag, then applies the same font, spacing,
            // height and link as AddShapeOptionText. The shape's parent is cast to Slide, so the
            // shape must sit directly on a slide.
            Microsoft.Office.Interop.PowerPoint.Slide slide = (Microsoft.Office.Interop.PowerPoint.Slide)shape.Parent;
            string[] optionText = null;
            string optionTextString = "";

            try
            {

                optionText = GetShapeOptionText(shape);
                optionTextString = PPTOper.FormatShapeOptionText(optionText);

                TagSet tagSet = new TagSet(slide.Tags);
                tagSet.SetValue(TagKey.Slide_OptionText, optionTextString);

                shape.TextFrame.TextRange.Font.Size = 22;
                shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
                shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
                shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = 2;
                // Height is recomputed from the shape's current Top, so a box that was moved and
                // passed here again is resized to reach the same bottom margin.
                shape.Height = slide.Master.Height - shape.Top - slide.Master.Height / 20 - 28;
                SetOptionTextLinkShape(slide, shape);
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);
                try
                {
                    string fontTemp = GlobalInfo.SysLanguage.GetSysFontName();

                }
                catch { }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        /// <summary>
        /// 增加 表格 统计排名
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="iCount"></param>
        public static void AddRankTable(Microsoft.Office.Interop.PowerPoint.Slide slide, int iCount)
        {
            // Zero entries means no tables; counts above 50 are capped, giving at most five tables
            // of ten data rows each.
            if (iCount == 0)
                return;
            if (iCount > 50)
                iCount = 50;

            // n is the number of ten-row tables rounded up: 23 entries give 2 + 1 = 3 tables, each
            // w = (Master.Width - 20) / 3 wide, placed side by side from x = 10.
            int n = Convert.ToInt32(iCount / 10) + (iCount % 10 > 0 ? 1 : 0);

            float w = (slide.Master.Width - 20) / n;

            // Removes tables named PollRank0 to PollRank4 from an earlier call, which covers the
            // five that the cap of 50 allows.
            for (int j = 0; j < 5; j++)
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.Name == "PollRank" + j.ToString()) shape.Delete();
                }
            }

            for (int i = 0; i < n; i++)
            {
                // Each table has 11 rows (a header plus ten entries) and 2 columns, 80 points from
                // the top and 380 high; only the header row is filled here.
                Microsoft.Office.Interop.PowerPoint.Shape shape = slide.Shapes.AddTable(11, 2, i * w + 10, 80, w, 380);
                shape.Name = "PollRank" + i.ToString();
                shape.Table.Cell(1, 1).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankPoll", "dgvRank_1", "候选人编号");
                shape.Table.Cell(1, 2).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankPoll", "dgvRank_2", "候选人名称");
                shape.ZOrder(MsoZOrderCmd.msoSendToBack);
            }


        }

        /// <summary>
        /// 增加一个“9*3+(5-2)=？”的临时 TextBox
        /// </summary>
        /// <param name="slide"></param>
        public static Microsoft.Office.Interop.PowerPoint.Shape AddShapeNumberTemp(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = null;
            if (slide == null)
                return shape;

            // When a NumberTemp box already exists the method returns null instead of that box, so
            // a null result does not by itself mean failure.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in slide.Shapes)
            {
                if (shp.Name == "NumberTemp")
                {
                    return shape;
                }
            }

            shape = slide.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, slide.Master.Width / 20, slide.Master.Height / 4.5F - 0, slide.Master.Width / 2, slide.Master.Height / 3.0F - 0);
            SetNumberTempText(shape);
            shape.TextFrame.TextRange.Font.Size = 40;
            shape.TextFrame2.AutoSize = MsoAutoSize.msoAutoSizeTextToFitShape;
            shape.TextFrame.TextRange.ParagraphFormat.LineRuleWithin = MsoTriState.msoTrue;
            shape.TextFrame.TextRange.ParagraphFormat.SpaceWithin = 2;
            // The bottom margin here is Height / 20 + 100; on a 540-point master the top is 540 /
            // 4.5 = 120, so the height becomes 540 - 120 - 27 - 100 = 293.
            shape.Height = slide.Master.Height - shape.Top - slide.Master.Height / 20 - 100;
            shape.Name = "NumberTemp";
            shape.ZOrder(MsoZOrderCmd.msoSendToBack);
            return shape;
        }

        /// <summary>
        /// 设置选项文本 关联形状的 ID
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="shape"></param>
        public static void SetOptionTextLinkShape(Microsoft.Office.Interop.PowerPoint.Slide slide, Microsoft.Office.Interop.PowerPoint.Shape shape)
        {
            if (slide == null)
                return;
            try
            {
                // A null shape stores an empty string in place of an Id.
                TagSet tagSet = new TagSet(slide.Tags);
                if (shape != null)
                    tagSet.SetValue(TagKey.Slide_OptionText_ShapeID, shape.Id.ToString());
                else
                    tagSet.SetValue(TagKey.Slide_OptionText_ShapeID, "");
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }

        /// <summary>
        /// 获取选项文本 关联形状的 ID
        /// </summary>
        /// <param name="slide"></param>
        public static Microsoft.Office.Interop.PowerPoint.Shape GetOptionTextLinkShape(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            if (slide == null)
                return null;

            Microsoft.Office.Interop.PowerPoint.Shape result = null;
            Microsoft.Office.Interop.PowerPoint.Shape shape = null;
            TagSet tagSet;

            try
            {
                tagSet = null;
                try
                {
                    // A slide whose Tags cannot be wrapped is logged without a stack of nested
                    // failures and returns null.
                    tagSet = new TagSet(slide.Tags);
                }
                catch (Exception ex)
                {
                    GeneralLib.SystemLog.WriterLog(ex, false);
                }
                if (tagSet == null)
                    return result;

                // Only tag values converting to an Id above zero are searched for. Shapes are
                // compared by Id in index order and the first match wins, so if the box has been
                // deleted the result is null even though the tag remains.
                int shapeID = tagSet.GetValue(TagKey.Slide_OptionText_ShapeID).ToInt;
                if (shapeID > 0)
                {
                    for (int i = 1; i <= slide.Shapes.Count; i++)
                    {
                        shape = slide.Shapes[i];
                        if (shape != null)
                        {
                            // Reading Id on one shape can fail; that shape is logged and skipped
                            // without stopping the search.
                            try
                            {
                                if (shape.Id == shapeID)
                                {
                                    result = shape;
                                    break;
                                }
                            }
                            catch (Exception ex)
                            {
                                GeneralLib.SystemLog.WriterLog(ex, false);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// 统计表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="SlideEdit"></param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape InsertDataTable(DataTabAttributes dt, Slide SlideEdit)
        {
            Microsoft.Office.Interop.PowerPoint.Shape newshape = null;

            try
            {
                //插入统计表格			
                if (dt.Style == "AVGScoreTableGroup")
                {
                    string correctAnswer = "";
                    // The group average table gets one row per group from GetDicScoreGroupRate
                    // plus a header row; with no groups no table is added and null comes back.
                    // Each data row receives the group name from the key and "0" in its three
                    // number cells.
                    Dictionary<string, double> dicSGR = FrmScoreGroupRate.GetDicScoreGroupRate(SlideEdit, out correctAnswer);
                    Microsoft.Office.Interop.PowerPoint.Shape shap = null;

                    if (dicSGR.Count > 0)
                    {
                        //加一行 用于显示表格抬头
                        shap = SlideEdit.Shapes.AddTable(dicSGR.Count + 1, 4, dt.Left, dt.Top, dt.Width, dt.Height);

                        int row = 1;
                        shap.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ScoreGroupTitle", "组别");
                        shap.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "participate", "参与人数");
                        shap.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "votingnumber", "反馈人数");
                        shap.Table.Cell(row, 4).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ScoreGroupAVG", "平均分");

                        foreach (KeyValuePair<string, double> dkeyvalue in dicSGR)
                        {
                            row++;
                            shap.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = dkeyvalue.Key;
                            shap.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = "0";
                            shap.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = "0";
                            shap.Table.Cell(row, 4).Shape.TextFrame.TextRange.Text = "0";

                            //格式化标题行
                            for (int i = 1; i <= shap.Table.Columns.Count; i++)
                            {
                                // Run once per group row with the same effect each time: header
                                // text set from Color.Black's ARGB value and not bold, then the
                                // table's fill hidden and contour width set to 0.
                                shap.Table.Cell(1, i).Shape.TextFrame.TextRange.Font.Color.RGB = Color.Black.ToArgb();
                                shap.Table.Cell(1, i).Shape.TextFrame.TextRange.Font.Bold = MsoTriState.msoFalse;
                            }

                            //对象格式化
                            shap.Fill.Visible = MsoTriState.msoFalse;
                            shap.ThreeD.ContourWidth = 0;

                        }

                        //格式化字体大小
                        for (int ir = 1; ir <= shap.Table.Rows.Count; ir++)
                        {
                            // Every cell, header included, is set to 15 points once all rows are
                            // filled.
                            for (int ic = 1; ic <= shap.Table.Columns.Count; ic++)
                            {
                                shap.Table.Cell(ir, ic).Shape.TextFrame.TextRange.Font.Size = 15;
                            }
                        }
                    }
                    if (shap != null)
                    {
                        // The table is named after its style, which is how HasDataTab,
                        // SetLableVisible and MenuInsertDataTab find it again.
                        shap.Name = dt.Style;
                        newshape = shap;
                    }
                }
                else if (dt.Style == "AVGScoreTableGroupDetail")
                {
                    string correctAnswer = "";

                    Microsoft.Office.Interop.PowerPoint.Shape shap = null;

                    //加一行 用于显示表格抬头
                    shap = SlideEdit.Shapes.AddTable(11, 3, dt.Left, dt.Top, dt.Width, dt.Height);
                    // The detail table is always 11 rows (header plus ten) by 3 columns; only the
                    // header is filled, and every cell gets 13-point, black, non-bold text.
                    int row = 1;
                    shap.Table.Cell(row, 1).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ScoreGroupDetailNo", "键盘编号");
                    shap.Table.Cell(row, 2).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ScoreGroupDetailName", "姓名");
                    shap.Table.Cell(row, 3).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "ScoreGroupDetailScore", "分数");

                    //对象格式化
                    shap.Fill.Visible = MsoTriState.msoFalse;
                    shap.ThreeD.ContourWidth = 0;

                    //格式化字体大小
                    for (int ir = 1; ir <= shap.Table.Rows.Count; ir++)
                    {
                        for (int ic = 1; ic <= shap.Table.Columns.Count; ic++)
                        {
                            shap.Table.Cell(ir, ic).Shape.TextFrame.TextRange.Font.Size = 13;

                            shap.Table.Cell(ir, ic).Shape.TextFrame.TextRange.Font.Color.RGB = Color.Black.ToArgb();
                            shap.Table.Cell(ir, ic).Shape.TextFrame.TextRange.Font.Bold = MsoTriState.msoFalse;
                        }
                    }


                    if (shap != null)
                    {
                        shap.Name = dt.Style;
                        newshape = shap;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
                return newshape;
            }
            return newshape;
        }

        public static Microsoft.Office.Interop.PowerPoint.Shape InsertDataTab(DataTabAttributes dt, Slide SlideEdit)
        {

            Microsoft.Office.Interop.PowerPoint.Shape newshape = null;
            // A shape already named dt.Style makes this return null without adding a second copy,
            // so callers see null both when the label exists and when insertion fails.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in SlideEdit.Shapes)
            {
                if (shp.Name == dt.Style)
                {
                    return newshape;
                }
            }
            // Adds an AutoShape of dt.ShapeType at dt's rectangle, names it after dt.Style and
            // applies the label's bold flag, text and font size.
            try
            {
                //插入统计标注
                Microsoft.Office.Interop.PowerPoint.Shape shape = SlideEdit.Shapes.AddShape(dt.ShapeType, dt.Left, dt.Top, dt.Width, dt.Height);
                newshape = shape;
                shape.Name = dt.Style;
                shape.TextFrame.TextRange.Font.Bold = dt.FontBold;
                shape.TextFrame.TextRange.Text = dt.Text;
                shape.TextFrame.TextRange.Font.Size = dt.FontSize;
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
                return newshape;
            }
            return newshape;

        }

        /// <summary>
        /// 判断数据是否已经包括某类数据表格
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool HasDataTab(int type, Slide SlideEdit)
        {
            bool result = false;
            try
            {
                // The attributes object is built only to learn the shape name that type maps to;
                // the result is true when any shape on the slide carries that name.
                DataTabAttributes dt = new DataTabAttributes(type, false);
                if (SlideEdit != null)
                {
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in SlideEdit.Shapes)
                    {
                        if (shp.Name == dt.Style)
                        {
                            result = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return result;
        }

        public static void SetDataTabPosition(Slide slide)
        {
            // Names of the statistic labels that are laid out in one centred row; shapes with any
            // other name are not moved.
            Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape> items = new Dictionary<string, Microsoft.Office.Interop.PowerPoint.Shape>();
            items.Add("DUENO", null);
            items.Add("PARTICIPATE", null);
            items.Add("VOTENO", null);
            items.Add("VOTENOP", null);
            items.Add("VOTENOPV", null);
            items.Add("VOTEMiss", null);
            items.Add("VOTEMissP", null);
            items.Add("VOTEMissPV", null);
            items.Add("VOTEMEAN", null);

            items.Add("VoteMedian", null);
            items.Add("VoteRange", null);

            items.Add("ANSWER", null);
            items.Add("CRRECTNO", null);
            items.Add("CRRECTNOP", null);
            items.Add("CRRECTNOPV", null);

            int countTemp = 0;
            float widthTemp = 0;
            // Matching shapes are recorded by name and their widths summed, which is what the
            // centring below needs.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape it in slide.Shapes )
            {
                if (items.ContainsKey(it.Name))
                {
                    items[it.Name] = it;
                    widthTemp += it.Width;
                    countTemp++;
                }
            }
            if (countTemp < 1)
                return;

            float space = 5;
            // The starting left edge centres the row: with widths 100, 120 and 80 on a 960-point
            // master, the total is 300 plus two 5-point gaps, 310, so the first label starts at
            // (960 - 310) / 2 = 325, the next at 430 and the last at 555. Only Left changes; each
            // label keeps its Top.
            float leftTemp = (slide.Master.Width - widthTemp - (countTemp - 1) * space) / 2;
            Microsoft.Office.Interop.PowerPoint.Shape[] dataTabs = new Microsoft.Office.Interop.PowerPoint.Shape[items.Count ];
            // Labels are placed in the order the dictionary enumerates its values, not in their
            // order on the slide.
            items.Values.CopyTo(dataTabs, 0);
            for (int i = 0; i < dataTabs.Length; i++)
            {
                Microsoft.Office.Interop.PowerPoint.Shape shape = dataTabs[i];
                if (shape != null)
                {
                    shape.Left = leftTemp;
                    leftTemp = shape.Left + shape.Width + space;
                }
            }
        }

        public static void SetTableNumberRankCorrect(Slide SlideEdit)
        {
            try
            {
                if (SlideEdit == null)
                    return;
                Microsoft.Office.Interop.PowerPoint.Shape shape =null;
                // Shapes[name] throws when no shape has that name, so the lookup is wrapped and a
                // missing table ends the method at the null check.
                try
                { shape = SlideEdit.Shapes["ARS_TableNumberRank"]; }
                catch { }
                if (shape == null)
                    return;

                if (shape.HasTable != MsoTriState.msoTrue)
                    return;
                TagSet ts = new TagSet(SlideEdit.Tags);
                string correctAnswer = ts.GetValue(TagKey.Number_CorrectAnswer).Value;
                bool isAnswered = ts.GetValue(TagKey.Slide_IsResponsed).ToInt == 1;
                // Row 1 is the header. With a correct answer, row 2 shows its caption and, only
                // once Slide_IsResponsed is 1, its value; ranks then start at row 3. Without an
                // answer only row 2's value cell is cleared and ranks start at row 2.
                int answerRow = 2;
                if (correctAnswer.Length > 0)
                {
                    shape.Table.Cell(answerRow, 1).Shape.TextFrame.TextRange.Text = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "answer", "正确答案");
                    shape.Table.Cell(answerRow, 2).Shape.TextFrame.TextRange.Text = isAnswered ? correctAnswer : "";
                    answerRow++;
                }
                else
                {
                    shape.Table.Cell(answerRow, 2).Shape.TextFrame.TextRange.Text = "";
                }
                //check  row index serial number
                int checkNumber = 1;
                // The last row is skipped because it holds the "Others" row written by
                // InsertTableNumberRank; in an 8-row table with an answer, rows 3 to 7 are
                // numbered 1 to 5.
                for (int i = answerRow; i <= shape.Table.Rows.Count - 1; i++)
                {
                    shape.Table.Cell(i, 1).Shape.TextFrame.TextRange.Text = checkNumber.ToString();
                    checkNumber++;
                }
             

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        public static Microsoft.Office.Interop.PowerPoint.Shape InsertTableNumberRank(Slide SlideEdit)
        {
            Microsoft.Office.Interop.PowerPoint.Shape newshape = null;
            try
            {
                TagSet ts = new TagSet(SlideEdit.Tags);
                string correctAnswer = ts.GetValue(TagKey.Number_CorrectAnswer).Value;

                bool hasCorrectAnswer = correctAnswer.Length > 0;

                // Seven rows are header, five ranks and Others; a correct answer adds a row after
                // the header. Without an answer, grid rows 1 to 5 get ranks 1 to 5 and row 6
                // "Others"; with one, rows 2 to 6 get the ranks and row 7 "Others", matching
                // SetTableNumberRankCorrect.
                int rowCount = 7;
                if (hasCorrectAnswer) rowCount++;

                string[,] resultsString = new string[rowCount, 3];

                resultsString[0, 0] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankVoter", "dgvRank_0", "名次");
                resultsString[0, 1] = GlobalInfo.SysLanguage.LPT.ReadString("FrmReport", "dgvVoteDetail_R_Result", "按键值");
                resultsString[0, 2] = GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "Votes", "票数");
                int row = 1;
                if (hasCorrectAnswer)
                {
                    resultsString[row, 0] = GlobalInfo.SysLanguage.LPT.ReadString("PPTOper", "answer", "正确答案");
                    row++;
                }

                int i = 0;
                for (int n = row; n <= rowCount - 2; n++)
                {
                    i++;
                    resultsString[n, 0] = i.ToString();
                }
                resultsString[rowCount - 1, 0] = GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "Others", "其他");
                // Fixed rectangle at (300, 150), 350 by 270 points; the name "ARS_TableNumberRank"
                // is what SetTableNumberRankCorrect looks up.
                newshape = InsertTable(resultsString, SlideEdit, 300, 150, 350, 270);
                newshape.Name = "ARS_TableNumberRank";
            }
            catch (Exception ex)
            { GeneralLib.SystemLog.WriterLog(ex); }
            return newshape;
        }
        /// <summary>
        /// 插入选举排行表格
        /// row 10+1
        /// col 4
        /// </summary>
        /// <param name="SlideEdit"></param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape InsertTablePollRank(Slide SlideEdit)
        {
            Microsoft.Office.Interop.PowerPoint.Shape newshape = null;

            try
            {
                // 11 by 4 grid: a header row, ranks 1 to 9 in rows 1 to 9 and "Others" in the last
                // row; the other cells are left unset.
                string[,] resultsString = new string[11, 4];

                resultsString[0, 0] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankVoter", "dgvRank_0", "名次");
                resultsString[0, 1] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankPoll", "dgvRank_1", "候选编号");
                resultsString[0, 2] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankVoter", "dgvRank_2", "姓名");
                resultsString[0, 3] = GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "Votes", "票数");

                for (int i = 1; i <= 9; i++) resultsString[i, 0] = i.ToString();

                resultsString[10, 0] = GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "Others", "其他");

                float w = SlideEdit.Design.SlideMaster.Width;
                float h = SlideEdit.Design.SlideMaster.Height;

                // The table fills the slide inside a 50-point left and right margin: on a 960 x
                // 540 master it is 860 wide and 370 high, 90 points from the top.
                newshape = InsertTable(resultsString, SlideEdit, 50, 90, w - 100, h - 170);
                newshape.Name = "ARS_TablePollRank";
            }
            catch (Exception ex)
            { GeneralLib.SystemLog.WriterLog(ex); }

            return newshape;
        }


        /// <summary>
        /// 显示投票计数表格和已投票数
        /// </summary>
        /// <param name="sld"></param>
        /// <param name="beInit">表格不存在时先创建</param>
        /// <param name="labType"></param>
        /// <param name="percentDec"></param>
        /// <param name="isHide"></param>
        public static void ShowTableVoteCount(Slide sld, bool beInit, GeneralLib.LabelTypes labType, int percentDec, bool isHide = false)
        {
            // Runs only for one OEM branding value; for any other the vote-count table is neither
            // created nor updated.
            if (GlobalInfo.OEMLogo != OEMLogos.oemLorlaZo)
                return;

            TagSet tagSet = new TagSet(sld.Tags);
            ResponseType type = PPTOper.GetSlideType(sld);
            string shapeVoteNumber = "VoteNumber";
            string shapeVoteNumberTable = "VoteNumberTable";

            Microsoft.Office.Interop.PowerPoint.Shape shpTemp = null;
            Microsoft.Office.Interop.PowerPoint.Shape shpTableTemp = null;

            // The option count depends on the slide type: SignIn and Judge use two, Group, Choice,
            // Vote and Grade read their option-count tag, and every other type uses zero.
            int optionCount = 0;
            switch (type)
            {
                case ResponseType.SignIn:
                    optionCount = 2;
                    break;
                case ResponseType.Group:
                    optionCount = tagSet.GetValue(TagKey.Group_OptionCount).ToInt;
                    break;
                case ResponseType.Choice:
                    optionCount = tagSet.GetValue(TagKey.Choice_OptionCount).ToInt;
                    break;
                case ResponseType.Judge:
                    optionCount = 2;
                    break;
                case ResponseType.Vote:
                    optionCount = tagSet.GetValue(TagKey.Vote_OptionCount).ToInt;
                    break;
                case ResponseType.Grade:
                    optionCount = tagSet.GetValue(TagKey.Grade_OptionCount).ToInt;
                    break;
            }
            // Despite its name this is the table's row count, one header row plus one row per
            // option: 4 options give 5 rows.
            int colCount = optionCount + 1;//第一行需要添加一行，用于显示抬头和总数

            int dueCount = tagSet.GetValue(TagKey.Slide_Dueno).ToInt;//应到数
            // The current response count serves both as the total shown in the count box and as
            // the denominator for percentages.
            int voteCount = GlobalInfo.response.ResponseDataList.Count; // 已响应数

            // Outside a slide show both shapes are made visible; during a show they follow the
            // response object's ShowPicture setting.
            MsoTriState pictureControlVisibal = MsoTriState.msoTrue;
            bool isShowSlide=Globals.TorteNixARSAddIn.PPTShow.IsShowSlide;

            if (isShowSlide)
                pictureControlVisibal = (GlobalInfo.response.ShowPicture ? MsoTriState.msoTrue : MsoTriState.msoFalse);

            foreach (Microsoft.Office.Interop.PowerPoint.Shape shap in sld.Shapes)
            {
                if (shap.Name == shapeVoteNumber)
                {
                    shpTemp = shap;
                    shpTemp.Visible = pictureControlVisibal;
                }
                else if (shap.Name == shapeVoteNumberTable)
                {
                    shpTableTemp = shap;
                    shpTableTemp.Visible = pictureControlVisibal;
                }
            }

            // With isHide the call only updates visibility and stops before anything is created or
            // filled.
            if (isHide) return;

            if (beInit)
            {
                if (shpTableTemp == null)
                {
                    // A single-column grid with "Votes" in the header. On a 960 x 540 master the
                    // table sits at x 720, y 81, 172.8 wide and 270 high, and the count box is
                    // added 10 points below it at y 361, 50 high.
                    string[,] resultsString = new string[colCount, 1];
                    resultsString[0, 0] = GlobalInfo.SysLanguage.LPT.ReadString("ReportExcel", "Votes", "Votes");

                    float w = sld.Design.SlideMaster.Width;
                    float h = sld.Design.SlideMaster.Height;
                    shpTableTemp = InsertTable(resultsString, sld, w * 0.75f, h * 0.15f, w * 0.18f, h * 0.5f);
                    shpTableTemp.Name = shapeVoteNumberTable;
                    for (int i = 1; i <= colCount; i++)
                    {
                        shpTableTemp.Table.Columns[1].Cells[i].Shape.TextFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                        shpTableTemp.Table.Columns[1].Cells[i].Shape.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                    }
                }
                if (shpTemp == null)
                {
                    shpTemp = sld.Shapes.AddShape(MsoAutoShapeType.msoShapeRectangle, shpTableTemp.Left, shpTableTemp.Top + shpTableTemp.Height + 10, shpTableTemp.Width, 50);
                    shpTemp.TextFrame.TextRange.Font.Bold = MsoTriState.msoTrue;
                    shpTemp.TextFrame.TextRange.Font.Size = 16;
                    shpTemp.TextFrame.TextRange.Text = voteCount.ToString();
                    shpTemp.Name = shapeVoteNumber;
                }
            }

            try
            {
                if (shpTableTemp != null)
                {
                    if (shpTableTemp.HasTable == MsoTriState.msoTrue)
                    {
                        // Rows are added or removed so the table matches the current option count,
                        // new rows getting the same centred anchoring as at creation; a table
                        // built for 3 options and reused for 5 gains two rows.
                        for (int i = shpTableTemp.Table.Rows.Count; i < colCount; i++)
                        {
                            shpTableTemp.Table.Rows.Add(-1);
                            shpTableTemp.Table.Columns[1].Cells[i + 1].Shape.TextFrame.HorizontalAnchor = MsoHorizontalAnchor.msoAnchorCenter;
                            shpTableTemp.Table.Columns[1].Cells[i + 1].Shape.TextFrame.VerticalAnchor = MsoVerticalAnchor.msoAnchorMiddle;
                        }
                        for (int i = shpTableTemp.Table.Rows.Count; i > colCount; i--)
                            shpTableTemp.Table.Rows[i].Delete();
                        for (int i = 1; i <= optionCount; i++)
                        {
                            // Response counts are keyed by the zero-based option index as a
                            // string, so table row i + 1 shows key i - 1 and a missing key shows
                            // 0. ltPercent shows GetPercent(count, voteCount, percentDec) instead,
                            // and ltNumberValueAndPercent shows both, separated by a semicolon.
                            string key = (i - 1).ToString();
                            double valueTemp = 0;
                            if (GlobalInfo.response.ResponseOptionListNoRate.Keys.Contains(key)) valueTemp = GlobalInfo.response.ResponseOptionListNoRate[key];
                            string txt = valueTemp.ToString();
                            switch (labType)
                            {
                                case GeneralLib.LabelTypes.ltPercent:
                                    txt = GeneralLib.ConvertOper.GetPercent(valueTemp, voteCount, percentDec);
                                    break;
                                case GeneralLib.LabelTypes.ltNumberValueAndPercent:
                                    txt = txt + ";  " + GeneralLib.ConvertOper.GetPercent(valueTemp, voteCount, percentDec);
                                    break;
                            }
                            shpTableTemp.Table.Rows[i + 1].Cells[1].Shape.TextFrame.TextRange.Text = txt;
                        }
                    }
                }
                if (shpTemp != null)
                {
                    if (shpTemp.HasTextFrame == MsoTriState.msoTrue)
                        shpTemp.TextFrame.TextRange.Text = voteCount.ToString();
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        public static Microsoft.Office.Interop.PowerPoint.Shape ShowTableMVP(Slide SlideEdit, bool beInit = true)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shpTableTemp = null;
            string shapeTableGroupMVP = "ARS_TableGroupMVP";

            TagSet tagSet = new TagSet(SlideEdit.Tags);
            // The group column heading comes from the slide's RankChartColShow tag, or from the
            // global ShowNameCol when that tag is empty.
            string titleColName = tagSet.GetValue(TagKey.RankChartColShow).Value;
            if (titleColName.Length < 1)
                titleColName = GlobalInfo.response.ShowNameCol;

            try
            {
                string[,] resultsString = new string[11, 4];

                RosterList rl = new RosterList();
                rl.LoadCloumn(GlobalInfo.DBOperation);
                // The name heading is the roster's first column, or its second when the roster is
                // enabled.
                string nameColumnName = rl.Columns[0].ColumnName;
                if (rl.RosterEnabled)
                    nameColumnName = rl.Columns[1].ColumnName;

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shap in SlideEdit.Shapes)
                {
                    if (shap.Name == shapeTableGroupMVP)
                    {
                        shpTableTemp = shap;
                        break;
                    }
                }

                if (shpTableTemp != null)
                {
                    if (shpTableTemp.HasTable == MsoTriState.msoTrue)
                    {
                        // An existing table keeps its header row; every cell from row 2 down is
                        // blanked before new values are written.
                        for (int row = 2; row <= shpTableTemp.Table.Rows.Count; row++)
                        {
                            for (int col = 1; col <= shpTableTemp.Table.Columns.Count; col++)
                                shpTableTemp.Table.Cell(row, col).Shape.TextFrame.TextRange.Text = "";
                        }
                    }
                }
                if (beInit)
                {
                    resultsString[0, 0] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankVoter", "dgvRank_0", "名次");
                    resultsString[0, 1] = titleColName;
                    resultsString[0, 2] = nameColumnName;
                    resultsString[0, 3] = GlobalInfo.SysLanguage.LPT.ReadString("FrmRankVoter", "dgvRank_3", "得分");
                }
                else
                {
                    List<RankGroupMVPData> rankGroupMVPData = Globals.TorteNixARSAddIn.PPTEdit.GetRankGroupMVPData(SlideEdit);

                    // Ranking data fills the grid from its first row; for an existing table
                    // FillTableData then writes it from table row 2, so the first entry lands
                    // under the header. The grid holds 11 rows.
                    for (int ri = 0; ri < rankGroupMVPData.Count; ri++)
                    {
                        int rd = ri + 1;
                        resultsString[ri, 0] = rankGroupMVPData[ri].rank.ToString();
                        resultsString[ri, 1] = rankGroupMVPData[ri].group.ToString();
                        resultsString[ri, 2] = rankGroupMVPData[ri].name.ToString();
                        resultsString[ri, 3] = rankGroupMVPData[ri].score.ToString();
                    }
                }

                // A missing table is created from the grid at (50, 90) with a 50-point side margin
                // and filled from row 1, so if the table is first created with beInit false, the
                // first data entry occupies its top row.
                if (shpTableTemp == null)
                {
                    float w = SlideEdit.Design.SlideMaster.Width;
                    float h = SlideEdit.Design.SlideMaster.Height;
                    shpTableTemp = InsertTable(resultsString, SlideEdit, 50, 90, w - 100, h - 170);
                    shpTableTemp.Name = shapeTableGroupMVP;
                }
                else
                {

                    if (shpTableTemp.HasTable == MsoTriState.msoTrue)
                    {
                        shpTableTemp.Table.Cell(1, 2).Shape.TextFrame.TextRange.Text = titleColName;
                        if (!beInit)
                        {
                            shpTableTemp.Table.Cell(1, 3).Shape.TextFrame.TextRange.Text = nameColumnName;
                        }

                    }

                    // With beInit, resultsString holds the header row only.
                    FillTableData(shpTableTemp, resultsString, beInit ? 1 : 2, 1);
                }

                // Adds a 1 x 1 text box at the origin and deletes it straight away, leaving the
                // slide's shapes as they were.
                SlideEdit.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 1, 1).Delete();


            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }


            return shpTableTemp;
        }
        /// <summary>
        /// 计算对比表决结果：总权重、未投、累计、三张幻灯片各自的结果
        /// </summary>
        /// <param name="sld"></param>
        /// <returns></returns>
        public static List<double> GetCompVoteRes(Slide sld)
        {
            List<double> result = new List<double>();
            try
            {
                TagSet ts = new TagSet(sld.Tags);
                // Weights come from the roster column named by GlobalInfo.response.VoteWeightCol,
                // and only when the roster is enabled. An index of 0 stands for "no weight
                // column", in which case every sum stays 0 and the result is six zeros.
                RosterList rslist = RosterList.RosterLoad;
                bool isOpenRoster = rslist.RosterEnabled;
                int colWeight = 0;
                for (int i=0;i<rslist.Columns.Count ;i++)
                {
                    if (isOpenRoster && rslist.Columns[i].ColumnName == GlobalInfo.response.VoteWeightCol)
                    { 
                     colWeight =i;
                    }
                }
                // totalWegight is the sum of the weight cells over all roster rows, whether or not
                // those voters responded.
                double totalWegight = 0;
                double shangpin1 = 0, shangpin2 = 0, shangpin3 = 0,leiji=0;
                if (colWeight > 0)
                {
                    for (int i = 0; i < rslist.Rows.Count; i++)
                    {
                        totalWegight += GeneralLib.ConvertOper.Convert(rslist.Rows[i].Cells[colWeight]).ToDouble;
                    }
                    Dictionary<string, List<double>> responsesWeight = new Dictionary<string, List<double>>();
                    string tempWID = ts.GetValue(TagKey.SlideCompVoteIds).Value;
                    if (!string.IsNullOrEmpty(tempWID))
                    {
                        string[] arytempWID = tempWID.Split(',');
                        // Up to three compared slide Ids come from the SlideCompVoteIds tag, with
                        // missing positions set to "0": a tag of "12,15" gives the query string
                        // "12,15,0".
                        string tempID1 = "0", tempID2 = "0", tempID3 = "0";
                        if( arytempWID.Length>0)
                         tempID1=arytempWID[0];
                        if(arytempWID.Length>1)
                         tempID2=arytempWID[1];
                        if(arytempWID.Length>2)
                         tempID3=arytempWID[2];
                        string slideIDs = string.Join(",", new string[] { tempID1, tempID2, tempID3 });
                        Dictionary<string, Dictionary< string, ReportEx.VoterResultPar>> results = ReportEx.GetVoterResultPar(slideIDs);
                        double tempResult1 = 0, tempResult2 = 0, tempResult3 = 0;
                        foreach (KeyValuePair<string, Dictionary<string, ReportEx.VoterResultPar>> dkeyvelue in results)
                        {
                            foreach (KeyValuePair<string, ReportEx.VoterResultPar> dItemvelue in dkeyvelue.Value)
                            {
                                string voterID=dItemvelue.Key;
                                double resultTemp = GeneralLib.ConvertOper.Convert(dItemvelue.Value.Result??"").ToDouble; 
                                 // Each voter gets four running sums: index 0 totals the voter's
                                 // numeric results over all three slides, and indexes 1 to 3 hold
                                 // the result on the first, second and third slide.
                                 if(!responsesWeight.ContainsKey(voterID))
                                 {
                                     List<double> tempList=new List<double>(){0,0,0,0};
                                     responsesWeight.Add(voterID,tempList);
                                 }
                                   responsesWeight[voterID][0]+= resultTemp;
                                   if (dkeyvelue.Key == tempID1)
                                       responsesWeight[voterID][1] += resultTemp;
                                     if (dkeyvelue.Key == tempID2)
                                       responsesWeight[voterID][2] += resultTemp;
                                     if (dkeyvelue.Key == tempID3)
                                       responsesWeight[voterID][3] += resultTemp;

                            }
                        }
                        foreach(KeyValuePair<string,List< double>> dkeyvalue in responsesWeight  )
                        {
                            RosterRow roster=rslist.GetRowByVoterID(dkeyvalue.Key);
                            if (roster != null)
                            {
                                double weight = GeneralLib.ConvertOper.Convert(roster.Cells[colWeight]).ToDouble;
                                // A voter counts only when a roster row exists for them and their
                                // combined result does not exceed their weight. A voter with
                                // weight 30 and results 10, 10 and 5 (total 25) is added; one with
                                // weight 20 and the same results is left out.
                                if (dkeyvalue.Value[0] <= weight)
                                {
                                    shangpin1 += responsesWeight[dkeyvalue.Key][1];
                                    shangpin2 += responsesWeight[dkeyvalue.Key][2];
                                    shangpin3 += responsesWeight[dkeyvalue.Key][3];
                                    leiji += responsesWeight[dkeyvalue.Key][0];

                                }
                            }
             
                        }
                    }


                }
                // Six values in this order: total weight, weight not cast (total minus
                // cumulative), cumulative, then slide 1, 2 and 3. With total weight 100 and only
                // the weight-30 voter above counted, the list is 100, 75, 25, 10, 10, 5. An
                // exception leaves it shorter, possibly empty.
                result.Add(totalWegight);
                result.Add(totalWegight - leiji);
                result.Add(leiji);
                result.Add(shangpin1);
                result.Add(shangpin2);
                result.Add(shangpin3);
            }
            catch (Exception ex)
            { GeneralLib.SystemLog.WriterLog(ex); }
            return result;

        }

        public static Microsoft.Office.Interop.PowerPoint.Shape ShowTableCompVote(Slide SlideEdit,bool beInit=true)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shpTableTemp = null;
            string shapeTableCompVote = "ARS_TableCompVote";

            TagSet ts = new TagSet(SlideEdit.Tags);
            RosterList rs = RosterList.RosterLoad;
            bool beOpenRoster = rs.RosterEnabled;

            int colWeight = 0;

            

            if (beOpenRoster && !string.IsNullOrEmpty(GlobalInfo.response.VoteWeightCol))
            {
                for (int i=0 ;i<rs.Columns.Count;i++ )
            {
                if(rs.Columns[i].ColumnName ==GlobalInfo.response.VoteWeightCol)
            {

            colWeight=i;
            break;
            }
            }
            }
            try
            {
                // Nine by two grid with fixed captions in the first column; the second column is
                // filled from GetCompVoteRes below.
                string[,] resultsString = new string[9, 2];

                resultsString[0, 0] ="Associés WELVENO:";
                resultsString[1, 0] = "Présents ou représentés:";
                resultsString[2, 0] = "";

                resultsString[3, 0] = "Résolution N°2";
                resultsString[4, 0] = "Voix Nulles:";
                resultsString[5, 0] = "Voix Exprimées:";
                resultsString[6, 0] = "Voix Contre:";
                resultsString[7, 0] = "Voix ABS:";
                resultsString[8, 0] = "Voix Pour:";

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shap in SlideEdit.Shapes)
                {
                    if (shap.Name == shapeTableCompVote)
                    {
                        shpTableTemp = shap;
                        break;
                    }
                }


                if (shpTableTemp != null)
                {
                    if (shpTableTemp.HasTable == MsoTriState.msoTrue)
                    {
                      // For an existing table only the last column of rows 2 and below is cleared,
                      // because the inner loop starts at the final column index.
                      for (int row = 2; row <= shpTableTemp.Table.Rows.Count; row++)
                    {
                            for (int col = shpTableTemp.Table.Columns.Count; col <= shpTableTemp.Table.Columns.Count; col++)
                                shpTableTemp.Table.Cell(row, col).Shape.TextFrame.TextRange.Text = "";
                        }
                    }
                }
                if (beInit)
                {
                }
                List<double> vals= GetCompVoteRes(SlideEdit);
                // Row mapping from GetCompVoteRes (table rows, one-based): row 2 total weight, row
                // 5 weight not cast, row 6 cumulative, row 7 slide 2, row 8 slide 3, row 9 slide
                // 1. An empty list leaves the value cells unset.
                if (vals.Count > 0)
                {
                resultsString[1, 1] = vals[0].ToString();
                resultsString[4, 1] = vals[1].ToString();
                resultsString[5, 1] =  vals[2].ToString();
                resultsString[6, 1] =  vals[4].ToString();
                resultsString[7, 1] =  vals[5].ToString();
                resultsString[8, 1] =  vals[3].ToString();
                }
                

                if (shpTableTemp == null)
                {
                    float w = SlideEdit.Design.SlideMaster.Width;//定义幻灯片宽度
                    float h = SlideEdit.Design.SlideMaster.Height;//定义幻灯片高度
                    // On a 960 x 540 master the table sits at x 528, y 162, 384 by 216; its
                    // columns are then set to 75% and 20% of that width (288 and 76.8), and the
                    // grid is written again after the resize.
                    shpTableTemp = InsertTable(resultsString, SlideEdit, w*0.55f, h*0.3f, w*0.4f, h*0.4f);
                    shpTableTemp.Name = shapeTableCompVote;
                    shpTableTemp.Table.Columns[1].Width = shpTableTemp.Width * 0.75f;
                    shpTableTemp.Table.Columns[2].Width = shpTableTemp.Width * 0.2f;
                    FillTableData(shpTableTemp, resultsString, 1, 1);
                }
                else
                {

                    try
                    {
                        // An existing table is updated cell by cell with the same row mapping; an
                        // indexing failure here is swallowed, leaving the remaining cells as they
                        // are.
                        shpTableTemp.Table.Cell(2, 2).Shape.TextFrame.TextRange.Text = vals[0].ToString();
                        shpTableTemp.Table.Cell(5, 2).Shape.TextFrame.TextRange.Text = vals[1].ToString();
                        shpTableTemp.Table.Cell(6, 2).Shape.TextFrame.TextRange.Text = vals[2].ToString();
                        shpTableTemp.Table.Cell(7, 2).Shape.TextFrame.TextRange.Text = vals[4].ToString();
                        shpTableTemp.Table.Cell(8, 2).Shape.TextFrame.TextRange.Text = vals[5].ToString();
                        shpTableTemp.Table.Cell(9, 2).Shape.TextFrame.TextRange.Text = vals[3].ToString();
                    }
                    catch { }
                }

                SlideEdit.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, 0, 0, 1, 1).Delete();


            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }


            return shpTableTemp;
        }


        /// <summary>
        /// 插入表格
        /// </summary>
        /// <param name="aryTable"></param>
        /// <param name="SlideEdit"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public static Microsoft.Office.Interop.PowerPoint.Shape InsertTable(string[,] aryTable, Slide SlideEdit, float x, float y, float w, float h)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shapeTable = null;

            try
            {
                // Table size follows the grid: GetLength(0) rows by GetLength(1) columns. If
                // AddTable fails the result is null, and callers that then set Name on it fail
                // inside their own try.
                shapeTable = SlideEdit.Shapes.AddTable(aryTable.GetLength(0), aryTable.GetLength(1), x, y, w, h);
                FillTableData( shapeTable, aryTable);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return shapeTable;
        }

        public static void FillTableData(Microsoft.Office.Interop.PowerPoint.Shape shaTable, string[,] aryTable)
        {
            FillTableData(shaTable, aryTable, 1, 1);
        }

        public static void FillTableData(Microsoft.Office.Interop.PowerPoint.Shape shaTable, string[,] aryTable, int startRow, int startCol)
        {
            try
            {
                if (shaTable.HasTable != MsoTriState.msoTrue)//此对象不是一个表格
                    return;

                // startRow and startCol are 1-based and raised to at least 1. Cells that would
                // fall outside the table are skipped: a 3 x 2 grid written from row 2 into a 3-row
                // table fills rows 2 and 3 and drops the grid's last row.
                if (startRow < 1) startRow = 1;
                if (startCol < 1) startCol = 1;

                for (int iRow = 1; iRow <= aryTable.GetLength(0); iRow++)
                {
                    if (iRow + startRow - 1 > shaTable.Table.Rows.Count) continue;
                    for (int iCol = 1; iCol <= aryTable.GetLength(1); iCol++)
                    {
                        if (iCol + startCol - 1 > shaTable.Table.Columns.Count) continue;
                        shaTable.Table.Cell(iRow + startRow - 1, iCol + startCol - 1).Shape.TextFrame.TextRange.Text = aryTable[iRow - 1, iCol - 1];
                    }

                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }

        /// <summary>
        /// 菜单插入统计信息
        /// </summary>
        /// <param name="type"></param>
        /// <param name="SlideEdit"></param>
        public static Microsoft.Office.Interop.PowerPoint.Shape MenuInsertDataTab(int type, Slide SlideEdit)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shape = null;
            try
            {
                // The slide's ResponsePara_VoteRateField tag being non-empty changes how
                // DataTabAttributes sets up the label for this type.
                TagSet tagSet = new TagSet(SlideEdit.Tags);
                string voteRateField = tagSet.GetValue(TagKey.ResponsePara_VoteRateField).Value;
                bool isVoteRateField = voteRateField.Length > 0;
                DataTabAttributes dt = new DataTabAttributes(type, isVoteRateField);
                if (SlideEdit != null)
                {
                    #region Delete
                    //删除已有的	
                    for (int i = SlideEdit.Shapes.Count; i > 0; i--)
                    {
                        // Walks from the last shape down because Delete renumbers later shapes. An
                        // existing label of the same family (for the vote-count types, any of
                        // VOTENO, VOTENOP or VOTENOPV) is deleted and its position and size copied
                        // into dt, so the replacement takes the old label's place.
                        Microsoft.Office.Interop.PowerPoint.Shape shap = SlideEdit.Shapes[i];

                        switch (type)
                        {
                            case (int)AppSettings.DataTabType.VoteNo://应投（面积）
                            case (int)AppSettings.DataTabType.VoteNoP://已投
                            case (int)AppSettings.DataTabType.VoteNoPV://已投 %
                                switch (shap.Name)
                                {
                                    case "VOTENO":
                                    case "VOTENOP":
                                    case "VOTENOPV":
                                        dt.Left = shap.Left;
                                        dt.Top = shap.Top;
                                        dt.Width = shap.Width;
                                        dt.Height = shap.Height;

                                        shap.Delete();
                                        break;
                                }
                                break;
                            case (int)AppSettings.DataTabType.VoteMiss://弃权
                            case (int)AppSettings.DataTabType.VoteMissP://弃权 %
                            case (int)AppSettings.DataTabType.VoteMissPV://弃权 %和值
                                switch (shap.Name)
                                {
                                    case "VOTEMiss":
                                    case "VOTEMissP":
                                    case "VOTEMissPV":
                                        dt.Left = shap.Left;
                                        dt.Top = shap.Top;
                                        dt.Width = shap.Width;
                                        dt.Height = shap.Height;
                                        shap.Delete();
                                        break;
                                }
                                break;
                            case (int)AppSettings.DataTabType.CorrectNo://正确
                            case (int)AppSettings.DataTabType.CorrectNoP://正确 %
                            case (int)AppSettings.DataTabType.CorrectNoPV://正确 %和值
                                switch (shap.Name)
                                {
                                    case "CRRECTNO":
                                    case "CRRECTNOP":
                                    case "CRRECTNOPV":
                                        dt.Left = shap.Left;
                                        dt.Top = shap.Top;
                                        dt.Width = shap.Width;
                                        dt.Height = shap.Height;
                                        shap.Delete();
                                        break;
                                }
                                break;
                            // Other types replace only a shape carrying exactly their own style
                            // name.
                            default:
                                if (shap.Name == dt.Style)
                                {
                                    dt.Left = shap.Left;
                                    dt.Top = shap.Top;
                                    dt.Width = shap.Width;
                                    dt.Height = shap.Height;

                                    shap.Delete();
                                }
                                break;
                        }
                    }
                    #endregion Delete
                    #region Insert
                    // The group average table type is only deleted here, never re-inserted;
                    // SetLableVisible creates it through InsertDataTable.
                    if (type != (int)AppSettings.DataTabType.AvgScoreTableGroup)
                    {
                        shape = InsertDataTab(dt, SlideEdit);
                    }
                    // BringForward moves the new label one step up the z-order.
                    if (shape != null)
                        shape.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringForward);

                    #endregion Insert
                    //保存信息			
                    if (type == (int)AppSettings.DataTabType.Timer && shape != null)
                    {
                        // A timer label's text is stored in the ResponseTimer tag so ReSetTimer
                        // can restore it later.
                        SaveShapeTimer(shape);
                    }
                }
                // Runs even when nothing was inserted, re-centring the labels that remain.
                SetDataTabPosition(SlideEdit);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
            return shape;
        }

        /// <summary>
        /// 清除数据和图表
        /// </summary>
        public static void ClearCurrentSlide()
        {

            // The shared response's CurrentSlide is set first; the slide Id for the database
            // deletes below is read from it.
            GlobalInfo.response.CurrentSlide = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
            TagSet td = new TagSet();
            td.Tags = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit.Tags;
            // Stores the current geometry of any "pic" chart shape in the slide tags before the
            // reset.
            SaveChartPosition(GlobalInfo.response.CurrentSlide, td);
            //删除响应记录
            td.SetValue(TagKey.Responsed, 0);
            // With both response flags at 0 the slide counts as unanswered, so
            // SetTableNumberRankCorrect at the end blanks the correct-answer value because
            // Slide_IsResponsed is 0.
            td.SetValue(TagKey.Slide_IsResponsed, 0);
            ReSetTimer(GlobalInfo.response.CurrentSlide);
            ReSetShowTime(GlobalInfo.response.CurrentSlide);
            GlobalInfo.response.ClearResponse();

            GlobalInfo.response.SetOrderOptionText(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false);
            GlobalInfo.response.RefreshLable();

            //删除数据库
            string slideId = GlobalInfo.response.CurrentSlide.SlideID.ToString();
            // Deletes this slide's stored responses and topic rows, keyed by the persistent
            // SlideID.
            ResponseDB.DeleteResponseInfo(slideId);
            ResponseDB.DeleteResponseTopic(slideId);
            // Number and Text edit slides also rebuild their rank table before its answer row is
            // refreshed.
            if (SolveNor.Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit == ResponseType.Number || SolveNor.Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit == ResponseType.Text)
            {
                ResponseDB.ShowTableNumberRank(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, true);
            }
            SetTableNumberRankCorrect(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);

        }

        public static void ClearAllSlide()
        {

            // Repeats ClearCurrentSlide's steps for every slide of the presentation, re-pointing
            // one TagSet at each slide's tags. The type check reads each slide's own ResponseType
            // tag instead of the edit slide's type.
            TagSet td = new TagSet();
            foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides)
            {
                GlobalInfo.response.CurrentSlide = sld;
                td.Tags = sld.Tags;
                SaveChartPosition(sld, td);
                //删除响应记录
                td.SetValue(TagKey.Responsed, 0);
                td.SetValue(TagKey.Slide_IsResponsed, 0);
                GlobalInfo.response.ClearResponse();
                ReSetTimer(sld);
                ReSetShowTime(sld);
                GlobalInfo.response.SetOrderOptionText(sld, false);
                GlobalInfo.response.RefreshLable();

                //删除数据库
                string slideId = sld.SlideID.ToString();
                ResponseDB.DeleteResponseInfo(slideId);
                ResponseDB.DeleteResponseTopic(slideId);
                ResponseType type = GeneralLib.EnumName<ResponseType>.GetEnum(td.GetValue(TagKey.ResponseType).Value);
                if (type == ResponseType.Number || type == ResponseType.Text)
                {
                    ResponseDB.ShowTableNumberRank(sld, true);
                }

                SetTableNumberRankCorrect(sld);


            }

        }

        public static void SetLableVisible(string shapeName, MsoTriState msoTS)
        {

            try
            {
                // Sets the visibility of every shape on the edit slide named shapeName.
                bool beExist = false;
                Microsoft.Office.Interop.PowerPoint.Slide currentSlide = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in currentSlide.Shapes)
                {

                    if (shp.Name == shapeName)
                    {
                        shp.Visible = msoTS;
                        beExist = true;
                    }

                }
                //not exits then add 
                DataTabAttributes dt;
                // When showing and no such shape exists, three names can be created on demand:
                // "AVGScoreGroup" as a label and the two group score tables through
                // InsertDataTable; any other missing name stays absent.
                if (msoTS == MsoTriState.msoTrue && !beExist)
                {
                    if (shapeName == "AVGScoreGroup")
                    {
                        dt = new DataTabAttributes((int)AppSettings.DataTabType.AvgScoreGroup, false);
                        InsertDataTab(dt, currentSlide);
                    }
                    if (shapeName == "AVGScoreTableGroup")
                    {
                        dt = new DataTabAttributes((int)AppSettings.DataTabType.AvgScoreTableGroup, false);
                        InsertDataTable(dt, currentSlide);

                    }
                    if (shapeName == "AVGScoreTableGroupDetail")
                    {
                        dt = new DataTabAttributes((int)AppSettings.DataTabType.AvgScoreTableGroupDetail, false);
                        InsertDataTable(dt, currentSlide);

                    }

                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        #region PPTEditDBOut

        /// <summary>
        /// 导入mdb
        /// </summary>
        /// <param name="zipPath"></param>
        /// <param name="pres"></param>
        public static bool Importmdb(string zipPath, Microsoft.Office.Interop.PowerPoint.Presentation pres)
        {
            try
            {
                // The archive is unpacked into BackupTemp under SYSTEM_BACKUP, whose files are
                // deleted first; subfolders are not touched.
                string dbPath = GlobalInfo.SYSTEM_BACKUP + "BackupTemp";
                if (Directory.Exists(dbPath))
                {
                    try
                    {
                        DeleteFile(dbPath);

                    }
                    catch
                    {
                    }
                }
                if (!Directory.Exists(dbPath)) Directory.CreateDirectory(dbPath);

                //将zip文件解压到一个路径
                UnZipFile(zipPath, dbPath);

                //从路径找出mdb文件
                string[] names = Directory.GetFiles(dbPath);
                string fileNameStr = "";
                string dbName = "";
                foreach (string name in names)
                {
                    // The first file whose name ends in "mdb" (case-sensitive) gives dbName, its
                    // name without extension: "meet.mdb" gives "meet". The ini and presentation
                    // copies are looked for under that same base name, which is how Exportmdb
                    // writes them.
                    if (name.Substring(name.Length - 3, 3) == "mdb")
                    {
                        fileNameStr = name.Substring(name.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                        dbName = fileNameStr.Substring(0, fileNameStr.LastIndexOf("."));
                        break;
                    }
                }
                string exportPath = dbPath + "\\" + dbName + ".mdb";
                // The database is restored only when the open presentation already carries a
                // database-name tag.
                if (pres.Tags[PPT_DataBaseID].Length > 0 && pres.Tags[PPT_DataBaseID] != null)
                {
                    string txtPresFileName = dbPath + "\\" + dbName + ".ini";
                    string temPresFileName = "";
                    if (System.IO.File.Exists(txtPresFileName))
                    {
                        // The target file name is the DBName value from the ini's Backup section,
                        // with GlobalInfo.DBName as fallback; without an ini the extracted mdb's
                        // own file name is used.
                        temPresFileName = GeneralLib.INIControl.GetInstances(txtPresFileName).ReadString("Backup", "DBName", GlobalInfo.DBName);
                    }
                    else
                    {
                        temPresFileName = exportPath;
                        int index = temPresFileName.LastIndexOf("\\");
                        if (index >= 0)
                        {
                            temPresFileName = temPresFileName.Substring(index + 1);

                        }
                    }

                    try
                    {
                        // The database is copied into DB_PATH, overwriting a file of the same
                        // name; a copy failure is logged and the import continues.
                        System.IO.File.Copy(exportPath, GlobalInfo.DB_PATH + temPresFileName, true);
                    } catch (Exception ex)
                    {
                        GeneralLib.SystemLog.WriterLog(ex);
                    }
                    List< string> pptFiles=new List< string>();
                    pptFiles.Add(dbPath + "\\" + dbName + ".pptx");
                    pptFiles.Add(dbPath + "\\" + dbName + ".ppt");
                    // When both the ini and a .pptx (tried first) or .ppt copy exist, the current
                    // presentation is closed and the extracted copy is opened in a window and not
                    // read-only; pres then refers to that reopened file for OpenPresDB.
                    foreach (string pptPath in pptFiles)
                    {
                        if (File.Exists(txtPresFileName) && File.Exists(pptPath))
                        {
                            pres.Close();
                            pres = Globals.TorteNixARSAddIn.PPTEdit.PPT.Presentations.Open(pptPath, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);
                            break;
                        }
                    }
                    Globals.TorteNixARSAddIn.PPTEdit.OpenPresDB(pres);
                }

                return true;
            }
            catch (Exception)
            {

                // Any failure outside the inner catches returns false without writing to the log.
                return false;
            }
        }

        /// <summary>
        /// 去除转化文件时，乱码现象
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string ParseName(string source)
        {
            // Keeps the low 8 bits of each character as one byte and decodes the bytes with the
            // system's default ANSI code page, turning a name whose bytes were held one per
            // character back into text. Characters above 255 lose their high byte.
            byte[] aryByte = new byte[source.Length];

            for (int i = 0; i < source.Length; i++)
            {
                aryByte[i] = (byte)source[i];
            }

            return Encoding.Default.GetString(aryByte);
        }

        /// <summary>
        /// 创建压缩包
        /// </summary>
        /// <param name="filesDir"></param>压缩文件夹
        /// <param name="zipFilePath"></param>压缩包目录
        private static void CreateZipFile(string filesDir, string zipFilePath)
        {
            // A missing folder is reported on the console and no archive is written.
            if (!Directory.Exists(filesDir))
            {
                System.Console.WriteLine("Cannot find directory '{0}'", filesDir);
                return;
            }

            try
            {
                // Only files directly in filesDir are added, each under its bare file name;
                // subfolders are ignored. Failures are written to the console and rethrown, so
                // Exportmdb logs them and shows a message.
                string[] filenames = Directory.GetFiles(filesDir);
                using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream s = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(zipFilePath)))
                {
                    s.SetLevel(9); // 压缩质量和压缩速度的平衡点
                    byte[] buffer = new byte[4096];
                    foreach (string file in filenames)
                    {

                        ICSharpCode.SharpZipLib.Zip.ZipEntry entry = new ICSharpCode.SharpZipLib.Zip.ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);
                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            // Copies in 4096-byte chunks; the final read returns 0 and writes
                            // nothing before the loop ends.
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception during processing {0}", ex);
                throw;
            }
        }

        /// <summary> 
        ///  解压功能(解压压缩文件到指定目录) 
        /// </summary> 
        /// <param name="zipFilePath">待解压的文件</param> 
        /// <param name="filesDir">指定解压目标目录</param> 
        private static void UnZipFile(string zipFilePath, string filesDir)
        {
            // A missing archive only prints to the console and returns, so Importmdb goes on with
            // an empty folder.
            if (!File.Exists(zipFilePath))
            {
                System.Console.WriteLine("Cannot find file '{0}'", zipFilePath);
                return;
            }
            using (ICSharpCode.SharpZipLib.Zip.ZipInputStream s = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(File.OpenRead(zipFilePath)))
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {                  
                    System.Console.WriteLine(theEntry.Name); 
                    string directoryName = Path.GetDirectoryName(theEntry.Name);
                    string fileName = Path.GetFileName(theEntry.Name); 
                    // Entries whose path would resolve outside filesDir get null from
                    // GetExtractPath and are skipped.
                    string targetPath = GetExtractPath(filesDir, theEntry.Name);
                    if (targetPath == null)
                    {
                        continue;
                    }
                     if (directoryName.Length > 0)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                    }
                    // Directory entries have an empty file name and only create folders; file
                    // entries are written in 2048-byte chunks until the entry stream returns 0.
                    if (fileName != String.Empty)
                    {
                        using (FileStream streamWriter = File.Create(targetPath))
                        {
                            int size = 2048;
                            byte[] data = new byte[2048];
                            while (true)
                            {
                                size = s.Read(data, 0, data.Length);
                                if (size > 0)
                                {
                                    streamWriter.Write(data, 0, size);
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 计算压缩项在目标目录下的完整路径，超出目标目录时返回 null
        /// </summary>
        /// <param name="filesDir"></param>
        /// <param name="entryName"></param>
        /// <returns></returns>
        private static string GetExtractPath(string filesDir, string entryName)
        {
            try
            {
                // The base path gets exactly one trailing separator so the prefix test cannot
                // match a sibling folder whose name starts the same, such as BackupTempX next to
                // BackupTemp. An entry like "..\\x.mdb" resolves beside BackupTemp, fails the test
                // and gives null.
                string baseDir = Path.GetFullPath(filesDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(Path.Combine(baseDir, entryName));
                // The comparison ignores case, as Windows file names do; a name that makes
                // GetFullPath throw also ends in null.
                if (fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    return fullPath;
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// 导出mdb
        /// </summary>
        /// <param name="mdbPath"></param>
        /// <param name="pres"></param>
        public static void Exportmdb(string mdbPath, Microsoft.Office.Interop.PowerPoint.Presentation pres)
        {
            try
            {
                string fileName = pres.FullName;

                // mdbPath only supplies the output folder and base name: "out\\meet.mdb" gives
                // folder "out" and name "meet", and the archive becomes "out\\meet.arsz". The
                // database itself is taken from DB_PATH plus the presentation's database-name tag.
                string dbBasPath = mdbPath.Substring(0, mdbPath.LastIndexOfAny(new[] { '\\', '/' }));
                string dbNameTemp = mdbPath.Substring(mdbPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                string dbName = dbNameTemp.Substring(0, dbNameTemp.LastIndexOf("."));

                string path = GlobalInfo.SYSTEM_BACKUP + "BackupTemp";

                try
                {

                    if (Directory.Exists(path))
                    {
                        DeleteFile(path);

                    }

                }
                catch
                {
                }
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                // BackupTemp is cleared and refilled with three files named after dbName: the .mdb
                // copy, an .ini and a .pptx copy of the presentation, the layout that Importmdb
                // reads.
                File.Copy(GlobalInfo.DB_PATH + pres.Tags[PPT_DataBaseID], path + "\\" + dbName + ".mdb", true);

                //生成数据库参数文件
                string txtPresFileName = path + "\\" + dbName + ".ini";
                string tmpPresFile = path + "\\temp.ini";
                // The ini starts as a copy of Backup.ini from SYSTEM_BACKUP, gets DBName set to
                // the source database file name as temp.ini, and is then renamed to dbName.ini;
                // MoveTo fails if that name already exists.
                System.IO.File.Copy(GlobalInfo.SYSTEM_BACKUP + "Backup.ini", tmpPresFile, true);
                GeneralLib.INIControl.GetInstances(tmpPresFile).WriteValue("Backup", "DBName", pres.Tags[PPT_DataBaseID]);
                System.IO.FileInfo fileInfo = new FileInfo(tmpPresFile);
                fileInfo.MoveTo(txtPresFileName);
                //保存PPT
                pres.SaveCopyAs(path + "\\" + dbName + ".pptx", Microsoft.Office.Interop.PowerPoint.PpSaveAsFileType.ppSaveAsDefault, MsoTriState.msoTriStateMixed);
                // SaveCopyAs above writes the presentation copy without changing the open
                // presentation's own path, and the whole folder is then zipped into the .arsz file
                // beside mdbPath.
                string arsz = dbBasPath + "\\" + dbName + ".arsz";
                CreateZipFile(path, arsz);

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
                // Failures are both logged and shown to the user.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        //删除文件
        private static void DeleteFile(string dirPath)
        {
            try
            {
                // Deletes the files in dirPath, but not its subfolders or the folder itself; the
                // first failure ends the loop silently.
                string[] files = Directory.GetFiles(dirPath);
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }
        #endregion PPTEditDBOut

        /// <summary>
        /// 显示备注信息
        /// </summary>
        /// <param name="shape"></param>
        /// <param name="data"></param>
        public static void ShowLabelData(Microsoft.Office.Interop.PowerPoint.Shape shape, string data)
        {
            if (shape == null)
                return;
            try
            {
                // Keeps the caption up to the first colon and replaces everything after it:
                // "Votes: 12" with data "15" becomes "Votes:15", and text without a colon gets ":"
                // and the data appended.
                string labText = shape.TextFrame.TextRange.Text.Trim();
                string[] aryText = labText.Split(':');
                labText = aryText[0] + ":" + data;
                shape.TextFrame.TextRange.Text = labText;
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }

        public static List<Microsoft.Office.Interop.PowerPoint.Shape> GetDataLabelShape(Slide slide, DataLabelType labelType)
        {
            List<Microsoft.Office.Interop.PowerPoint.Shape> result = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
            try
            {
                // Labels are matched by the name EnumName gives for labelType; an empty list means
                // none is on the slide.
                string labName = GeneralLib.EnumName<DataLabelType>.GetName(labelType);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.Name == labName)
                    {
                        result.Add(shape);
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
            return result;
        }

        public static void ShowShapeTable(Microsoft.Office.Interop.PowerPoint.Slide slide, string findName, bool isShow)
        {
            try
            {
                if (slide == null)
                    return;

                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    // Only shapes with that name that are also tables are shown or hidden;
                    // non-table shapes of the same name are left alone.
                    if (shape.Name == findName && shape.HasTable == MsoTriState.msoTrue)
                    {
                        if (isShow)
                            shape.Visible = MsoTriState.msoTrue;
                        else
                            shape.Visible = MsoTriState.msoFalse;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }
        /// <summary>
        /// 显示统计图表格和标签
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="labelType"></param>
        /// <param name="isShow"></param>
        public static void ShowDataLabel(Microsoft.Office.Interop.PowerPoint.Slide slide, DataLabelType labelType, bool isShow)
        {
            try
            {
                if (slide == null)
                    return;

                string labName = GeneralLib.EnumName<DataLabelType>.GetName(labelType);
                string labText;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    //显示正确答案
                    if (labelType == DataLabelType.ANSWER)
                    {
                        // For ANSWER, the "CorrectShape" marker pictures take the same visibility
                        // as the answer labels.
                        if (shape.Name == "CorrectShape")
                        {
                            if (isShow)
                            {
                                shape.Visible = MsoTriState.msoTrue;
                            }
                            else
                            {
                                shape.Visible = MsoTriState.msoFalse;
                            }
                        }
                    }
                    if (shape.Name == labName)
                    {
                        // The label's text is held aside and blanked while Visible changes, then
                        // written back, so the shape ends with the text it had.
                        labText = shape.TextFrame.TextRange.Text;
                        shape.TextFrame.TextRange.Text = "";
                        if (isShow) shape.Visible = MsoTriState.msoTrue; else shape.Visible = MsoTriState.msoFalse;
                        shape.TextFrame.TextRange.Text = labText;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }
        /// <summary>
        /// 是否显示正确答案
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="isShow"></param>
        public static void ShowCorrectAnswer(Microsoft.Office.Interop.PowerPoint.Slide slide, bool isShow)
        {
            if (slide == null)
                return;

            ShowDataLabel(slide, DataLabelType.ANSWER, isShow);

        }
        /// <summary>
        /// 更新正确答案
        /// </summary>
        /// <param name="slide"></param>
        public static void ShowCorrectAnswerChange(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            Microsoft.Office.Interop.PowerPoint.Shape shapeState = null;

            try
            {
                if (slide == null)
                    return;

                string labName = GeneralLib.EnumName<DataLabelType>.GetName(DataLabelType.ANSWER);

                string labText;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    // The first answer label found flips its own visibility and every later one
                    // copies that new state, so all answer labels end in step even if they
                    // differed before; their text is blanked and restored around the change as in
                    // ShowDataLabel.
                    if (shape.Name == labName)
                    {
                        labText = shape.TextFrame.TextRange.Text;
                        shape.TextFrame.TextRange.Text = "";
                        if (shapeState == null)
                        {
                            shapeState = shape;
                            if (shape.Visible == MsoTriState.msoTrue)
                                shapeState.Visible = MsoTriState.msoFalse;
                            else
                                shapeState.Visible = MsoTriState.msoTrue;
                        }
                        else
                        {
                            shape.Visible = shapeState.Visible;
                        }
                        shape.TextFrame.TextRange.Text = labText;
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }
        /// <summary>
        /// 获取是否显示正确答案
        /// </summary>
        /// <param name="slide"></param>
        /// <returns></returns>
        public static bool GetShowCorrectAnswer(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            bool result = false;
            try
            {
                if (slide != null)
                {
                    string labName = GeneralLib.EnumName<DataLabelType>.GetName(DataLabelType.ANSWER);
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                    {
                        // The first answer label or correct-answer marker in shape order decides
                        // the result; a slide with neither gives false.
                        if (shape.Name == labName || shape.Name == "CorrectShape")
                        {
                            result = shape.Visible == MsoTriState.msoTrue;

                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
            return result;
        }

        /// <summary>
        /// 恢复计时标签的时间，未保存时将当前时间保存到Tag中
        /// </summary>
        /// <param name="slide"></param>
        public static void ReSetTimer(Slide slide)
        {
            try
            {
                // With no ResponseTimer tag the first timer label's text is stored; every later
                // timer label, and all of them once the tag exists, are set to the stored text.
                List<Microsoft.Office.Interop.PowerPoint.Shape> dataLabelTimers = GetDataLabelShape(slide, DataLabelType.TIMER);
                TagSet ts = new TagSet(slide.Tags);
                string strTimers;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in dataLabelTimers)
                {
                    strTimers = ts.GetValue(TagKey.ResponseTimer).Value;
                    if (string.IsNullOrEmpty(strTimers))
                        ts.SetValue(TagKey.ResponseTimer, shape.TextFrame.TextRange.Text);
                    else
                        shape.TextFrame.TextRange.Text = ts.GetValue(TagKey.ResponseTimer).Value;

                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        /// <summary>
        /// 设置手动显示图表
        /// </summary>
        /// <param name="slide"></param>
        public static void ReSetShowTime(Slide slide)
        {
            try
            {
                TagSet ts = new TagSet(slide.Tags);
                ts.SetValue(TagKey.Pictrue_ShowByHand, 0);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
        /// <summary>
        /// 将截取的时间保存到Tag中，保留控件的样式		
        /// </summary>
        /// <param name="shape"></param>
        public static void SaveShapeTimer(Microsoft.Office.Interop.PowerPoint.Shape shape)
        {

            if (shape == null) return;

            try
            {
                // Only a shape named as the TIMER label is saved, and only when its text converts
                // to more than zero seconds; the text itself, not the seconds, goes into
                // ResponseTimer, so its display format is kept.
                if (shape.Name == GeneralLib.EnumName<DataLabelType>.GetName(DataLabelType.TIMER))
                {
                    String strTimers = shape.TextFrame.TextRange.Text;
                    long iTimers = GeneralLib.ConvertOper.TimeToSecond(strTimers);
                    if (iTimers > 0)
                    {
                        Slide sld = (Slide)shape.Parent;
                        TagSet ts = new TagSet(sld.Tags);

                        //将截取的时间保存到Tag中，保留控件的样式
                        ts.SetValue(TagKey.ResponseTimer, strTimers);

                    }
                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }
        /// <summary>
        /// 刷新全部标签的信息
        /// </summary>
        public static void RefreshAllIsExistChart()
        {

            // For each slide IsExistChart is first set false and then true if any shape on that
            // slide is named "pic", the name that SaveChartPosition and DeleteChartShow also use
            // for chart pictures.
            TagSet ts = new TagSet();
            //不用管原来的数据自动更新
            foreach (Microsoft.Office.Interop.PowerPoint.Slide sld in Globals.TorteNixARSAddIn.PPTEdit.PPT.ActivePresentation.Slides)
            {
                ts.Tags = sld.Tags;
                ts.SetValue(TagKey.IsExistChart, false);
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in sld.Shapes)
                {
                    if (shape.Name == "pic")
                        ts.SetValue(TagKey.IsExistChart, true);
                }
            }


        }
        /// <summary>
        /// 刷新当前页面图表
        /// </summary>
        /// <param name="slide"></param>
        public static void RefreshOneIsExistChart(Microsoft.Office.Interop.PowerPoint.Slide slide)
        {
            TagSet ts = new TagSet();
            ts.Tags = slide.Tags;
            ts.SetValue(TagKey.IsExistChart, false);
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
            {
                if (shape.Name == "pic")
                    ts.SetValue(TagKey.IsExistChart, true);
            }

        }
        /// <summary>
        /// 保存图表位置大小
        /// </summary>
        /// <param name="slide"></param>
        /// <param name="tagSet"></param>
        public static void SaveChartPosition(Microsoft.Office.Interop.PowerPoint.Slide slide, TagSet tagSet)
        {
            try
            {
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shape in slide.Shapes)
                {
                    if (shape.Name == "pic")
                    {

                        // The chart type tag picks which set of tags receives the geometry: bar
                        // and bar-box share one set, column and column-box another, pie a third;
                        // other chart types are not saved. With several "pic" shapes the last in
                        // shape order wins.
                        switch (GeneralLib.EnumName<GeneralLib.ChartTypes>.GetEnum(tagSet.GetValue(TagKey.ChartPara_Type).Value))
                        {
                            case GeneralLib.ChartTypes.ctBar:
                            case GeneralLib.ChartTypes.ctBarBox:
                                tagSet.SetValue(TagKey.Picture_Left_Bar, shape.Left);
                                tagSet.SetValue(TagKey.Picture_Top_Bar, shape.Top);
                                tagSet.SetValue(TagKey.Picture_Height_Bar, shape.Height);
                                tagSet.SetValue(TagKey.Picture_Width_Bar, shape.Width);
                                break;
                            case GeneralLib.ChartTypes.ctColumn:
                            case GeneralLib.ChartTypes.ctColumnBox:
                                tagSet.SetValue(TagKey.Picture_Left_Column, shape.Left);
                                tagSet.SetValue(TagKey.Picture_Top_Column, shape.Top);
                                tagSet.SetValue(TagKey.Picture_Height_Column, shape.Height);
                                tagSet.SetValue(TagKey.Picture_Width_Column, shape.Width);
                                break;
                            case GeneralLib.ChartTypes.ctPie:
                                tagSet.SetValue(TagKey.Picture_Left_Pie, shape.Left);
                                tagSet.SetValue(TagKey.Picture_Top_Pie, shape.Top);
                                tagSet.SetValue(TagKey.Picture_Height_Pie, shape.Height);
                                tagSet.SetValue(TagKey.Picture_Width_Pie, shape.Width);
                                break;


                        }
                    }

                }
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, false);
            }
        }
        public static void SetFontSize(int optionCount, TagSet tagSet)
        {

            if (tagSet == null)
                return;
            string chartTypeString = tagSet.GetValue(TagKey.ChartPara_Type).Value;
            // For Choice, Group and Grade edit slides the optionCount argument is replaced by the
            // slide's own option-count tag; other types use the value passed in.
            switch (Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit)
            {
                case ResponseType.Choice:
                    optionCount = tagSet.GetValue(TagKey.Choice_OptionCount).ToInt;
                    break;
                case ResponseType.Group:
                    optionCount = tagSet.GetValue(TagKey.Group_OptionCount).ToInt;
                    break;
                case ResponseType.Grade:
                    optionCount = tagSet.GetValue(TagKey.Grade_OptionCount).ToInt;
                    break;

            }
            // Bar charts always get 14; otherwise up to 5 options give 14, 6 or 7 give 12 and 8 or
            // more give 8, so a 6-option column chart gets 12.
            if (chartTypeString == "ctBar")
            {
                tagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, 14);
            }
            else
            {
                if (optionCount <= 5)
                    tagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, 14);
                if (optionCount > 5 && optionCount < 8)
                {
                    tagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, 12);
                }
                if (optionCount >= 8)
                    tagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, 8);
            }
        }
        /// <summary>
        /// 获取幻灯片类型
        /// </summary>
        /// <param name="sld"></param>
        /// <returns></returns>
        public static ResponseType GetSlideType(Slide sld)
        {
            TagSet tagSet = new TagSet(sld.Tags);
            // The ResponseType tag holds the enum member's name, which EnumName converts back.
            ResponseType type = GeneralLib.EnumName<ResponseType>.GetEnum(tagSet.GetValue(TagKey.ResponseType).Value);
            return type;
        }

        public static void DeleteChartShow(Microsoft.Office.Interop.PowerPoint.Slide sld)
        {
            // Removes the shapes named "pic", the chart pictures whose geometry SaveChartPosition
            // records.
            foreach (Microsoft.Office.Interop.PowerPoint.Shape shap in sld.Shapes)
            {
                if (shap.Name == "pic")
                    shap.Delete();
            }
        }
        /// <summary>
        /// 设置正确答案图层
        /// </summary>
        /// <param name="sld"></param>
        /// <param name="beAdd"></param>
        /// <param name="img"></param>
        public static void SetCorrectShape(Slide sld, bool beAdd, System.Drawing.Image img)
        {
            try
            {
                // The correct answer is parsed into 1-based option numbers, dropping items that do
                // not convert above zero, so "2,4" marks options 2 and 4.
                string correctAnswer = Globals.TorteNixARSAddIn.PPTEdit.GetSlideCorrectAnswer(sld, Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit);
                string[] aryAnswer = correctAnswer.Split(',');
                List<int> optionIndexs = new List<int>();
                foreach (string item in aryAnswer)
                {
                    int indexTemp = GeneralLib.ConvertOper.Convert(item).ToInt;
                    if (indexTemp > 0)
                        optionIndexs.Add(indexTemp);
                }

                List<Microsoft.Office.Interop.PowerPoint.Shape> shapeCorrect = new List<Microsoft.Office.Interop.PowerPoint.Shape>();
                Microsoft.Office.Interop.PowerPoint.Shape shpCorrect = null;
                foreach (Microsoft.Office.Interop.PowerPoint.Shape shp in sld.Shapes)
                {
                    if (shp.Name == "CorrectShape")
                    {
                        shapeCorrect.Add(shp);
                    }
                }

                // Used when there is no linked option box: 50-point rows, markers placed relative
                // to (42, 42), and 42-point square markers.
                float rowHeight = 50, picSize = 42;
                PointF positon = new PointF(picSize, picSize);

                //获取选项文本位置信息
                Microsoft.Office.Interop.PowerPoint.Shape shape = PPTOper.GetOptionTextLinkShape(sld);
                if (shape != null)
                {
                    string[] aryItems = PPTOper.GetShapeOptionText(shape);
                    int countRow = 1;
                    if (aryItems.Length > 0)
                        countRow = aryItems.Length;

                    // The row height is the option text's bound height divided by its line count,
                    // so markers follow the paragraphs: 4 options in a 200-point-high block give
                    // 50 points per row.
                    if (shape.TextFrame.TextRange.Text.Length > 0)
                        rowHeight = shape.TextFrame.TextRange.Paragraphs(-1, -1).BoundHeight / countRow;

                    positon.X = shape.Left;
                    positon.Y = shape.Top;
                }

                string tempFile = GlobalInfo.PICTURETEMP_PATH + "temp.png";
                // The image is written to a temporary PNG because AddPicture takes a file path;
                // the file is deleted once the markers are added.
                img.Save(tempFile);                
                // With beAdd false the markers are only refreshed when some already exist;
                // otherwise the method returns early.
                if (!beAdd)
                {
                    if (shapeCorrect.Count < 1)
                        return;
                }
                    // Existing markers are removed before the new set is added, so repeated calls
                    // do not stack markers.
                    foreach (Microsoft.Office.Interop.PowerPoint.Shape item in shapeCorrect)
                    {
                        item.Delete();
                    }
               
                //add new
                for (int i = 0; i < optionIndexs.Count; i++)
                {
                    // Each marker sits 36 points left of the option box and 18 points below its
                    // row's top: with the box at (48, 92), 50-point rows and answer 2, the marker
                    // goes to (12, 160).
                    shpCorrect = sld.Shapes.AddPicture(tempFile, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue, positon.X - 36f, positon.Y + rowHeight * (optionIndexs[i] - 1) + 18f, picSize, picSize);
                    shpCorrect.Name = "CorrectShape";
                    //放置到最前面
                    shpCorrect.ZOrder(Microsoft.Office.Core.MsoZOrderCmd.msoBringToFront);

                }

                System.IO.File.Delete(tempFile);
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex);
            }
        }
    }

}
