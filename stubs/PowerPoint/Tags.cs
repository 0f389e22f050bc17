// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.PowerPoint
{
    // Named string values. Names are kept upper-case and looked up ignoring case; a missing name reads "".
    public class Tags
    {
        internal readonly List<string> Names = new List<string>(), Values = new List<string>();

        public int Count => Names.Count;
        public string this[string Name] { get { int i = Find(Name); return i < 0 ? "" : Values[i]; } }
        public string Name(int Index) => Names[Index - 1];

        public void Add(string Name, string Value)
        {
            int i = Find(Name);
            if (i >= 0) Values[i] = Value;
            else { Names.Add(Name.ToUpperInvariant()); Values.Add(Value); }
        }

        public void Delete(string Name)
        {
            int i = Find(Name);
            if (i >= 0) { Names.RemoveAt(i); Values.RemoveAt(i); }
        }

        int Find(string name) => Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
    }
}
