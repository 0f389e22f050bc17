using System;
using System.IO;
using Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Win32;
using SolveNor;

namespace PowerPointHost
{
    // Loads the add-in as PowerPoint with VSTO would; the host window and the tests use it.
    public class AddInHost : IServiceProvider
    {
        public const string AddInName = "SolveNor";

        // appDir: the install tree (APP_DIR); by default the folder above this program's.
        public AddInHost(string appDir = null)
        {
            AppDir = Path.GetFullPath(appDir ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        }

        public string AppDir { get; }
        public Application Application { get; private set; }
        public Factory Factory { get; private set; }
        public TorteNixARSAddIn AddIn { get; private set; }
        public RibbonBase[] Ribbons { get; private set; } = new RibbonBase[0];

        // The value VSTO's installer writes; GlobalInfo.GetAppWorkDir reads APP_DIR from it.
        public static void WriteManifest(string appDir)
        {
            using (RegistryKey k = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Office\\PowerPoint\\Addins\\" + AddInName))
            {
                k.SetValue("Manifest", Path.Combine(appDir, AddInName, AddInName + ".vsto") + "|vstolocal");
            }
        }

        // file: a stand-in presentation file to open; without one a new presentation with three blank slides.
        public void Start(string file = null)
        {
            WriteManifest(AppDir);
            User32.Windows.Install();
            Application = new Application();
            if (!string.IsNullOrEmpty(file))
                Application.Presentations.Open(Path.GetFullPath(file));
            else
            {
                Presentation p = Application.Presentations.Add();
                for (int i = 1; i <= 3; i++) p.Slides.Add(i, PpSlideLayout.ppLayoutBlank);
            }
            Factory = new Factory();
            AddIn = new TorteNixARSAddIn(Factory, this);
            Ribbons = AddInRunner.Start(AddIn);
            Presentation pres = Application.ActivePresentation;
            if (pres.Slides.Count > 0) SelectSlide(pres.Slides[1]);
        }

        // PowerPoint's current slide (the first of a presentation opened or made, then the one picked) is the add-in's edit slide.
        public void SelectSlide(Slide slide)
        {
            slide.Select();
            AddIn.PPTEdit.SlideEdit = slide;
        }

        public void Stop()
        {
            if (AddIn == null) return;
            AddInRunner.Stop(AddIn);
            AddIn = null;
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Application) ? Application : null;
        }
    }
}
