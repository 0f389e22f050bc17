/*
 * Passes a text command to another running process by finding its main window and sending it a
 * WM_COPYDATA message. SendMsgKey looks the process up by name on each call, copies the text as
 * null-terminated UTF-16 into unmanaged memory, points a COPYDATASTRUCT at it, and frees the
 * memory after the send returns. Failures are logged, not thrown.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

namespace GeneralLib
{
    /// <summary>
    /// 向热键助手程序 HotKeyServer 发送命令（WM_COPYDATA 发到其主窗口）
    /// </summary>
    public static class SendMsg
    {
        private const int WM_COPYDATA = 0x004A;

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// HotKeyServer 没有运行时什么也不做，只记日志
        /// </summary>
        public static void SendMsgKey(string key)
        {
            try
            {
                // Only a process with a main window can receive the message; the first such
                // process found is used.
                Process p = Array.Find(Process.GetProcessesByName("HotKeyServer"), o => o.MainWindowHandle != IntPtr.Zero);
                if (p == null)
                {
                    SystemLog.WriteDebug("SendMsgKey " + key + ": HotKeyServer not running");
                    return;
                }
                // The terminator is included in cbData so the receiver can read the bytes as a
                // null-terminated string.
                byte[] data = Encoding.Unicode.GetBytes(key + "\0");
                IntPtr buf = Marshal.AllocHGlobal(data.Length);
                try
                {
                    Marshal.Copy(data, 0, buf, data.Length);
                    COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = IntPtr.Zero, cbData = data.Length, lpData = buf };
                    // SendMessage blocks until the receiver has handled the message, which is why
                    // the buffer can be freed right after the call returns.
                    SendMessage(p.MainWindowHandle, WM_COPYDATA, IntPtr.Zero, ref cds);
                }
                finally
                {
                    Marshal.FreeHGlobal(buf);
                }
            }
            catch (Exception ex)
            {
                SystemLog.WriterLog(ex, "SendMsgKey " + key);
            }
        }
    }
}
