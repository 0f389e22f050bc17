/*
 * Reads the keypad model, the allowed keypad-number range and the participant count from the
 * Device section of the system INI file once, in the constructor, and afterwards only tests keypad
 * IDs against that range. The connection passed in is only stored.
 */
using System;
using System.Collections.Generic;
using GeneralLib;

namespace SolveNor
{
    /// <summary>
    /// 键盘型号与键盘编号范围，读自 System.ini [Device]
    /// </summary>
    public class HardwareManageARS
    {
        BaseConnect baseConnect;

        public string KeyModel { get; private set; }

        /// <summary>
        /// 键盘编号范围，如 "1-100" 或 "1-5,8,10-12"；空为不限
        /// </summary>
        public string RangeOfKey { get; private set; }

        /// <summary>
        /// 参与人数
        /// </summary>
        public int PersonNum { get; private set; }

        public HardwareManageARS(BaseConnect baseConnect)
        {
            this.baseConnect = baseConnect;
            INIControl ini = INIControl.GetInstances(GlobalInfo.SYSTEM_CONFIG_PATH);
            KeyModel = ini.ReadString("Device", "KeyModel", SystemConfig.KeypadType);
            RangeOfKey = ini.ReadString("Device", "RangeOfKey", "1-100");
            int n;
            // A PersonNum that is missing or does not parse as an int, such as "abc", becomes 100.
            PersonNum = int.TryParse(ini.ReadString("Device", "PersonNum", "100"), out n) ? n : 100;
        }

        public bool JudgeKeypadRangeSet(string keyId)
        {
            if (RangeOfKey.Trim().Length == 0) return true;
            int id;
            if (!int.TryParse(keyId, out id)) return false;
            // Each comma part is a single number or "a-b"; e.g. with "1-5,8,10-12", "9" passes no
            // part and gives false, "11" passes the third, a non-numeric keyId is refused at once,
            // a part whose start doesn't parse is skipped, and "7-x" counts as 7 alone.
            foreach (string part in RangeOfKey.Split(','))
            {
                string[] ab = part.Split('-');
                int a, b;
                if (!int.TryParse(ab[0].Trim(), out a)) continue;
                if (ab.Length < 2 || !int.TryParse(ab[1].Trim(), out b)) b = a;
                if (id >= a && id <= b) return true;
            }
            return false;
        }
    }
}
