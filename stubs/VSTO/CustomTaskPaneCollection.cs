// Stand-in for VSTO (Visual Studio Tools for Office runtime) so the add-in can run without Office.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>, IDisposable
    {
        readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        public int Count => panes.Count;
        public CustomTaskPane this[int index] => panes[index];

        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane p = new CustomTaskPane(control, title);
            panes.Add(p);
            return p;
        }

        public bool Remove(CustomTaskPane customTaskPane)
        {
            customTaskPane.Dispose();
            return panes.Remove(customTaskPane);
        }

        public void BeginInit() { }
        public void EndInit() { }

        public void Dispose()
        {
            foreach (CustomTaskPane p in panes) p.Dispose();
            panes.Clear();
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() => panes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
