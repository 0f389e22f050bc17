// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    // A shape's text (paragraphs separated by "\r"), with one font and paragraph format for all of it.
    public class TextFrame
    {
        internal string Text = "";
        internal readonly Font Font = new Font();
        internal readonly ParagraphFormat ParagraphFormat = new ParagraphFormat();

        public TextRange TextRange => new TextRange(this);
        public MsoVerticalAnchor VerticalAnchor { get; set; }
        public MsoHorizontalAnchor HorizontalAnchor { get; set; }
    }
}
