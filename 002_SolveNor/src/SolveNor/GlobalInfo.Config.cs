using System;

namespace SolveNor
{
    public partial class GlobalInfo
    {
        // Default response time of a new timer label, in seconds; 0 shows "00:30".
        public static int DefaultTime = 0;

        // A value of section [Config] in System.ini, "" when absent ("1" = on).
        public static string GetConfig(ConfigKey key)
        {
            try
            {
                return GeneralLib.INIControl.GetInstances(SYSTEM_CONFIG_PATH).ReadString("Config", key.ToString(), "") ?? "";
            }
            catch (Exception ex)
            {
                GeneralLib.SystemLog.WriterLog(ex, "");
                return "";
            }
        }
    }
}
