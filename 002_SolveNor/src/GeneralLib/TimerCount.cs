/*
 * Waits in 1 ms sleeps while pumping the message loop so the UI keeps repainting. Events handled
 * during the wait can re-enter the calling code.
 */
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace GeneralLib
{
    public static class TimerCount
    {
        /// <summary>
        /// 等待 ms 毫秒，期间处理消息循环，窗体可以重绘
        /// </summary>
        public static void Delay(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }
    }
}
