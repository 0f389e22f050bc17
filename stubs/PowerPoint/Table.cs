// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.PowerPoint
{
    // A grid of cells kept row by row; each cell has its own text shape.
    public class Table
    {
        internal readonly Shape Owner;
        internal readonly List<List<Cell>> Grid = new List<List<Cell>>();
        internal readonly List<float> Widths = new List<float>();

        internal Table(Shape owner, int rows, int columns)
        {
            Owner = owner;
            for (int c = 0; c < columns; c++) Widths.Add(owner.Width / columns);
            for (int r = 0; r < rows; r++) Grid.Add(NewRow());
        }

        internal List<Cell> NewRow()
        {
            var row = new List<Cell>();
            for (int c = 0; c < Widths.Count; c++) row.Add(new Cell((Slide)Owner.Parent));
            return row;
        }

        public Rows Rows => new Rows(this);
        public Columns Columns => new Columns(this);
        public Cell Cell(int Row, int Column) => Grid[Row - 1][Column - 1];
    }
}
