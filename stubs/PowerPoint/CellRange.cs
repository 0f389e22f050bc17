// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.PowerPoint
{
    // The cells of one row or column.
    public class CellRange
    {
        readonly List<Cell> cells;
        internal CellRange(List<Cell> cells) { this.cells = cells; }
        public Cell this[int Index] => cells[Index - 1];
    }
}
