/*
 * Keeps two flat text tables, one for the chosen language and one for the default, each loaded
 * from a language XML file. Load flattens every Section/Item pair into a case-insensitive
 * "Name/Key" entry. ReadString checks the chosen table first, then the default table, and finally
 * returns the caller's value. Each Load call replaces its whole table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace SolveNor
{
    /// <summary>
    /// 语言表：先查所选语言，再查默认语言（English），都没有时用调用者给的默认值。
    /// 文件格式：&lt;Language&gt;&lt;Section Name="节"&gt;&lt;Item Key="键"&gt;文本&lt;/Item&gt;&lt;/Section&gt;&lt;/Language&gt;
    /// </summary>
    public class TorteNixLPT
    {
        Dictionary<string, string> lang = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, string> langDef = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public void LoadLanguage(string xmlFile) { lang = Load(xmlFile); }

        public void LoadLanguageDef(string xmlFile) { langDef = Load(xmlFile); }

        public string ReadString(string section, string key, string def)
        {
            string v;
            string k = section + "/" + key;
            // For example, ReadString("Main", "Title", "x") looks up "Main/Title"; when both
            // tables hold that key, the chosen language wins.
            if (lang.TryGetValue(k, out v) || langDef.TryGetValue(k, out v)) return v;
            return def;
        }

        static Dictionary<string, string> Load(string xmlFile)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // A missing file gives an empty table, so lookups fall through to the next source
            // instead of throwing.
            if (!File.Exists(xmlFile)) return dic;
            XmlDocument doc = new XmlDocument();
            using (Stream st = File.OpenRead(xmlFile)) doc.Load(st);
            foreach (XmlElement sec in doc.DocumentElement.SelectNodes("Section"))
                foreach (XmlElement item in sec.SelectNodes("Item"))
                    dic[sec.GetAttribute("Name") + "/" + item.GetAttribute("Key")] = item.InnerText;
            return dic;
        }
    }
}
