// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Shape
    {
        readonly Slide slide;

        internal Shape(Slide slide, int id, MsoShapeType type)
        {
            this.slide = slide;
            Id = id;
            Type = type;
        }

        // The owning slide (for a table cell's shape, the table's slide).
        public object Parent => slide;
        public int Id { get; }
        public MsoShapeType Type { get; }
        public string Name { get; set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public MsoTriState Visible { get; set; } = MsoTriState.msoTrue;
        public Tags Tags { get; } = new Tags();

        public MsoTriState HasTextFrame => Type == MsoShapeType.msoPicture || Type == MsoShapeType.msoTable ? MsoTriState.msoFalse : MsoTriState.msoTrue;
        public TextFrame TextFrame { get; } = new TextFrame();
        public TextFrame2 TextFrame2 { get; } = new TextFrame2();

        public MsoTriState HasTable => Table != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Table Table { get; internal set; }

        public FillFormat Fill { get; } = new FillFormat();
        public ThreeDFormat ThreeD { get; } = new ThreeDFormat();

        public void Delete() => slide.Shapes.List.Remove(this);

        public void ZOrder(MsoZOrderCmd ZOrderCmd)
        {
            var list = slide.Shapes.List;
            int i = list.IndexOf(this);
            if (i < 0) return;
            list.RemoveAt(i);
            // Only send-to-back and bring-forward are told apart; any other command, send-backward
            // included, puts the shape at the front, unlike PowerPoint, which moves it back one
            // place.
            list.Insert(ZOrderCmd == MsoZOrderCmd.msoSendToBack ? 0 : ZOrderCmd == MsoZOrderCmd.msoBringForward ? System.Math.Min(i + 1, list.Count) : list.Count, this);
        }
    }
}
