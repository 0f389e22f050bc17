/*
 * Holds the add-in's system settings, starting from the defaults in the field initializers.
 * iniSystemInfo overwrites each setting from the INI file at GlobalInfo.SYSTEM_CONFIG_PATH, using
 * the System, Sound and Vote sections. Each read passes the current value as its default, so a
 * missing key keeps that value. It also writes the font name and language name into GlobalInfo.
 */
using System;
using GeneralLib;

namespace SolveNor
{
    /// <summary>
    /// 系统设置，读自 System.ini
    /// </summary>
    public class SysConfig
    {
        public int AddType = 0;
        public bool DemoEnable = false;
        public string RemontControl = "";
        public bool BackgSoundEnabled = false;
        public string BackgSoundPath = "Back.wav";
        public bool PressSoundEnabled = true;
        public string PressSoundPath = "Vote.wav";
        public bool AutoVoteOnShowSlide = false;
        public int AutoPageWaitTime = 3;
        public bool IsAutoPageAllVoted = false;
        public bool IsAutoPageTimeOut = false;
        public bool ChartAlwaysShowWindow = false;

        public void iniSystemInfo()
        {
            INIControl ini = INIControl.GetInstances(GlobalInfo.SYSTEM_CONFIG_PATH);
            AddType = ReadInt(ini, "System", "AddType", AddType);
            // A flag turns true only when its key parses to exactly 1: "2" gives false, while
            // unparseable text such as "yes" keeps the current value.
            DemoEnable = ReadInt(ini, "System", "DemoEnable", DemoEnable ? 1 : 0) == 1;
            RemontControl = ini.ReadString("System", "RemontControl", RemontControl);
            GlobalInfo.SysFontName = ini.ReadString("System", "FontName", GlobalInfo.SysFontName);
            // Without a SysLanguage object, the Language key is not read at all.
            if (GlobalInfo.SysLanguage != null)
                GlobalInfo.SysLanguage.LanguageName = ini.ReadString("System", "Language", GlobalInfo.SysLanguage.LanguageName);
            BackgSoundEnabled = ReadInt(ini, "Sound", "BackgSoundEnabled", BackgSoundEnabled ? 1 : 0) == 1;
            BackgSoundPath = ini.ReadString("Sound", "BackgSoundPath", BackgSoundPath);
            PressSoundEnabled = ReadInt(ini, "Sound", "PressSoundEnabled", PressSoundEnabled ? 1 : 0) == 1;
            PressSoundPath = ini.ReadString("Sound", "PressSoundPath", PressSoundPath);
            AutoVoteOnShowSlide = ReadInt(ini, "Vote", "AutoVoteOnShowSlide", AutoVoteOnShowSlide ? 1 : 0) == 1;
            AutoPageWaitTime = ReadInt(ini, "Vote", "AutoPageWaitTime", AutoPageWaitTime);
            IsAutoPageAllVoted = ReadInt(ini, "Vote", "IsAutoPageAllVoted", IsAutoPageAllVoted ? 1 : 0) == 1;
            IsAutoPageTimeOut = ReadInt(ini, "Vote", "IsAutoPageTimeOut", IsAutoPageTimeOut ? 1 : 0) == 1;
            ChartAlwaysShowWindow = ReadInt(ini, "Vote", "ChartAlwaysShowWindow", ChartAlwaysShowWindow ? 1 : 0) == 1;
        }

        static int ReadInt(INIControl ini, string section, string key, int def)
        {
            int v;
            // A missing key comes back as def's own text and parses back to def; text like "abc"
            // or "3.5" fails TryParse and also gives def.
            return int.TryParse(ini.ReadString(section, key, def.ToString()), out v) ? v : def;
        }
    }
}
