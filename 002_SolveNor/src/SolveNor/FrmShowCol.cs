using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolveNor
{
    // Choice of the roster columns shown on the vote detail map; LstShowCol stays empty on cancel.
    public partial class FrmShowCol : Form
    {
        public List<string> LstShowCol = new List<string>();

        public FrmShowCol()
        {
            InitializeComponent();
            GlobalInfo.SysLanguage.SetLanguage(this.Name, this);
            RosterList rt = new RosterList();
            rt.LoadCloumn(GlobalInfo.DBOperation);
            foreach (RosterCloumn c in rt.Columns) clbCol.Items.Add(c.ColumnName);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            LstShowCol = clbCol.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList();
            DialogResult = DialogResult.OK;
        }
    }
}
