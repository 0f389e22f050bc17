/*
 * Lets the user pick which voters or groups may vote on the slide being edited. The constructor
 * loads the roster and fills cboColumn with its column names. It then selects the column stored on
 * the slide, or the first column. Once cboColumn_SelectedIndexChanged has filled clbValue, the
 * stored values are checked. btnOK_Click writes the choice back through StoreValues. StoredValues
 * and StoreValues are static and take the TagSet as a parameter, so they read and write these tags
 * for any slide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolveNor
{
    // Chooses the voters or groups allowed to vote on the edited slide: a roster column (the first is the keypad ID) and its checked values,
    // stored as ResponsePara_CanVoteGroup = column name and ResponsePara_CanVoteGroup1..n = the values.
    public partial class FrmCanVoteVoterGroup : Form
    {
        RosterList rt = new RosterList();
        /// <summary>
        /// This field initializer binds to the edit slide's tags as they are when the dialog is
        /// created, before the constructor body runs.
        /// </summary>
        TagSet ts = new TagSet(Globals.TorteNixARSAddIn.PPTEdit.SlideEdit.Tags);

        public FrmCanVoteVoterGroup()
        {
            InitializeComponent();
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            rt.LoadRoster();
            foreach (RosterCloumn c in rt.Columns) cboColumn.Items.Add(c.ColumnName);
            GeneralLib.ComboBoxOper.SetComboText(cboColumn, ts.GetValue(TagKey.ResponsePara_CanVoteGroup).Value);
            // When nothing ends up selected after the stored column name is applied, the first
            // column (the keypad ID) is used, as long as the roster has any columns.
            if (cboColumn.SelectedIndex < 0 && cboColumn.Items.Count > 0) cboColumn.SelectedIndex = 0;
            List<string> chosen = StoredValues(ts);
            // clbValue holds only the values of the selected column, so a stored value missing
            // from that column stays unchecked and is dropped on OK.
            for (int i = 0; i < clbValue.Items.Count; i++) clbValue.SetItemChecked(i, chosen.Contains(clbValue.Items[i].ToString()));
        }

        // The values stored by the dialogs: ResponsePara_CanVoteGroup1, 2... up to the first empty one.
        public static List<string> StoredValues(TagSet ts)
        {
            List<string> res = new List<string>();
            string v;
            // A missing tag reads as "", so the list stops at the first gap. For example, tags
            // 1="A", 2="B" with 3 missing give ["A","B"], and any tag 4 is ignored.
            for (int i = 1; (v = ts.Tags[TagSet.GetName(TagKey.ResponsePara_CanVoteGroup) + i] ?? "") != ""; i++) res.Add(v);
            return res;
        }

        public static void StoreValues(TagSet ts, string group, IEnumerable<string> values)
        {
            // Old tags are cleared first so that storing fewer values than before leaves no
            // higher-numbered leftovers for StoredValues to read.
            PPTOper.RemoveTags(ts, "ResponsePara_CanVoteGroup");
            ts.SetValue(TagKey.ResponsePara_CanVoteGroup, group);
            int i = 0;
            // Numbering starts at 1 (++i), which matches StoredValues.
            foreach (string v in values) ts.SetValue(TagKey.ResponsePara_CanVoteGroup, ++i, v);
        }

        private void cboColumn_SelectedIndexChanged(object sender, EventArgs e)
        {
            clbValue.Items.Clear();
            int col = cboColumn.SelectedIndex;
            // Empty cells are skipped and repeats removed. For example, a column with "A", "",
            // "B", "A" lists A and B.
            foreach (string v in rt.Rows.Select(o => o.Cells[col]).Where(o => !string.IsNullOrEmpty(o)).Distinct()) clbValue.Items.Add(v);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // With no column or no checked value, nothing is stored and the dialog stays open.
            if (cboColumn.SelectedIndex < 0 || clbValue.CheckedItems.Count == 0) return;
            StoreValues(ts, cboColumn.Text, clbValue.CheckedItems.Cast<object>().Select(o => o.ToString()));
            DialogResult = DialogResult.OK;
        }
    }
}
