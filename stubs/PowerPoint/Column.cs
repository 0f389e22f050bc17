// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Linq;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Column
    {
        readonly Table table;
        readonly int index;
        internal Column(Table table, int index) { this.table = table; this.index = index; }

        public float Width { get => table.Widths[index]; set => table.Widths[index] = value; }
        public CellRange Cells => new CellRange(table.Grid.Select(r => r[index]).ToList());
    }
}
