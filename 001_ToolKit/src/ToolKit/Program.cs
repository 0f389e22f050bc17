using System;
using System.Drawing;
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

        [STAThread]
        static void Main(string[] args)
        {
            RunBack = args.Contains("RunBack", StringComparer.OrdinalIgnoreCase);

            // 只运行一个实例：已有实例应答时，手动启动的让它显示出来
            try
            {
                Param p = new Param();
                if (!RunBack)
                    p.Pa.Add("ShowToolKit", "");
                MyService.GetService(ServiceName).Request(p);
                return;
            }
            catch
            {
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(CreateMainForm());
        }

        public static FrmMain CreateMainForm()
        {
            SDK = new MySDK();
            MainForm = new FrmMain();
            return MainForm;
        }

        /// <summary>
        /// 列表中第一个已安装的字体，大小和样式不变；都没有时返回原字体
        /// </summary>
        public static Font TryGetFont(Font current, string[] familyNames)
        {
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
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }
    }
}
