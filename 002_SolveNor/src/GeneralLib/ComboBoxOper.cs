/*
 * Selects a ComboBox entry by its displayed text instead of its value.
 */
using System.Windows.Forms;

namespace GeneralLib
{
    public static class ComboBoxOper
    {
        /// <summary>
        /// 选中显示文字等于 text 的项；没有时不选（SelectedIndex = -1）
        /// </summary>
        public static void SetComboText(ComboBox cbo, string text)
        {
            int idx = -1;
            // The first match wins, and display text comes from GetItemText, so a ComboItem
            // matches on Name.
            for (int i = 0; i < cbo.Items.Count && idx < 0; i++)
                if (cbo.GetItemText(cbo.Items[i]) == text) idx = i;
            cbo.SelectedIndex = idx;
        }
    }
}
