namespace SolveNor
{
    /// <summary>
    /// 设备配置：键盘型号读自 System.ini [Device] KeypadType
    /// </summary>
    public static class SystemConfig
    {
        public static string KeypadType { get; set; } = "M52Plus";
    }
}
