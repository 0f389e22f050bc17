/*
 * Static helpers for answer text: parsing "key=value" score lists, trimming repeated suffixes,
 * comparing option sets regardless of order, and expanding the configured keypad range into sorted
 * ID strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GeneralLib;

namespace SolveNor
{
    public static class PublicFunction
    {
        // "1=2,3=1" gives {1:2, 3:1}; pairs that do not parse are skipped.
        public static Dictionary<int, double> GetItemScore(string s)
        {
            Dictionary<int, double> result = new Dictionary<int, double>();
            foreach (string item in (s ?? "").Split(','))
            {
                string[] kv = item.Split('=');
                int k;
                double v;
                if (kv.Length < 2 || !int.TryParse(kv[0].Trim(), out k) || !double.TryParse(kv[1].Trim(), out v)) continue;
                // On a duplicate key the first pair wins, so "1=2,1=5" gives {1:2}.
                if (!result.ContainsKey(k)) result.Add(k, v);
            }
            return result;
        }

        public static string TrimEndStr(string s, string tail)
        {
            if (s == null || string.IsNullOrEmpty(tail)) return s;
            while (s.EndsWith(tail)) s = s.Substring(0, s.Length - tail.Length);
            return s;
        }

        // The same options in any order.
        public static bool AryIsEqual(string[] a, string[] b)
        {
            // Entries are trimmed, blanks are dropped and duplicates collapse, so {"1"," 2",""}
            // equals {"2","1","1"}.
            HashSet<string> x = new HashSet<string>(a.Select(o => o.Trim()).Where(o => o.Length > 0));
            HashSet<string> y = new HashSet<string>(b.Select(o => o.Trim()).Where(o => o.Length > 0));
            return x.SetEquals(y);
        }

        // The keypad IDs of the configured range (System.ini [Device] RangeOfKey, e.g. "1-5,8"), in order;
        // with no range, 1..PersonNum.
        public static string[] KeyIDSort()
        {
            HardwareManageARS hm = GlobalInfo.hardwareManage;
            // The SortedSet orders the IDs numerically and merges overlaps, so "5-6,1-3,2" yields
            // 1,2,3,5,6.
            SortedSet<int> ids = new SortedSet<int>();
            string range = hm == null ? "" : hm.RangeOfKey.Trim();
            if (range.Length == 0)
            {
                for (int i = 1; hm != null && i <= hm.PersonNum; i++) ids.Add(i);
            }
            else
                foreach (string part in range.Split(','))
                {
                    string[] ab = part.Split('-');
                    int a, b;
                    if (!int.TryParse(ab[0].Trim(), out a)) continue;
                    // A single number or an unreadable upper bound counts as a one-ID range, and a
                    // reversed range such as "5-3" adds nothing.
                    if (ab.Length < 2 || !int.TryParse(ab[1].Trim(), out b)) b = a;
                    for (int i = a; i <= b; i++) ids.Add(i);
                }
            return ids.Select(i => i.ToString()).ToArray();
        }
    }
}
