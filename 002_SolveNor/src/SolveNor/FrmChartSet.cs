using System;
using System.Drawing;
using System.Windows.Forms;

namespace SolveNor
{
    // Chart settings dialog of the edited slide.
    public partial class FrmChartSet : Form
    {
        public FrmChartSet()
        {
            InitializeComponent();
            cboChartType.Items.AddRange(Enum.GetNames(typeof(GeneralLib.ChartTypes)));
            cboShowTime.Items.AddRange(Enum.GetNames(typeof(ChartViewType)));
            TagSet ts = Globals.TorteNixARSAddIn.PPTEdit.TagSet;
            cboChartType.SelectedItem = GeneralLib.EnumName<GeneralLib.ChartTypes>.GetEnum(ts.GetValue(TagKey.ChartPara_Type).Value).ToString();
            cboShowTime.SelectedItem = GeneralLib.EnumName<ChartViewType>.GetEnum(ts.GetValue(TagKey.ChartPara_ShowTime).Value).ToString();
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, ts.GetValue(TagKey.ChartPara_DataLabelFontSize).ToInt));
            chkShowWindow.Checked = ts.GetValue(TagKey.ChartPara_ShowWindow).ToInt == 1;
        }

        // Writes the settings to the edit slide and redraws its chart.
        private void btnOK_Click(object sender, EventArgs e)
        {
            PPTEdit edit = Globals.TorteNixARSAddIn.PPTEdit;
            edit.TagSet.SetValue(TagKey.ChartPara_Type, cboChartType.SelectedItem);
            edit.TagSet.SetValue(TagKey.ChartPara_ShowTime, cboShowTime.SelectedItem);
            edit.TagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, (int)nudFontSize.Value);
            edit.TagSet.SetValue(TagKey.ChartPara_ShowWindow, chkShowWindow.Checked ? 1 : 0);
            edit.InitChart(true, edit.SlideEdit, false, false);
            DialogResult = DialogResult.OK;
        }

        // Colour of option index (0-based) on the slide's chart; the slide has no tag for colours, so the chart palette.
        public static Color GetTagSetColor(TagSet tagSet, int index)
        {
            Color[] colors = GlobalInfo.ChartColors;
            return colors[Math.Abs(index) % colors.Length];
        }
    }
}
