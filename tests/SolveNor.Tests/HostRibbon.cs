/*
 * Finds a ribbon control by Name across all the host's ribbons, tabs and groups. Single throws
 * unless exactly one control has that name, and Button's cast throws if that control is not a
 * button.
 */
using System.Linq;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;

namespace SolveNor.Tests
{
    /// <summary>The ribbon controls as the host shows them, by name.</summary>
    public static class HostRibbon
    {
        public static RibbonControl Control(AddInHost host, string name)
        {
            return host.Ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).SelectMany(g => g.Items).Single(c => c.Name == name);
        }

        public static RibbonButton Button(AddInHost host, string name)
        {
            return (RibbonButton)Control(host, name);
        }
    }
}
