/*
 * A dialog for the slide being edited. The constructor lists the earlier Group, Choice, Judge,
 * Vote and Grade slides. It preselects the slide stored in the tags, or else the first one, and
 * checks the stored options. Changing the slide refills the options from that slide's option text.
 * OK stores the choice through FrmCanVoteVoterGroup.StoreValues and closes with DialogResult.OK,
 * but only once a slide and at least one option are chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.PowerPoint;

namespace SolveNor
{
    // Chooses the earlier slide result whose voters may vote on the edited slide: a slide before it and the checked options (1-based),
    // stored as ResponsePara_CanVoteGroup = its SlideID and ResponsePara_CanVoteGroup1..n = the options.
    public partial class FrmCanVoteSlideResult : Form
    {
        /// <summary>
        /// Kept in the same order as the cboSlide items, so an item's index picks its slide.
        /// </summary>
        List<Slide> slides = new List<Slide>();
        TagSet ts = new TagSet(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit.Tags);

        public FrmCanVoteSlideResult()
        {
            InitializeComponent();
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            Slide edit = Globals.TorteNixARSAddIn.PPTEdit.SlideEdit;
            foreach (Slide sld in Globals.TorteNixARSAddIn.Application.ActivePresentation.Slides)
                if (sld.SlideIndex < edit.SlideIndex && Array.IndexOf(new[] { ResponseType.Group, ResponseType.Choice, ResponseType.Judge, ResponseType.Vote, ResponseType.Grade }, PPTOper.GetSlideType(sld)) >= 0)
                {
                    slides.Add(sld);
                    cboSlide.Items.Add(sld.SlideIndex + ". " + PPTOper.GetSlideTitle(sld));
                }
            // Setting SelectedIndex fires cboSlide_SelectedIndexChanged, which fills lvwOption
            // before the checks below. With no stored match, FindIndex gives -1, so no slide is
            // selected and the next line falls back to the first slide.
            cboSlide.SelectedIndex = slides.FindIndex(o => o.SlideID.ToString() == ts.GetValue(TagKey.ResponsePara_CanVoteGroup).Value);
            if (cboSlide.SelectedIndex < 0 && slides.Count > 0) cboSlide.SelectedIndex = 0;
            List<string> chosen = FrmCanVoteVoterGroup.StoredValues(ts);
            // Option numbers are compared as text: a stored "2" checks the item numbered 2.
            foreach (ListViewItem it in lvwOption.Items) it.Checked = chosen.Contains(it.Text);
        }

        private void cboSlide_SelectedIndexChanged(object sender, EventArgs e)
        {
            lvwOption.Items.Clear();
            // A slide with no option text gives an empty list.
            string[] text = PPTOper.GetOptionTextBySlide(slides[cboSlide.SelectedIndex]) ?? new string[0];
            for (int i = 0; i < text.Length; i++) lvwOption.Items.Add(new ListViewItem(new[] { (i + 1).ToString(), text[i] }));
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboSlide.SelectedIndex < 0 || lvwOption.CheckedItems.Count == 0) return;
            FrmCanVoteVoterGroup.StoreValues(ts, slides[cboSlide.SelectedIndex].SlideID.ToString(), lvwOption.CheckedItems.Cast<ListViewItem>().Select(o => o.Text));
            DialogResult = DialogResult.OK;
        }
    }
}
