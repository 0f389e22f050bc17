using System;
using System.Windows.Forms;

namespace SolveNor
{
    // Keypad-parameter block (option, submit (modify) and secrecy modes), bound to the panel's TagSet: each box's Tag is its TagKey.
    public partial class UcKeypadPara : UserControl
    {
        public TagSet TagSet { get; set; }
        bool IsLoad = false;

        public UcKeypadPara()
        {
            InitializeComponent();
        }

        public void LoadData()
        {
            IsLoad = true;
            foreach (ComboBox c in new[] { cboOptionMode, cboSubmitMode, cboSecrecyMode })
                c.SelectedIndex = Math.Max(0, Math.Min(c.Items.Count - 1, TagSet.GetValue((TagKey)c.Tag).ToInt));
            IsLoad = false;
        }

        private void cboKeypadPara_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = (ComboBox)sender;
            if (IsLoad || TagSet == null || c.SelectedIndex < 0) return;
            TagSet.SetValue((TagKey)c.Tag, c.SelectedIndex);
            // The option text's bullets follow the option mode (1. 2. or A. B.).
            Microsoft.Office.Interop.PowerPoint.Shape shape = c == cboOptionMode && !TagSet.ReadOnlyPPT ? PPTOper.GetOptionTextLinkShape(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit) : null;
            if (shape != null) PPTOper.SetShapeOptionText(shape, PPTOper.FormatShapeOptionText(PPTOper.GetShapeOptionText(shape)), c.SelectedIndex == 1);
        }
    }
}
