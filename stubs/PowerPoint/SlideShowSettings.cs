// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class SlideShowSettings
    {
        readonly Presentation pres;
        internal SlideShowSettings(Presentation pres) { this.pres = pres; }

        // The host starts a show here: SlideShowBegin, then SlideShowNextSlide for slide 1.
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
