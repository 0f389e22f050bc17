/*
 * Edits a vote slide's option count of two or three through two radio buttons and hosts the
 * response and keypad parameter controls, which share the same TagSet. LoadData loads both child
 * controls, then checks the button matching the saved Vote_OptionCount; ChangeData does the same
 * for an outside change. Checking a button writes the count to the tag, rewrites the option text
 * when allowed, and rebuilds the chart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Office.Interop.PowerPoint;

using GeneralLib;


namespace SolveNor
{
    public partial class PanelVote : UserControl, IPanel, IPanelChange
    {
        public TagSet TagSet 
        { 
            get
            {
                return mTagSet;
            }
            set
            {
                mTagSet = value;
                // Passes the same tag set on to both child controls so all three edit the same
                // slide's tags.
                ucResponsePara.TagSet = value;
                ucKeypadPara.TagSet = value;
            }
        }
        private TagSet mTagSet = null;

        public PanelVote()
        {
            InitializeComponent();
            FrmSystemSet.LanguageSetEvent += new FrmSystemSet.LanguageSetEventHander(FrmSystemSet_LanguageSetEvent);
            FrmVoteBar.PanelEnabledEvent += new FrmVoteBar.PanelEnabledEventHander(FrmVoteBar_PanelEnabledEvent);

            ucResponsePara.ShowSet(true, true);
            // Puts the keypad control 6 pixels below the response control, then fits the height to
            // it.
            ucKeypadPara.Top = ucResponsePara.Bottom + 6;
            this.Height = ucKeypadPara.Bottom;
        }

        void FrmVoteBar_PanelEnabledEvent(bool enabled)
        {
            this.Enabled = enabled;
        }

        void FrmSystemSet_LanguageSetEvent()
        {
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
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
                // Children have their own colours set in the designer, so each one is recoloured
                // along with the panel.
                gbxVote.BackColor = value;
                ucResponsePara.BackColor = value;
                ucKeypadPara.BackColor = value;
            }
        }

        public void LoadData()
        {
            try
            {
                ucResponsePara.LoadData();
                ucKeypadPara.LoadData();

                // The default is taken from the button already checked, 2 if rbtItem2 and 3
                // otherwise; a stored 2 checks rbtItem2 and any other value checks rbtItem3.
                // Checking a button that was not checked raises its CheckedChanged handler, which
                // writes the tag and rebuilds the chart.
                if (this.TagSet.LoadValue(TagKey.Vote_OptionCount, rbtItem2.Checked? 2: 3).ToInt == 2)
                    rbtItem2.Checked = true;
                else
                    rbtItem3.Checked = true;
            }
            catch(Exception err)
            {
                // Any failure while loading, including a TagSet that is null, is shown to the user
                // as a message box.
                MessageBox.Show(err.ToString()); 
            }
        }

        public void ChangeData(TagKey tagKey, object value)
        {
            if (tagKey == TagKey.Vote_OptionCount)
            {
                // Any value up to 2 selects the two-option mode: "1" or "2" check rbtItem2, "4"
                // checks rbtItem3.
                if (ConvertOper.Convert(value.ToString()).ToInt <= 2)
                {
                    rbtItem2.Checked = true;
                }
                else
                {
                    rbtItem3.Checked = true;
                }
            }
        }

        private void PanelVote_Load(object sender, EventArgs e)
        {
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
        }

        /// <summary>
        /// Runs when rbtItem3 becomes checked, and writes 3.
        /// </summary>
        private void rbtItem3_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons raise CheckedChanged on each switch, so only the newly checked one goes
            // on.
            if (!rbtItem3.Checked) return;
            Globals.TorteNixARSAddIn.PPTEdit.CountChange = true;
            this.TagSet.SetValue(TagKey.Vote_OptionCount, 3);

            //--sytaNex 模式修改不了 文字内容
            bool flag = true;
            // For oemsytaNex the option text is left as is, but the chart is still rebuilt below.
            switch (GlobalInfo.OEMLogo)
            {
                case OEMLogos.oemsytaNex:
                    flag = false;
                    break;
            }
            // Option text is also left alone while the editor's LockOptionTextChange is set.
            if (flag)
            {
                if (!Globals.TorteNixARSAddIn.PPTEdit.LockOptionTextChange)
                {
                    Globals.TorteNixARSAddIn.PPTEdit.ModifyOptionText(3);
                }
            }

            // The rate chart is rebuilt first, the chart position is saved to the tags, then the
            // chart is drawn again.
            Globals.TorteNixARSAddIn.PPTEdit.Panel.ucChartPara.InitChartRateVote(Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit);
            PPTOper.SaveChartPosition(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, this.TagSet);
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }

        /// <summary>
        /// Runs when rbtItem2 becomes checked, and writes 2.
        /// </summary>
        private void rbtItem2_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors rbtItem3_CheckedChanged with a count of 2; only the button becoming checked
            // goes on.
            if (!rbtItem2.Checked) return;
            Globals.TorteNixARSAddIn.PPTEdit.CountChange = true;
            this.TagSet.SetValue(TagKey.Vote_OptionCount, 2);

            //--sytaNex 模式修改不了 文字内容
            bool flag = true;
            switch (GlobalInfo.OEMLogo)
            {
                case OEMLogos.oemsytaNex:
                    flag = false;
                    break;
            }
            if (flag)
            {
                if (!Globals.TorteNixARSAddIn.PPTEdit.LockOptionTextChange)
                {
                    // Rewrites the option text for two options, under the same brand and lock
                    // checks as the three-option handler.
                    Globals.TorteNixARSAddIn.PPTEdit.ModifyOptionText(2);
                }
            }

            Globals.TorteNixARSAddIn.PPTEdit.Panel.ucChartPara.InitChartRateVote(Globals.TorteNixARSAddIn.PPTEdit.ResponseTypeSlideEdit);
            PPTOper.SaveChartPosition(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, this.TagSet);
            Globals.TorteNixARSAddIn.PPTEdit.InitChart(true, Globals.TorteNixARSAddIn.PPTEdit.SlideEdit, false, false);
        }
    }
}
