/*
 * Holds the UI message strings as public static fields with Chinese defaults. MyLanguage.InitLan
 * overwrites every field whose exact name appears as a key in a language file's [LanText] section;
 * fields without a key keep their defaults. Code reads these fields at the moment it uses them, so
 * text read before InitLan runs is the default.
 */
namespace ToolKit
{
    /// <summary>
    /// 程序中用到的提示文字，由 MyLanguage.InitLan 按所选语言填写（语言文件的 [LanText] 段）
    /// </summary>
    public class LanText
    {
        /// <summary>
        /// Field names are the file keys as written, so renaming a field orphans its existing
        /// entries in every .lan file.
        /// </summary>
        public static string ConnectIsColse = "连接已关闭";
        public static string ConnectIsLost = "连接已断开";
        public static string BaseIsConnecting = "正在连接...";
        public static string TxtHeadBase = "基站 ";
        public static string TxtFootIsConnect = " 已连接";
        public static string tssBaseChannel = "频点：";
        public static string tssKeypadZone = "键盘范围：";
        public static string MsgBaseNotConnect = "基站没有连接！";
        public static string KeyInfoKeyID = "键盘编号";
        public static string KeyInfoHSerial = "硬件序列号";
        public static string KeyInfoOffTime = "关机时间";
        public static string KeyInfoHModel = "硬件型号";
        public static string KeyInfoHVer = "硬件版本";
        public static string KeyInfoSVer = "软件版本";
        public static string HelpMouseMove = "【帮助】将鼠标移至不同的设置框内可显示对应功能的帮助。";
        public static string HelpBaseRadioButton = "【帮助】选择要查看和设置的基站。绿色为已连接，红色为未连接。";
        public static string HelpBaseConnect = "【帮助】选择串口并输入基站编号后重新连接。";
        public static string HelpBaseID = "【帮助】双击编号可修改基站编号（1-32）。";
        public static string HelpBaseChannel = "【帮助】双击频点可修改基站频点（1-80）。";
        public static string HelpBuzzerMode = "【帮助】设置键盘按键时蜂鸣器是否发声。";
        public static string HelpKeypadZone = "【帮助】双击编号可修改基站接收的键盘编号范围（1-9999）。";
        public static string HelpKeypadIDWrite = "【帮助】开始写编号后，依次按键盘上的按键，键盘得到新编号，编号自动加一。";
        public static string HelpKeypadInfo = "【帮助】开始读键盘信息后，按键盘上的按键显示该键盘的信息。";
        public static string HelpKeypadPowerOff = "【帮助】遥控关闭所有开着的键盘。";
        public static string HelpKeypadTest = "【帮助】在键盘测试窗口中显示各键盘的按键。";
    }
}
