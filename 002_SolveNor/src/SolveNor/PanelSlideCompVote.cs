/*
 * Lets the user pick up to three scoring slides of the active presentation and stores their slide
 * IDs as one comma-separated tag value on the slide being edited. LoadData fills the three lists
 * with only Score-type slides, keeping each list index aligned with LstSlideIds, then reselects
 * the IDs already saved in the tag, which GetSlideCompIds reads back. A change in any list
 * rebuilds the ID string, writes it to TagSet, and refreshes the comparison table and chart. The
 * IsLoad flag stops the selection handler from writing tags while lists are being filled or
 * relabelled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;

using GeneralLib;


namespace SolveNor
{
    public partial class PanelSlideCompVote : UserControl, IPanel, IPanelChange
    {
        /// <summary>
        /// Stored as is; the selection handler writes through it, so it has to be set before the
        /// user changes a list.
        /// </summary>
        public TagSet TagSet 
        { 
            get
            {
                return mTagSet;
            }
            set
            {
                mTagSet = value;
            }
        }
        private TagSet mTagSet = null;

        //--是否正在加，如果加载时，不做事件
        private bool IsLoad = false;

        /// <summary>
        /// Slide IDs in the same order as the list items: entry 0 is the blank item with ID 0, and
        /// entry n is the nth Score slide added.
        /// </summary>
        private System.Collections.Generic.List<Int32> LstSlideIds = new System.Collections.Generic.List<int>();


        public PanelSlideCompVote()
        {
            InitializeComponent();
            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(FrmSystemSet_LanguageSetEvent);
            FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);
            
            // Shrinks the control to end at the bottom of the group box.
            this.Height = gbxSet.Bottom;

            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
        }

        void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }

        void FrmSystemSet_LanguageSetEvent()
        {
            // Relabelling may touch the lists, so IsLoad keeps any SelectedIndexChanged raised
            // meanwhile from writing the tag.
            IsLoad = true;
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            IsLoad = false;
        }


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

        public void LoadData()
        {
            IsLoad = true;
            LstSlideIds.Clear();
            // Also drops the items set in the designer, so the lists hold only the blank entry and
            // slide titles.
            cboSlide1.Items.Clear();
            cboSlide2.Items.Clear();
            cboSlide3.Items.Clear();

            cboSlide1.Items.Add("");
            cboSlide2.Items.Add("");
            cboSlide3.Items.Add("");
            // Pairs with the blank items so that list index 0 maps to ID 0, meaning no slide.
            LstSlideIds.Add(0);

            Presentation Presentation = Globals.TorteNixARSAddIn.Application.ActivePresentation;

            string Title;

            // PowerPoint slide collections are indexed from 1; a title reads like "3. " followed
            // by the slide's title.
            for (int i = 1; i <= Presentation.Slides.Count; i++)
            {
                Slide sld = Presentation.Slides[i];
                ResponseType slideRspType = PPTOper.GetSlideType(sld);
                switch(slideRspType)
                {
                    case ResponseType.Score:    //---评分
                        Title = i + ". " + PPTOper.GetSlideTitle(sld);
                        cboSlide1.Items.Add(Title);
                        cboSlide2.Items.Add(Title);
                        cboSlide3.Items.Add(Title);
                        LstSlideIds.Add(sld.SlideID);
                        break;

                    default:
                        //---不加入
                        break;
                }

            }

            System.Collections.Generic.List<Int32> lstSlideIds = GetSlideCompIds(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit);
            if (lstSlideIds.Count >= 1)
            {
                // A saved 0 finds the blank entry at index 0; an ID of a slide that is no longer
                // Score gives -1 and the selection is left unchanged.
                int index = LstSlideIds.IndexOf(lstSlideIds[0]);
                if (index >= 0) cboSlide1.SelectedIndex = index;
            }

            if (lstSlideIds.Count >= 2)
            {
                int index = LstSlideIds.IndexOf(lstSlideIds[1]);
                if (index >= 0) cboSlide2.SelectedIndex = index;
            }

            if (lstSlideIds.Count >= 3)
            {
                int index = LstSlideIds.IndexOf(lstSlideIds[2]);
                if (index >= 0) cboSlide3.SelectedIndex = index;
            }

            IsLoad = false;

            
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }

        //---获得页面和对应的对比页面
        public static System.Collections.Generic.List<Int32> GetSlideCompIds(Slide sld)
        {
            System.Collections.Generic.List<Int32> lstSlideIds = new System.Collections.Generic.List<int>();
            
            try
            {
                // Splits the tag on commas and keeps one entry per part, so positions match the
                // three lists; IDs that no slide answers to become 0. On an error the list holds
                // only the entries parsed so far.
                TagSet tagSet = new TagSet(sld.Tags);
                string slideIds = tagSet.GetValue(TagKey.SlideCompVoteIds).Value;

                string[] ids = slideIds.Split(new char[] { ',' });
                foreach (string strId in ids)
                {
                    int Id = ConvertOper.Convert(strId).ToInt;

                    Slide Slide = null;
                    try
                    {
                        Slide = Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides.FindBySlideID(Id);
                    }
                    catch
                    {
                    }

                    if (Slide != null) lstSlideIds.Add(Id);
                    else lstSlideIds.Add(0);
                }
            }
            catch(Exception err)
            {
                SystemLog.WriterLog(err, "");
            }

            return lstSlideIds;
        }

        public void ChangeData(TagKey tagKey, object value)
        {
        }

        private void PanelSlideCompVote_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Always gives three comma-separated IDs, using 0 for a blank or empty selection. With
        /// LstSlideIds [0, 256, 260] and selected indexes 2, 0, 1 the result is "260,0,256".
        /// </summary>
        private string GetSlideIdsSet()
        {
            string str = "";
            try
            {
                // A selection above 0 is looked up in LstSlideIds; index 0 (blank) and -1 (nothing
                // selected) both write "0".
                if (cboSlide1.SelectedIndex > 0)    str += LstSlideIds[cboSlide1.SelectedIndex].ToString();
                else str += "0";
                if (cboSlide2.SelectedIndex > 0) 
                {
                    // The first part is never empty, so this check always adds the comma.
                    if (str.Length > 0) str += ",";
                    str += LstSlideIds[cboSlide2.SelectedIndex].ToString();
                }
                else
                    str += ",0";
                if (cboSlide3.SelectedIndex > 0)
                {
                    if (str.Length > 0) str += ",";
                    str += LstSlideIds[cboSlide3.SelectedIndex].ToString(); 
                }
                else
                    str += ",0";
            }
            catch
            {
            }

            return str;
        }


        private void cboSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the changes raised while LoadData or a language change is filling the lists.
            if (IsLoad) return;

            // Written first, then the comparison table and the chart are rebuilt for the slide
            // being edited.
            this.TagSet.SetValue(TagKey.SlideCompVoteIds, GetSlideIdsSet());

            PPTOper.ShowTableCompVote(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false);

            Globals.TorteNixARSAddIn.PPTEdit.InitChart(false, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }
    }
}
