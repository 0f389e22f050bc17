// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class Rows
    {
        readonly Table table;
        internal Rows(Table table) { this.table = table; }

        public int Count => table.Grid.Count;
        public Row this[int Index] => new Row(table, table.Grid[Index - 1]);

        // Adds a row before the 1-based BeforeRow, or at the end.
        public Row Add(int BeforeRow = -1)
        {
            var row = table.NewRow();
            table.Grid.Insert(BeforeRow < 1 ? table.Grid.Count : BeforeRow - 1, row);
            return new Row(table, row);
        }
    }
}
