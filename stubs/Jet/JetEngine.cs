// Stand-in for the Access (Jet) engine: an .mdb path is opened as a SQLite database through Mono.Data.Sqlite
// (system libsqlite3); Jet DDL words SQLite would misread are translated, the Access functions the project's SQL
// uses are supplied by JetFunctions.
using System;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Jet
{
    public static class JetEngine
    {
        static JetEngine()
        {
            SqliteFunction.RegisterFunction(typeof(JetFirst));
            SqliteFunction.RegisterFunction(typeof(JetLen));
            SqliteFunction.RegisterFunction(typeof(JetFormat));
        }

        // The password of an Access database has no SQLite counterpart (no encryption in libsqlite3): it is not used.
        // libsqlite3 opens the path itself, past Mono's MONO_IOMAP: Windows separators are turned here.
        public static DbConnection Open(string mdbPath, string password)
        {
            if (Path.DirectorySeparatorChar == '/') mdbPath = mdbPath.Replace('\\', '/');
            SqliteConnectionStringBuilder cs = new SqliteConnectionStringBuilder { DataSource = mdbPath, Version = 3, FailIfMissing = true, Pooling = false };
            SqliteConnection conn = new SqliteConnection(cs.ToString());
            conn.Open();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA foreign_keys=ON", conn)) cmd.ExecuteNonQuery();
            return conn;
        }

        public static DbCommand Command(DbConnection conn, string sql)
        {
            return new SqliteCommand(Translate(sql) ?? "SELECT 0", (SqliteConnection)conn);
        }

        public static DbDataAdapter Adapter(DbCommand select)
        {
            SqliteDataAdapter da = new SqliteDataAdapter((SqliteCommand)select);
            new SqliteCommandBuilder(da);
            return da;
        }

        // Jet DDL in SQLite words; null for ALTER COLUMN: a SQLite column takes any value, its declared type stays.
        // A SELECT's "Table.Col" items get "AS Col": SQLite names a column of a parenthesised join "Col:1" when two of
        // its tables have one, Jet keeps the bare name.
        public static string Translate(string sql)
        {
            string s = sql.TrimStart();
            Match m = Regex.Match(s, @"^select\s+(distinct\s+)?(.*?)\s+from\s", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (m.Success)
                return s.Substring(0, m.Groups[2].Index) + Regex.Replace(m.Groups[2].Value, @"(?<=^|,)\s*\[?\w+\]?\.\[?(\w+)\]?\s*(?=,|$)",
                    o => " " + o.Value.Trim() + " AS " + o.Groups[1].Value) + s.Substring(m.Groups[2].Index + m.Groups[2].Length);
            if (!Regex.IsMatch(s, @"^(create|alter)\s", RegexOptions.IgnoreCase)) return sql;
            if (Regex.IsMatch(s, @"^alter\s+table\s+\S+\s+alter\s+column\s", RegexOptions.IgnoreCase)) return null;
            s = Regex.Replace(s, @"\b(identity|counter|autoincrement)(\s*\(\s*\d+\s*,\s*\d+\s*\))?", "integer", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\b(long|byte|short|yesno|bit)\b", "integer", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\b(memo|longtext)\b", "text", RegexOptions.IgnoreCase);
            return s;
        }
    }
}
