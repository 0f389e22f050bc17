/*
 * Wraps one Jet connection to a presentation's .mdb file, and every command is built on it, so
 * OpenConn must run before any query. Most query methods fill a fresh DataSet on each call.
 * OpenDataSet instead keeps its adapter so that UpdateDataSet can write edits to the first table
 * back. CloseConn closes that data set first and then the connection, and OpenConn closes both
 * before it reopens.
 */
using System;
using System.Data;
using System.Data.Common;

namespace SolveNor
{
    /// <summary>
    /// 演示文稿数据库（.mdb）的读写；连接由 Jet 引擎（stubs/Jet）打开
    /// </summary>
    public class DBOper
    {
        /// <summary>
        /// Null until OpenConn and again after CloseConn.
        /// </summary>
        DbConnection conn = null;
        /// <summary>
        /// Non-null only between OpenDataSet and CloseDataSet, so UpdateDataSet writes through the
        /// same adapter that filled DataSet.
        /// </summary>
        DbDataAdapter adapter = null;

        public DbConnection DBConnection { get { return conn; } }

        /// <summary>
        /// OpenDataSet 打开的数据集，UpdateDataSet 写回
        /// </summary>
        public DataSet DataSet { get; private set; } = new DataSet();

        public void OpenConn(string mdbPath, string password)
        {
            // Closing first means one DBOper holds at most one connection and no adapter is left
            // tied to the old one.
            CloseConn();
            conn = Jet.JetEngine.Open(mdbPath, password);
        }

        public void CloseConn()
        {
            // The open data set's adapter is released before the connection it was built on.
            CloseDataSet();
            if (conn == null) return;
            conn.Close();
            conn.Dispose();
            conn = null;
        }

        public int ExecuteNonQuery(string sql)
        {
            using (DbCommand cmd = Jet.JetEngine.Command(conn, sql))
                return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// SQL 中的 ? 依次取 values
        /// </summary>
        public int ExecuteNonQuery(string sql, params object[] values)
        {
            using (DbCommand cmd = Command(sql, values))
                return cmd.ExecuteNonQuery();
        }

        public DataSet GetDataSet(string sql, params object[] values)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = Command(sql, values))
            using (DbDataAdapter da = Jet.JetEngine.Adapter(cmd))
                da.Fill(ds);
            return ds;
        }

        /// <summary>
        /// Parameters are added unnamed in the order of values, so they bind to the ? marks by
        /// position; a null becomes DBNull.Value. Example: ("... WHERE ID=? AND Name=?", 3, null)
        /// binds 3, then DBNull.
        /// </summary>
        DbCommand Command(string sql, object[] values)
        {
            DbCommand cmd = Jet.JetEngine.Command(conn, sql);
            foreach (object v in values)
            {
                DbParameter p = cmd.CreateParameter();
                p.Value = v ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
            return cmd;
        }

        /// <summary>
        /// True when the query yields at least one row; only the first row is read.
        /// </summary>
        public bool RecordIsExist(string sql)
        {
            using (DbCommand cmd = Jet.JetEngine.Command(conn, sql))
            using (DbDataReader dr = cmd.ExecuteReader())
                return dr.Read();
        }

        /// <summary>
        /// 独立的数据集，不影响 OpenDataSet 打开的那个
        /// </summary>
        public DataSet GetDataSet(string sql)
        {
            DataSet ds = new DataSet();
            using (DbCommand cmd = Jet.JetEngine.Command(conn, sql))
            using (DbDataAdapter da = Jet.JetEngine.Adapter(cmd))
                da.Fill(ds);
            return ds;
        }

        public DataSet OpenDataSet(string sql)
        {
            CloseDataSet();
            adapter = Jet.JetEngine.Adapter(Jet.JetEngine.Command(conn, sql));
            // The property gets a new DataSet, so a reference taken from an earlier call keeps its
            // old tables.
            DataSet = new DataSet();
            adapter.Fill(DataSet);
            return DataSet;
        }

        public void UpdateDataSet()
        {
            // Writes back only Tables[0]; OpenDataSet must have run first, since adapter is null
            // otherwise.
            adapter.Update(DataSet.Tables[0]);
        }

        public void CloseDataSet()
        {
            if (adapter == null) return;
            // The select command is disposed here because OpenDataSet created it and handed it to
            // the adapter.
            adapter.SelectCommand.Dispose();
            adapter.Dispose();
            adapter = null;
            // After closing, DataSet is an empty set, never null.
            DataSet = new DataSet();
        }

        public void SetTableColumnType(string table, string column, string sqlType)
        {
            ExecuteNonQuery("ALTER TABLE " + table + " ALTER COLUMN " + column + " " + sqlType);
        }

        /// <summary>
        /// 没有该列时增加，已有行取默认值 def
        /// </summary>
        public void AddTableColumn(string table, string column, string sqlType, object def)
        {
            // WHERE 1=0 returns no rows, only the column names, which are compared
            // case-insensitively; a match returns before any ALTER runs.
            using (DbCommand cmd = Jet.JetEngine.Command(conn, "SELECT * FROM " + table + " WHERE 1=0"))
            using (DbDataReader dr = cmd.ExecuteReader())
                for (int i = 0; i < dr.FieldCount; i++)
                    if (string.Equals(dr.GetName(i), column, StringComparison.OrdinalIgnoreCase)) return;
            ExecuteNonQuery("ALTER TABLE " + table + " ADD COLUMN " + column + " " + sqlType);
            // With def null, no UPDATE is run.
            if (def == null) return;
            // The UPDATE has no WHERE clause, so every existing row gets def.
            using (DbCommand cmd = Jet.JetEngine.Command(conn, "UPDATE " + table + " SET " + column + "=@def"))
            {
                DbParameter p = cmd.CreateParameter();
                p.ParameterName = "@def";
                p.Value = def;
                cmd.Parameters.Add(p);
                cmd.ExecuteNonQuery();
            }
        }
    }
}
