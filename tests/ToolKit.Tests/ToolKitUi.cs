using System.Windows.Forms;
using Tests.Shared;

namespace ToolKit.Tests
{
    public static class ToolKitUi
    {
        /// <summary>Starts the ToolKit as Program does (SDK, FrmMain, Load, Shown) on the UI thread.</summary>
        public static FrmMain Start(bool runBack, string baseIds = "")
        {
            // A hidden Tool Kit left by the add-in's tests (they start real ones) is asked to stop until none answers.
            try
            {
                for (int i = 0; i < 50; i++)
                {
                    ProService.MyService.GetService(Program.ServiceName).Request(new ProService.Param { Pa = { { "StopServer", "" } } });
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
            }
            Program.RunBack = runBack;
            FrmMain f = Ui.Run(() => { FrmMain m = Program.CreateMainForm(); m.Show(); return m; });
            Ui.Run(() =>
            {
                Ui.Get<TextBox>(f, "txtConnectBaseID").Text = baseIds;
                Ui.Call(f, "btnConnect_Click");
            });
            Ui.WaitFor(() => Program.SDK.BaseConnectOkIDs() != "");
            return f;
        }

        public static void Exit(FrmMain f)
        {
            // Closes the window, and the device as the process exit would.
            Ui.Run(() => { Program.RunBack = false; f.Close(); Program.SDK.BaseDisConnect(); });
        }
    }
}
