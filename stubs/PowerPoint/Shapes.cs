// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    // The shapes of one slide, in z-order (first is at the back).
    public class Shapes : IEnumerable<Shape>
    {
        readonly Slide slide;
        internal readonly List<Shape> List = new List<Shape>();

        internal Shapes(Slide slide) { this.slide = slide; }

        public int Count => List.Count;

        // A 1-based position, or a shape name (throws when no shape has that name).
        public Shape this[object Index]
        {
            get
            {
                if (!(Index is string name)) return List[Convert.ToInt32(Index) - 1];
                return List.Find(s => s.Name == name) ?? throw new ArgumentException("No shape is named " + name + ".");
            }
        }

        public MsoTriState HasTitle => FindTitle() != null ? MsoTriState.msoTrue : MsoTriState.msoFalse;
        public Shape Title => FindTitle() ?? throw new InvalidOperationException("The slide has no title.");
        Shape FindTitle() => List.Find(s => s.Type == MsoShapeType.msoPlaceholder);

        public Shape AddTitle() => Add(MsoShapeType.msoPlaceholder, "Title", 36, 20, slide.Master.Width - 72, 80);

        /// <summary>
        /// Orientation is ignored, so every text box is horizontal; PowerPoint sets the text
        /// direction from it.
        /// </summary>
        public Shape AddTextbox(MsoTextOrientation Orientation, float Left, float Top, float Width, float Height)
            => Add(MsoShapeType.msoTextBox, "TextBox", Left, Top, Width, Height);

        /// <summary>
        /// The asked type survives only in the name, and any type but a rectangle is named a
        /// rounded rectangle; PowerPoint keeps the type itself.
        /// </summary>
        public Shape AddShape(MsoAutoShapeType Type, float Left, float Top, float Width, float Height)
            => Add(MsoShapeType.msoAutoShape, Type == MsoAutoShapeType.msoShapeRectangle ? "Rectangle" : "Rounded Rectangle", Left, Top, Width, Height);

        public Shape AddTable(int NumRows, int NumColumns, float Left = -1, float Top = -1, float Width = -1, float Height = -1)
        {
            if (Width < 0) Width = slide.Master.Width - 72;
            if (Height < 0) Height = NumRows * 37;
            var s = Add(MsoShapeType.msoTable, "Table", Left < 0 ? 36 : Left, Top < 0 ? 100 : Top, Width, Height);
            s.Table = new Table(s, NumRows, NumColumns);
            return s;
        }

        // Takes the picture's own size when Width/Height are not given.
        public Shape AddPicture(string FileName, MsoTriState LinkToFile, MsoTriState SaveWithDocument, float Left, float Top, float Width = -1, float Height = -1)
        {
            if (Width < 0 || Height < 0)
                using (var fs = File.OpenRead(FileName))
                using (var img = Image.FromStream(fs))
                {
                    if (Width < 0) Width = img.Width;
                    if (Height < 0) Height = img.Height;
                }
            // LinkToFile and SaveWithDocument are ignored, and the file is read only for its size;
            // PowerPoint inserts or links the picture.
            return Add(MsoShapeType.msoPicture, "Picture", Left, Top, Width, Height);
        }

        Shape Add(MsoShapeType type, string kind, float left, float top, float width, float height)
        {
            var s = new Shape(slide, slide.NextShapeId++, type) { Left = left, Top = top, Width = width, Height = height };
            s.Name = kind + " " + (s.Id - 1);
            List.Add(s);
            return s;
        }

        // A snapshot, so shapes may be deleted while looping.
        public IEnumerator<Shape> GetEnumerator() => new List<Shape>(List).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
