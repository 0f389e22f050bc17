// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Presentation
    {
        readonly string untitledName;
        string path;
        internal int NextSlideID = 256;

        internal Presentation(Application app, string untitledName)
        {
            Application = app;
            this.untitledName = untitledName;
            Slides = new Slides(this);
            SlideShowSettings = new SlideShowSettings(this);
            Design = new Design(SlideMaster);
        }

        internal Application Application { get; }
        public Slides Slides { get; }
        public Tags Tags { get; } = new Tags();
        public Master SlideMaster { get; } = new Master();
        internal Design Design;
        public SlideShowSettings SlideShowSettings { get; }

        // Null while no slide show of this presentation runs.
        public SlideShowWindow SlideShowWindow { get; internal set; }

        // The file path once saved or opened; the "PresentationN" name before, as PowerPoint gives.
        public string FullName { get => path ?? untitledName; internal set => path = value; }
        public string Name => FullName.Substring(FullName.LastIndexOfAny(new[] { '/', '\\' }) + 1);

        // A running show ends first, as in PowerPoint.
        public void Close()
        {
            SlideShowWindow?.View.Exit();
            Application.Presentations.List.Remove(this);
        }

        // Like PowerPoint's Save of a saved or opened file (a new one needs SaveAs first).
        public void Save() => PresentationFile.Write(this, path);

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
        {
            PresentationFile.Write(this, FileName);
            FullName = FileName;
        }

        public void SaveCopyAs(string FileName, PpSaveAsFileType FileFormat = PpSaveAsFileType.ppSaveAsDefault, MsoTriState EmbedTrueTypeFonts = MsoTriState.msoTriStateMixed)
            => PresentationFile.Write(this, FileName);
    }
}
