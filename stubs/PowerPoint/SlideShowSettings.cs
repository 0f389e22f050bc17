// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class SlideShowSettings
    {
        readonly Presentation pres;
        internal SlideShowSettings(Presentation pres) { this.pres = pres; }

        // The slide a show starts on.
        public int StartingSlide { get; set; } = 1;

        // The host starts a show here: SlideShowBegin, then SlideShowNextSlide for its starting slide.
        public SlideShowWindow Run()
        {
            if (pres.SlideShowWindow != null) return pres.SlideShowWindow;
            var w = new SlideShowWindow(pres);
            pres.SlideShowWindow = w;
            pres.Application.OnBegin(w);
            pres.Application.OnNext(w);
            return w;
        }
    }
}
