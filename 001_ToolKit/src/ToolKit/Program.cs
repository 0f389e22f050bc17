/*
 * Acts as the entry point. It keeps a single instance through a locked temp file, asks an already
 * running instance to show itself, and otherwise creates the SDK and main form and runs the
 * message loop. Static SDK and MainForm give other forms access to them. TryGetFont and Delay are
 * shared helpers.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ProService;

namespace ToolKit
{
    public static class Program
    {
        /// <summary>
        /// 服务名，插件按键盘类型请求 "ToolKitArsSev"
        /// </summary>
        public const string ServiceName = "ToolKitArsSev";

        /// <summary>
        /// 后台运行：由插件以参数 RunBack 启动，窗口隐藏，关闭时只隐藏
        /// </summary>
        public static bool RunBack { get; set; }

        public static MySDK SDK { get; private set; }

        public static FrmMain MainForm { get; private set; }

        /// <summary>
        /// Held in a static field, so the stream and its lock stay open for the whole process.
        /// </summary>
        private static FileStream InstanceLock;

        [STAThread]
        static void Main(string[] args)
        {
            // The "RunBack" argument is matched without regard to case.
            RunBack = args.Contains("RunBack", StringComparer.OrdinalIgnoreCase);

            // 只运行一个实例：临时文件夹中的锁文件由运行的实例锁住直到退出（Mono 的命名 Mutex 只在本进程内有效）；
            // 已有实例时本实例退出，手动启动的先让它显示出来（它可能还在启动，服务稍后才应答）
            InstanceLock = new FileStream(Path.Combine(Path.GetTempPath(), ServiceName + ".lock"), FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                // FileShare.ReadWrite lets a second process open the file, so it is Lock on the
                // first byte that throws IOException while another instance holds it.
                InstanceLock.Lock(0, 1);
            }
            catch (IOException)
            {
                // A manual start tries up to 100 times, 100 ms apart (about 10 s), because the
                // running instance's service may not answer yet. A background start just exits.
                if (!RunBack)
                    for (int i = 0; i < 100; i++)
                        try
                        {
                            MyService.GetService(ServiceName).Request(new Param { Pa = { { "ShowToolKit", "" } } });
                            break;
                        }
                        catch
                        {
                            Thread.Sleep(100);
                        }
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        public static FrmMain CreateMainForm()
        {
            // The SDK must exist before FrmMain, because the form's load code subscribes to
            // Program.SDK events.
            SDK = new MySDK();
            MainForm = new FrmMain();
            return MainForm;
        }

        /// <summary>
        /// 列表中第一个已安装的字体，大小和样式不变；都没有时返回原字体
        /// </summary>
        public static Font TryGetFont(Font current, string[] familyNames)
        {
            // The first installed family in list order wins, matched by exact name; a new Font is
            // returned only on a match.
            foreach (string name in familyNames)
                if (FontFamily.Families.Any(f => f.Name == name))
                    return new Font(name, current.Size, current.Style);
            return current;
        }

        /// <summary>
        /// 等待指定毫秒，期间继续处理窗口消息
        /// </summary>
        public static void Delay(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                // DoEvents keeps the UI responsive, so other event handlers can run during the
                // wait; Sleep(1) avoids a busy spin.
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }
    }
}
