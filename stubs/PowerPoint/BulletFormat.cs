// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class BulletFormat
    {
        public PpBulletType Type { get; set; }
        public PpNumberedBulletStyle Style { get; set; }
    }
}
