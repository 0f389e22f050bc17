using System;
using System.IO;
using PowerPointHost;

namespace SolveNor.Tests
{
    /// <summary>
    /// A fresh copy of the install tree's data (out/Resources) in a temporary folder, made the add-in's APP_DIR through
    /// the Manifest value before the add-in's first use in this process.
    /// </summary>
    public static class AddInTree
    {
        public const int AutoPageWaitTime = 7;
        public const int PersonNum = 5;

        public static readonly string AppDir = Make();

        private static string Make()
        {
            string dir = Path.Combine(Path.GetTempPath(), "solvenor-" + Guid.NewGuid().ToString("N"));
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Resources");
            Copy(from, Path.Combine(dir, "Resources"));
            Copy(Path.Combine(from, "..", "Export"), Path.Combine(dir, "Export"));
            // A value unlike the code's default, to see that System.ini is read (the add-in reads it once a process).
            GeneralLib.INIControl ini = GeneralLib.INIControl.GetInstances(Path.Combine(dir, "Resources", "SystemConfig", "System.ini"));
            ini.WriteValue("Vote", "AutoPageWaitTime", AutoPageWaitTime.ToString());
            ini.WriteValue("Device", "PersonNum", PersonNum.ToString());
            // What the add-in plays goes through ALSA's file plugin into Played (set before the process's first sound).
            File.WriteAllText(Path.Combine(dir, "asound.conf"), "</usr/share/alsa/alsa.conf>\npcm.!default { type file; slave.pcm \"null\"; file \""
                + Path.Combine(dir, "played.raw") + "\"; format \"raw\" }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(dir, "asound.conf"));
            Directory.CreateDirectory(Path.Combine(dir, "SolveNor"));
            AddInHost.WriteManifest(dir);
            return dir;
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        public static string Played
        {
            get { return Path.Combine(AppDir, "played.raw"); }
        }

        public static string DataBaseDir
        {
            get { return Path.Combine(AppDir, "Resources", "DataBase"); }
        }
    }
}
