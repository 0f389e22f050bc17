using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Chart-parameter block of the edit task pane: the base of the chart's rates (ChartPara_DataPercentBase) of the edit slide.
    public partial class UcChartPara : UserControl
    {
        static readonly string[] PercentBases = { "crParticipant", "crResponse" };
        bool IsLoad = false;

        public UcChartPara()
        {
            InitializeComponent();
        }

        // Fills the vote-rate choices for the slide type (only types that count options have rates) and selects the slide's.
        public void InitChartRateVote(ResponseType responseType)
        {
            IsLoad = true;
            cboPercentBase.Items.Clear();
            if (Array.IndexOf(new[] { ResponseType.Group, ResponseType.Choice, ResponseType.Judge, ResponseType.Vote, ResponseType.Grade }, responseType) >= 0)
                cboPercentBase.Items.AddRange(new object[] { "Participants", "Responses" });
            cboPercentBase.Enabled = cboPercentBase.Items.Count > 0;
            if (cboPercentBase.Enabled)
                cboPercentBase.SelectedIndex = Math.Max(0, Array.IndexOf(PercentBases, Globals.TorteNixARSAddIn.PPTEdit.TagSet.GetValue(TagKey.ChartPara_DataPercentBase).Value));
            IsLoad = false;
        }

        private void cboPercentBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsLoad && cboPercentBase.SelectedIndex >= 0)
                Globals.TorteNixARSAddIn.PPTEdit.TagSet.SetValue(TagKey.ChartPara_DataPercentBase, PercentBases[cboPercentBase.SelectedIndex]);
        }
    }
}
