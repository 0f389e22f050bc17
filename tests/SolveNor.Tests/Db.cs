/*
 * Runs SQL against the add-in's open database connection, inside Ui.Run. Each value becomes a
 * parameter named @p plus its position, so the SQL refers to them as @p0, @p1 and so on, in the
 * order the values are passed. The command is disposed after it runs, while the connection remains
 * GlobalInfo.DBOperation's.
 */
using System.Data.Common;
using Tests.Shared;

namespace SolveNor.Tests
{
    public static class Db
    {
        // Runs SQL with its values as parameters @p0, @p1... on the presentation's database.
        public static void Sql(string sql, params object[] values)
        {
            Ui.Run(() =>
            {
                using (DbCommand cmd = Jet.JetEngine.Command(GlobalInfo.DBOperation.DBConnection, sql))
                {
                    for (int i = 0; i < values.Length; i++)
                    {
                        DbParameter p = cmd.CreateParameter();
                        p.ParameterName = "@p" + i;
                        p.Value = values[i];
                        cmd.Parameters.Add(p);
                    }
                    cmd.ExecuteNonQuery();
                }
            });
        }
    }
}
