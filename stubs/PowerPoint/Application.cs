// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_SlideShowBeginEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowNextSlideEventHandler(SlideShowWindow Wn);
    public delegate void EApplication_SlideShowEndEventHandler(Presentation Pres);

    // The PowerPoint process: its open presentations and the slide-show events.
    public class Application
    {
        public event EApplication_SlideShowBeginEventHandler SlideShowBegin;
        public event EApplication_SlideShowNextSlideEventHandler SlideShowNextSlide;
        public event EApplication_SlideShowEndEventHandler SlideShowEnd;

        public Application() { Presentations = new Presentations(this); }

        public Presentations Presentations { get; }
        public string Version => "16.0";
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;

        // The most recently opened presentation that is still open.
        public Presentation ActivePresentation
        {
            get
            {
                if (Presentations.Count == 0) throw new COMException("No presentation is open.");
                return Presentations.List[Presentations.Count - 1];
            }
        }

        // Brings PowerPoint's window to the front: the host, which has it, does that.
        public event System.Action Activated;
        public void Activate() => Activated?.Invoke();

        public void Quit()
        {
            while (Presentations.Count > 0) Presentations.List[0].Close();
        }

        internal void OnBegin(SlideShowWindow w) => SlideShowBegin?.Invoke(w);
        internal void OnNext(SlideShowWindow w) => SlideShowNextSlide?.Invoke(w);
        // Once a show has ended, PowerPoint's window is the active one again.
        internal void OnEnd(Presentation p)
        {
            SlideShowEnd?.Invoke(p);
            Activate();
        }
    }
}
