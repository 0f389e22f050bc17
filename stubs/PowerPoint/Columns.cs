// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class Columns
    {
        readonly Table table;
        internal Columns(Table table) { this.table = table; }

        public int Count => table.Widths.Count;
        public Column this[int Index] => new Column(table, Index - 1);
    }
}
