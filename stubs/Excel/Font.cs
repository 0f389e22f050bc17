// Stand-in for Excel's interop (Microsoft.Office.Interop.Excel), written over ClosedXML.
namespace Microsoft.Office.Interop.Excel
{
    // Color is an Excel colour number (0xBBGGRR).
    public class Font
    {
        readonly Range range;

        internal Font(Range range) { this.range = range; }

        public object Name { get { return range.Style.Font.FontName; } set { range.Style.Font.FontName = value.ToString(); } }
        public object Bold { get { return range.Style.Font.Bold; } set { range.Style.Font.Bold = System.Convert.ToBoolean(value); } }
        public object Color
        {
            get { return Interior.ToBgr(range.Style.Font.FontColor.Color); }
            set { range.Style.Font.FontColor = Interior.FromBgr(value); }
        }
    }
}
