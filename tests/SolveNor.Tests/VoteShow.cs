using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools.Ribbon;
using PowerPointHost;
using Tests.Shared;

namespace SolveNor.Tests
{
    /// <summary>
    /// The add-in in the host with a deck made by the ribbon's insert buttons, shown; votes through the vote bar.
    /// The install tree's Tool Kit is copied into the tree (the add-in's start starts it when none answers, its shutdown
    /// stops it); presses come from the device stand-in's file; with demo, demo mode's own keypads vote (DemoEnable).
    /// </summary>
    public class VoteShow : IDisposable
    {
        public static readonly string PressFile = Path.Combine(AddInTree.AppDir, "presses.txt");
        public readonly AddInHost Host = new AddInHost(AddInTree.AppDir);

        static VoteShow()
        {
            Environment.SetEnvironmentVariable("JALVEVIO_PRESS_FILE", PressFile);
            string from = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Tool Kit");
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string to = Path.Combine(AddInTree.AppDir, "Tool Kit", f.Substring(from.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
        }

        public VoteShow(bool demo, params string[] types)
        {
            File.WriteAllText(PressFile, "");
            Ui.Run(() => Host.Start());
            // The add-in's start has started it when none answered, maybe twice (its start-up requests and the ribbon's
            // timer each start one while none answers): the second one leaves within a second.
            Ui.WaitFor(ToolKitServes, 20000);
            System.Threading.Thread.Sleep(1500);
            Ui.WaitFor(ToolKitServes, 20000);
            GlobalInfo.sysConfig.DemoEnable = demo;
            // The new slides follow the last of the three blank ones.
            Ui.Run(() => Host.SelectSlide(Pres.Slides[3]));
            foreach (string t in types) Ui.Run(() => RibbonButton("btn" + t).PerformClick());
            Ui.Run(() => Pres.SlideShowSettings.Run());
        }

        // Asked directly: the add-in's ServerRequest starts a Tool Kit when none answers.
        static bool ToolKitServes()
        {
            try { return GlobalInfo.Servive.Request(new ProService.Param()).Pa.ContainsKey("BaseConnectOkIDs"); }
            catch { return false; }
        }

        static bool StopToolKit()
        {
            try { GlobalInfo.Servive.Request(new ProService.Param { Pa = { { "StopServer", "" } } }); }
            catch { }
            return false;
        }

        public Presentation Pres { get { return Host.Application.ActivePresentation; } }
        public FrmVoteBar Bar { get { return Host.AddIn.PPTShow.FrmVoteBar; } }
        public Response Res { get { return GlobalInfo.response; } }
        public Slide Shown { get { return Pres.SlideShowWindow.View.Slide; } }

        public RibbonButton RibbonButton(string name)
        {
            return HostRibbon.Button(Host, name);
        }

        // The host's Next button until the slide of that index shows.
        public void GoTo(int index)
        {
            while (Ui.Run(() => Shown.SlideIndex) != index) Ui.Run(() => Pres.SlideShowWindow.View.Next());
        }

        public void SetTags(params string[] nameValues)
        {
            Ui.Run(() => { for (int i = 0; i < nameValues.Length; i += 2) Shown.Tags.Add("ARS_" + nameValues[i], nameValues[i + 1]); });
        }

        // The vote bar's start/stop button.
        public void StartStop(bool start)
        {
            Ui.Run(() => Bar.tsbVoteStart.PerformClick());
            Ui.WaitFor(() => Bar.IsVoteStart == start);
        }

        // Keypad presses through the device stand-in, until the add-in has counted keypads answers.
        public void Press(int keypads, params string[] lines)
        {
            File.AppendAllText(PressFile, string.Join("\n", lines) + "\n");
            Ui.WaitFor(() => Res.ResponseDataList.Count == keypads && File.ReadAllText(PressFile).Length == 0, 15000);
            System.Threading.Thread.Sleep(500);
        }

        public string Label(string name)
        {
            return Ui.Run(() => Shown.Shapes[name].TextFrame.TextRange.Text);
        }

        public DataTable Rows(string sql)
        {
            return Ui.Run(() => GlobalInfo.DBOperation.GetDataSet(sql, Shown.SlideID.ToString()).Tables[0]);
        }

        public void Dispose()
        {
            try { Ui.Run(() => { if (Pres.SlideShowWindow != null) Pres.SlideShowWindow.View.Exit(); }); }
            finally
            {
                GlobalInfo.sysConfig.DemoEnable = false;
                Ui.Run(() => Host.Stop());
                // A second Tool Kit that the start started late (on a busy machine) takes the service over once the
                // first has stopped: it is stopped too.
                DateTime late = DateTime.Now.AddSeconds(5);
                Ui.WaitFor(() => !ToolKitServes() || (DateTime.Now > late && StopToolKit()), 20000);
            }
        }
    }
}
