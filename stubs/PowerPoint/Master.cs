// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    // The slide master: the slide size in points (4:3).
    public class Master
    {
        public float Width => 720;
        public float Height => 540;
    }
}
