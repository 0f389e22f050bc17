// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class SlideShowWindow
    {
        internal SlideShowWindow(Presentation pres)
        {
            Presentation = pres;
            View = new SlideShowView(this);
        }

        internal Presentation Presentation { get; }
        public SlideShowView View { get; }
        public void Activate() { }
    }
}
