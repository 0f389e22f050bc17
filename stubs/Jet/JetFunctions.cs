// Stand-in for the Access (Jet) engine: the Access SQL functions the project's statements use, as SQLite functions.
using System;
using System.Globalization;
using Mono.Data.Sqlite;

namespace Jet
{
    // First(x): the value of the group's first row.
    [SqliteFunction(Name = "FIRST", Arguments = 1, FuncType = FunctionType.Aggregate)]
    public class JetFirst : SqliteFunction
    {
        public override void Step(object[] args, int stepNumber, ref object contextData)
        {
            if (stepNumber == 1) contextData = args[0];
        }

        public override object Final(object contextData) { return contextData; }
    }

    [SqliteFunction(Name = "LEN", Arguments = 1, FuncType = FunctionType.Scalar)]
    public class JetLen : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            return Convert.ToString(args[0], CultureInfo.InvariantCulture).Length;
        }
    }

    // Format(v, fmt): a number in a numeric format ("000000000000"); anything else as text, unchanged.
    [SqliteFunction(Name = "FORMAT", Arguments = 2, FuncType = FunctionType.Scalar)]
    public class JetFormat : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull) return DBNull.Value;
            string v = Convert.ToString(args[0], CultureInfo.InvariantCulture), f = Convert.ToString(args[1]);
            double d;
            if (double.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(f, CultureInfo.InvariantCulture);
            return v;
        }
    }
}
