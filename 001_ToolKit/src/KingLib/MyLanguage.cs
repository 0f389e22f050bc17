/*
 * Loads UI text for WinForms forms from UTF-8, INI-style .lan files in the Language folder beside
 * the executable. The selected language name is read into LanCfg when the class is first used, and
 * is written back only by SaveLanCfg. InitLan reads the section named after the form in the chosen
 * file and applies the form title. It then walks child controls, grid and list columns, and
 * tool-strip items recursively, matching entries by Name. A second section, named after a text
 * class, fills that class's public static fields. Any name without an entry keeps its designer
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace KingLib
{
    /// <summary>
    /// 界面语言：Language 文件夹中每个 "语言名.lan" 文件是一种语言，[窗体名] 段中 "控件名=文字"（"窗体名=标题"），
    /// [类名] 段中 "静态成员名=文字"；选择的语言保存在 Language\LanCfg.ini。
    /// </summary>
    public static class MyLanguage
    {
        private static readonly string LanDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Language");
        private static readonly string CfgPath = Path.Combine(LanDir, "LanCfg.ini");

        /// <summary>
        /// Static initializers run in declaration order, so LanDir and CfgPath must stay above this
        /// line, because LoadLanCfg reads both.
        /// </summary>
        public static LanConfig LanCfg = LoadLanCfg();

        public static string[] GetLanNames()
        {
            if (!Directory.Exists(LanDir))
                return new string[0];
            // Names are file names without the .lan extension, sorted; for example, English.lan
            // and Chinese.lan give [Chinese, English]. A missing folder yields an empty array
            // instead of an exception.
            return Directory.GetFiles(LanDir, "*.lan").Select(Path.GetFileNameWithoutExtension).OrderBy(o => o).ToArray();
        }

        private static LanConfig LoadLanCfg()
        {
            LanConfig cfg = new LanConfig();
            if (File.Exists(CfgPath))
                cfg.SelectLanName = ReadSection(CfgPath, "Language").TryGetValue("SelectLanName", out string name) ? name : null;
            if (string.IsNullOrEmpty(cfg.SelectLanName))
                cfg.SelectLanName = GetLanNames().FirstOrDefault() ?? "";
            return cfg;
        }

        public static void SaveLanCfg()
        {
            Directory.CreateDirectory(LanDir);
            // Rewrites the whole file in the format ReadSection parses, so any other keys or
            // sections it held are lost.
            File.WriteAllText(CfgPath, "[Language]\r\nSelectLanName=" + LanCfg.SelectLanName + "\r\n", Encoding.UTF8);
        }

        /// <summary>
        /// 按选择的语言设置 ctl 的标题及其子控件、菜单项、表格和列表列的文字（lstRemove 中的控件除外），并填写 lanText 类的静态文字
        /// </summary>
        public static void InitLan(Control ctl, List<Control> lstRemove, object lanText)
        {
            string file = Path.Combine(LanDir, LanCfg.SelectLanName + ".lan");
            // Without a file for the selected language, the form keeps its designer texts and
            // lanText is left untouched.
            if (!File.Exists(file))
                return;
            Dictionary<string, string> texts = ReadSection(file, ctl.Name);
            // The form's own entry uses its Name as the key, so 'FrmKeypadTest=Keypad test' in
            // [FrmKeypadTest] sets the title.
            if (texts.TryGetValue(ctl.Name, out string title))
                ctl.Text = title;
            SetControlText(ctl, texts, lstRemove ?? new List<Control>());

            if (lanText != null)
            {
                Type t = lanText.GetType();
                foreach (KeyValuePair<string, string> kv in ReadSection(file, t.Name))
                {
                    // Only public static fields are matched, and keys with no such field are
                    // ignored; this second section is read by reparsing the file.
                    FieldInfo fi = t.GetField(kv.Key, BindingFlags.Public | BindingFlags.Static);
                    if (fi != null)
                        fi.SetValue(null, kv.Value);
                }
            }
        }

        private static void SetControlText(Control ctl, Dictionary<string, string> texts, List<Control> lstRemove)
        {
            foreach (Control c in ctl.Controls)
            {
                // An excluded control is skipped together with all its descendants, because the
                // recursion below is never reached for it.
                if (lstRemove.Contains(c))
                    continue;
                if (texts.TryGetValue(c.Name, out string text))
                    c.Text = text;
                if (c is DataGridView)
                    foreach (DataGridViewColumn col in (c as DataGridView).Columns)
                        if (texts.TryGetValue(col.Name, out text))
                            col.HeaderText = text;
                if (c is ListView)
                    foreach (ColumnHeader col in (c as ListView).Columns)
                        if (texts.TryGetValue(col.Name, out text))
                            col.Text = text;
                SetControlText(c, texts, lstRemove);
            }
            // This is checked on the control being walked, so a ToolStrip or MenuStrip, whether
            // the root or a child reached by recursion, gets its items renamed, including nested
            // drop-downs.
            if (ctl is ToolStrip)
                SetItemText((ctl as ToolStrip).Items, texts);
        }

        private static void SetItemText(ToolStripItemCollection items, Dictionary<string, string> texts)
        {
            foreach (ToolStripItem item in items)
            {
                if (texts.TryGetValue(item.Name, out string text))
                    item.Text = text;
                if (item is ToolStripDropDownItem)
                    SetItemText((item as ToolStripDropDownItem).DropDownItems, texts);
            }
        }

        private static Dictionary<string, string> ReadSection(string file, string section)
        {
            Dictionary<string, string> res = new Dictionary<string, string>();
            string cur = null;
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                // A header line such as '[FrmMain]' switches the current section; key lines before
                // any header or in other sections are skipped.
                if (line.StartsWith("[") && line.TrimEnd().EndsWith("]"))
                    cur = line.TrimEnd().Substring(1, line.TrimEnd().Length - 2);
                else if (cur == section && line.Contains("="))
                    res[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
            }
            return res;
        }
    }
}
