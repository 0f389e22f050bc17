/*
 * Edits the chart tags of the slide being edited. The constructor fills both combo lists with enum
 * names and reads the slide's current values into the controls. It also adds one colour button per
 * palette entry, each coloured by GetTagSetColor. A colour button opens a ColorDialog whose custom
 * colours are kept in GlobalInfo between openings. On OK, every control's value is written back as
 * a tag, the colours by button position, and the chart is redrawn from those tags.
 */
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
            // Captions and the lists' names from the language file; an item's index is its enum value.
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            TagSet ts = Globals.TorteNixARSAddIn.PPTEdit.TagSet;
            // The tag text becomes an enum and then an index. This relies on item i being enum
            // value i. For example, "ctPie" gives 4, the fifth item.
            cboChartType.SelectedIndex = (int)GeneralLib.EnumName<GeneralLib.ChartTypes>.GetEnum(ts.GetValue(TagKey.ChartPara_Type).Value);
            cboShowTime.SelectedIndex = (int)GeneralLib.EnumName<ChartViewType>.GetEnum(ts.GetValue(TagKey.ChartPara_ShowTime).Value);
            // An out-of-range stored size is clamped into the control's range instead of throwing.
            nudFontSize.Value = Math.Max(nudFontSize.Minimum, Math.Min(nudFontSize.Maximum, ts.GetValue(TagKey.ChartPara_DataLabelFontSize).ToInt));
            // Only a stored 1 ticks the box; any other value leaves it clear.
            chkShowWindow.Checked = ts.GetValue(TagKey.ChartPara_ShowWindow).ToInt == 1;
            // One button per answer colour; a click picks a new one.
            for (int i = 0; i < GlobalInfo.ChartColors.Length; i++)
            {
                // Button i shows colour i, and its position in pnlColors is the colour index used
                // when saving.
                Button b = new Button { Size = new Size(24, 24), BackColor = GetTagSetColor(ts, i), Name = "btnColor" + i };
                b.Click += btnColor_Click;
                pnlColors.Controls.Add(b);
            }
        }

        private void btnColor_Click(object sender, EventArgs e)
        {
            Button b = (Button)sender;
            using (ColorDialog dlg = new ColorDialog { Color = b.BackColor, FullOpen = true })
            {
                if (GlobalInfo.MyCustomColors != null) dlg.CustomColors = GlobalInfo.MyCustomColors;
                if (dlg.ShowDialog(this) == DialogResult.OK) b.BackColor = dlg.Color;
                // The custom colours are saved even when the dialog is cancelled.
                GlobalInfo.MyCustomColors = dlg.CustomColors;
            }
        }

        // Writes the settings to the edit slide and redraws its chart.
        private void btnOK_Click(object sender, EventArgs e)
        {
            PPTEdit edit = Globals.TorteNixARSAddIn.PPTEdit;
            edit.TagSet.SetValue(TagKey.ChartPara_Type, (GeneralLib.ChartTypes)cboChartType.SelectedIndex);
            edit.TagSet.SetValue(TagKey.ChartPara_ShowTime, (ChartViewType)cboShowTime.SelectedIndex);
            edit.TagSet.SetValue(TagKey.ChartPara_DataLabelFontSize, (int)nudFontSize.Value);
            edit.TagSet.SetValue(TagKey.ChartPara_ShowWindow, chkShowWindow.Checked ? 1 : 0);
            // Controls are taken in panel order, so control i is saved as ChartPara_Color_i, the
            // same index GetTagSetColor reads.
            for (int i = 0; i < pnlColors.Controls.Count; i++)
                edit.TagSet.SetValue(TagKey.ChartPara_Color_, i, pnlColors.Controls[i].BackColor.ToArgb());
            // Runs after all tags are written, so the redraw uses the new settings.
            edit.InitChart(true, edit.SlideEdit, false, false);
            DialogResult = DialogResult.OK;
        }

        // Colour of option index (0-based) on the slide's chart: the slide's tag ChartPara_Color_<i> (ARGB), else the chart palette.
        public static Color GetTagSetColor(TagSet tagSet, int index)
        {
            Color[] colors = GlobalInfo.ChartColors;
            // The index wraps into the palette. With 8 colours, 10 gives 2 and -3 gives 3.
            index = Math.Abs(index) % colors.Length;
            int argb;
            // A null TagSet or Tags gives "", which fails to parse and falls back to the palette.
            string v = tagSet == null || tagSet.Tags == null ? "" : tagSet.Tags[TagSet.GetName(TagKey.ChartPara_Color_) + index];
            // The alpha is forced to 255, so a stored transparent ARGB still draws opaque.
            return int.TryParse(v, out argb) ? Color.FromArgb(255, Color.FromArgb(argb)) : colors[index];
        }
    }
}
