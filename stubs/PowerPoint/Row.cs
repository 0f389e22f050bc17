// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Row
    {
        readonly Table table;
        readonly List<Cell> cells;
        internal Row(Table table, List<Cell> cells) { this.table = table; this.cells = cells; }

        public CellRange Cells => new CellRange(cells);
        public void Delete() => table.Grid.Remove(cells);
    }
}
