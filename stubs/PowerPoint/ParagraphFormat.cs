// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class ParagraphFormat
    {
        public PpParagraphAlignment Alignment { get; set; }
        public BulletFormat Bullet { get; } = new BulletFormat();
        public MsoTriState LineRuleWithin { get; set; }
        public float SpaceWithin { get; set; }
    }
}
