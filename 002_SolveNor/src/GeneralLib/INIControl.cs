/*
 * Reads and writes key=value settings in an INI file using plain text handling. GetInstances
 * returns one shared instance per path, comparing paths ignoring case, and each instance locks
 * itself so reads and rewrites of its file do not interleave within the process. Every call
 * rereads the whole file as UTF-8; Find locates the key's line by section and key, and WriteValue
 * then rewrites the file in full.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GeneralLib
{
    /// <summary>
    /// 普通 INI 文件读写，每个路径一个实例；每次读写都直接访问文件，其他程序的修改即时可见
    /// </summary>
    public class INIControl
    {
        /// <summary>
        /// Shared by all callers, so lookups and inserts are done under a lock on the dictionary
        /// itself.
        /// </summary>
        private static readonly Dictionary<string, INIControl> instances = new Dictionary<string, INIControl>(StringComparer.OrdinalIgnoreCase);
        private readonly string path;

        private INIControl(string iniPath)
        {
            path = iniPath;
        }

        public static INIControl GetInstances(string iniPath)
        {
            lock (instances)
            {
                INIControl ini;
                if (!instances.TryGetValue(iniPath, out ini))
                    instances[iniPath] = ini = new INIControl(iniPath);
                return ini;
            }
        }

        /// <summary>
        /// 节和键不区分大小写；没有该键时返回 def
        /// </summary>
        public string ReadString(string section, string key, string def)
        {
            lock (this)
            {
                List<string> lines = ReadLines();
                int idx = Find(lines, section, key);
                return idx < 0 ? def : Value(lines[idx]);
            }
        }

        /// <summary>
        /// 写入键值，没有文件、节或键时创建
        /// </summary>
        public void WriteValue(string section, string key, string value)
        {
            lock (this)
            {
                List<string> lines = ReadLines();
                // The key is written as the caller spells it, so a key found ignoring case has its
                // whole line replaced with the new spelling.
                string line = key + "=" + value;
                int idx = Find(lines, section, key);
                if (idx >= 0)
                    lines[idx] = line;
                else
                {
                    int sec = lines.FindIndex(o => IsSection(o, section));
                    if (sec < 0)
                    {
                        // A missing section is appended at the end of the file with the key
                        // beneath it.
                        lines.Add("[" + section + "]");
                        lines.Add(line);
                    }
                    else
                    {
                        // 插在该节最后一个非空行之后
                        int end = sec + 1;
                        while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
                        while (end > sec + 1 && lines[end - 1].Trim().Length == 0) end--;
                        // For the lines "[A]", "x=1", "", "[B]", end first stops at "[B]" (index
                        // 3), then backs over the blank line to 2, so the new key lands right
                        // after x=1.
                        lines.Insert(end, line);
                    }
                }
                // An I/O error here propagates to the caller; the lock is released as the
                // exception leaves.
                File.WriteAllLines(path, lines, Encoding.UTF8);
            }
        }

        private List<string> ReadLines()
        {
            // A missing file reads as no lines, so ReadString returns def and WriteValue creates
            // the file.
            return File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
        }

        private static bool IsSection(string line, string section)
        {
            string s = line.Trim();
            // Spaces inside the brackets are ignored, so "[ Main ]" matches "main".
            return s.StartsWith("[") && s.EndsWith("]") && string.Equals(s.Substring(1, s.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// 键所在行号，没有时 -1
        /// </summary>
        private static int Find(List<string> lines, string section, string key)
        {
            bool inSec = false;
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                // Any line starting with "[" switches the current section, so keys above the first
                // header are never found. Lines starting with ";" are skipped as comments.
                if (s.StartsWith("[")) inSec = IsSection(s, section);
                else if (inSec && !s.StartsWith(";"))
                {
                    int eq = s.IndexOf('=');
                    // eq > 0 skips lines with nothing before '='. When a key repeats, the first
                    // matching line wins.
                    if (eq > 0 && string.Equals(s.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
                }
            }
            return -1;
        }

        private static string Value(string line)
        {
            // Everything after the first '=' is the value, so "a=b=c" reads as "b=c".
            string v = line.Substring(line.IndexOf('=') + 1).Trim();
            // 与 GetPrivateProfileString 一样去掉成对的引号
            if (v.Length > 1 && v[0] == '"' && v[v.Length - 1] == '"') v = v.Substring(1, v.Length - 2);
            return v;
        }
    }
}
