/*
 * Stores one roster column's integer ID, integer index and name as plain read-write properties
 * that accept any value without checks.
 */
namespace SolveNor
{
    public class RosterCloumn
    {
        private int columnId;
        private int columnIndex;
        /// <summary>
        /// Starts as null, and both integer fields as zero, because nothing assigns them before the
        /// setters run.
        /// </summary>
        private string columnName;

        public int ColumnID
        {
            get
            {
                return this.columnId;
            }
            set
            {
                this.columnId = value;
            }
        }

        public int ColumnIndex
        {
            get
            {
                return this.columnIndex;
            }
            set
            {
                this.columnIndex = value;
            }
        }

        public string ColumnName
        {
            get
            {
                return this.columnName;
            }
            set
            {
                this.columnName = value;
            }
        }
    }
}
