/*
 * Parses typed ID lists, split on ASCII or full-width commas, into distinct integers in the order
 * they are first seen.
 */
using System.Collections.Generic;

namespace KingLib
{
    public static class MyNumList
    {
        /// <summary>
        /// 解析编号列表，如 "1,2,3"、"1-3" 或 "1,3-5"，最多取 maxCount 个；空或无法解析的部分不计入
        /// </summary>
        public static List<int> GetNumRange(string text, int maxCount)
        {
            List<int> res = new List<int>();
            foreach (string part in (text ?? "").Split(',', '，'))
            {
                string[] ends = part.Split('-');
                int from, to;
                if (ends.Length == 1 && int.TryParse(ends[0].Trim(), out from))
                    to = from;
                else if (ends.Length != 2 || !int.TryParse(ends[0].Trim(), out from) || !int.TryParse(ends[1].Trim(), out to))
                    continue;
                // For example, '3-5,1' with maxCount 3 gives [3,4,5]. A reversed range like '5-3'
                // adds nothing, and parts like '-2' or '1-2-3' fail to parse and are skipped.
                for (int i = from; i <= to; i++)
                {
                    // The cap is checked before the duplicate test, so parsing stops as soon as
                    // the list holds maxCount values.
                    if (res.Count >= maxCount)
                        return res;
                    if (!res.Contains(i))
                        res.Add(i);
                }
            }
            return res;
        }
    }
}
