/*
 * Appends timestamped DEBUG and ERROR lines to a file named by the current date in the directory
 * taken from LogFile, and can also show errors in a message box. Every entry goes through Write,
 * which serializes appends with a lock and swallows any failure, so Write itself never throws.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace GeneralLib
{
    /// <summary>
    /// 系统日志：追加写入 LogFile 所在目录下的当天日志文件
    /// </summary>
    public static class SystemLog
    {
        private static readonly object locker = new object();

        /// <summary>
        /// 日志目录（以分隔符结尾）或日志文件路径；文件名由日期决定
        /// </summary>
        public static string LogFile { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public static void WriteDebug(string msg)
        {
            Write("DEBUG " + msg);
        }

        public static void WriterLog(Exception ex, string msg)
        {
            WriterLog(ex, false, msg);
        }

        /// <summary>
        /// show 为 true 时同时弹框提示
        /// </summary>
        public static void WriterLog(Exception ex, bool show = false, string msg = "")
        {
            // The file gets the whole exception, including its stack trace, while the box shows
            // only the message.
            Write("ERROR " + (string.IsNullOrEmpty(msg) ? "" : msg + " ") + ex);
            if (show) MessageBox.Show((string.IsNullOrEmpty(msg) ? "" : msg + "\r\n") + ex.Message);
        }

        private static void Write(string text)
        {
            try
            {
                // 路径保留反斜杠（运行时 MONO_IOMAP 处理），所以两种分隔符都认
                string dir = LogFile ?? "";
                // Everything after the last separator is dropped, so a directory path ending in a
                // separator and a file path in that folder log to the same place. A value with no
                // separator yields "", and the file lands in the working directory.
                dir = dir.Substring(0, dir.LastIndexOfAny(new[] { '\\', '/' }) + 1);
                if (dir.Length > 0) Directory.CreateDirectory(dir);
                lock (locker)
                    File.AppendAllText(dir + DateTime.Now.ToString("yyyyMMdd") + ".log",
                        DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine);
            }
            catch { }
        }
    }
}
