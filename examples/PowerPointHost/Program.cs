/*
 * Starts the add-in host, using the first argument as the presentation path if one is given, then
 * runs the host window until it closes.
 */
using System;
using System.Windows.Forms;

namespace PowerPointHost
{
    static class Program
    {
        // PowerPointHost.exe [stand-in presentation file]
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            AddInHost host = new AddInHost();
            host.Start(args.Length > 0 ? args[0] : null);
            Application.Run(new HostForm(host));
        }
    }
}
