using System.Collections.Generic;

namespace SolveNor
{
    /// <summary>
    /// 名单的一行：RowID 即 ST_RosterRow.RR_ID，Cells 按列位置（0 为键盘编号列，1 为姓名列）
    /// </summary>
    public class RosterRow
    {
        public int RowID { get; set; }

        public int RowIndex { get; set; }

        public List<string> Cells { get; } = new List<string>();
    }
}
