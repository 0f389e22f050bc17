/*
 * Turns range text like "1-10,15" into distinct numbers in first-seen order; unreadable parts are
 * skipped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SolveNor
{
    public partial class FrmImportSlideSelect : Form
    {
        // "1-10,15" -> 1..10, 15
        public static List<int> GetNumRange(string range)
        {
            List<int> lst = new List<int>();
            foreach (string part in (range ?? "").Split(','))
            {
                string[] ab = part.Split('-');
                int a, b;
                if (!int.TryParse(ab[0].Trim(), out a)) continue;
                // A missing or unreadable end gives just the start; an end below the start, as in
                // "3-1", adds nothing.
                if (ab.Length < 2 || !int.TryParse(ab[1].Trim(), out b)) b = a;
                for (int i = a; i <= b; i++) if (!lst.Contains(i)) lst.Add(i);
            }
            return lst;
        }
    }
}
