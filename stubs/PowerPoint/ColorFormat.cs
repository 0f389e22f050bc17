// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    public class ColorFormat
    {
        public int RGB { get; set; }
    }
}
