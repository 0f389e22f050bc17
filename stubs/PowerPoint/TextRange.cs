// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
namespace Microsoft.Office.Interop.PowerPoint
{
    // The whole text of a shape's frame.
    public class TextRange
    {
        readonly TextFrame frame;

        internal TextRange(TextFrame frame) { this.frame = frame; }

        // Like PowerPoint, "\r\n" and "\n" are stored as the paragraph mark "\r".
        public string Text
        {
            get => frame.Text;
            set => frame.Text = (value ?? "").Replace("\r\n", "\r").Replace("\n", "\r");
        }

        public Font Font => frame.Font;
        public ParagraphFormat ParagraphFormat => frame.ParagraphFormat;

        // The add-in only asks for all paragraphs (-1, -1), which is this whole range.
        public TextRange Paragraphs(int Start = -1, int Length = -1) => this;

        // Lines (paragraphs and vertical-tab line breaks) times the line height.
        public float BoundHeight => Text.Split('\r', '\v').Length * Font.Size * 1.2f;
    }
}
