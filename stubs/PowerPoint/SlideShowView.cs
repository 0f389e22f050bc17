// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.PowerPoint
{
    // Moves through the show; each move raises SlideShowNextSlide, leaving it raises SlideShowEnd.
    public class SlideShowView
    {
        readonly SlideShowWindow window;
        Slides Slides => window.Presentation.Slides;

        internal SlideShowView(SlideShowWindow window)
        {
            this.window = window;
            if (Slides.Count == 0) throw new COMException("The presentation has no slides.");
            Slide = Slides[window.Presentation.SlideShowSettings.StartingSlide];
        }

        public Slide Slide { get; private set; }

        // Past the last slide the show ends.
        public void Next()
        {
            if (Slide.SlideIndex < Slides.Count) GotoSlide(Slide.SlideIndex + 1);
            else Exit();
        }

        public void Previous()
        {
            if (Slide.SlideIndex > 1) GotoSlide(Slide.SlideIndex - 1);
        }

        public void GotoSlide(int Index)
        {
            Slide = Slides[Index];
            window.Presentation.Application.OnNext(window);
        }

        public void Exit()
        {
            var p = window.Presentation;
            if (p.SlideShowWindow != window) return;
            p.SlideShowWindow = null;
            p.Application.OnEnd(p);
        }
    }
}
