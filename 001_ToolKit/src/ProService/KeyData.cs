/*
 * A serializable record of one keypad press, with Speed in seconds since voting started.
 */
using System;

namespace ProService
{
    /// <summary>
    /// 一次键盘按键：键盘编号、按键值、从投票开始到按键的秒数
    /// </summary>
    [Serializable]
    public class KeyData
    {
        public string KeyID { get; set; }
        public string KeyValue { get; set; }
        public double Speed { get; set; }
    }
}
