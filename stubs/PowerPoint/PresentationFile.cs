// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    // The stand-in's own file: its model as plain XML (not .pptx). Control characters such as the
    // vertical-tab line break are kept as character references, hence CheckCharacters = false.
    static class PresentationFile
    {
        internal static void Write(Presentation p, string path)
        {
            var x = new XElement("Presentation", new XAttribute("NextSlideID", p.NextSlideID), TagsX(p.Tags), p.Slides.Select(SlideX));
            using (var w = XmlWriter.Create(File.Create(path), new XmlWriterSettings { Indent = true, CheckCharacters = false, CloseOutput = true }))
                x.Save(w);
        }

        static XElement SlideX(Slide s) => new XElement("Slide", new XAttribute("ID", s.SlideID), new XAttribute("NextShapeId", s.NextShapeId),
            TagsX(s.Tags), s.Shapes.Select(ShapeX));

        /// <summary>
        /// Only these fields, the tags and the cell texts are written; fonts, paragraph formats,
        /// fills, 3-D formats and column widths are lost, whereas a PowerPoint file keeps them.
        /// </summary>
        static XElement ShapeX(Shape h) => new XElement("Shape", new XAttribute("Id", h.Id), new XAttribute("Type", h.Type), new XAttribute("Name", h.Name),
            new XAttribute("Left", h.Left), new XAttribute("Top", h.Top), new XAttribute("Width", h.Width), new XAttribute("Height", h.Height),
            new XAttribute("Visible", h.Visible), new XAttribute("Text", h.TextFrame.Text), TagsX(h.Tags),
            h.Table?.Grid.Select(r => new XElement("Row", r.Select(c => new XElement("Cell", new XAttribute("Text", c.Shape.TextFrame.Text))))));

        internal static void Read(Presentation p, string path)
        {
            XElement x;
            using (var r = XmlReader.Create(File.OpenRead(path), new XmlReaderSettings { CheckCharacters = false, CloseInput = true }))
                x = XElement.Load(r);
            p.NextSlideID = (int)x.Attribute("NextSlideID");
            ReadTags(x, p.Tags);
            foreach (var sx in x.Elements("Slide"))
            {
                var s = new Slide(p, (int)sx.Attribute("ID")) { NextShapeId = (int)sx.Attribute("NextShapeId") };
                ReadTags(sx, s.Tags);
                foreach (var hx in sx.Elements("Shape"))
                {
                    var h = new Shape(s, (int)hx.Attribute("Id"), Enum<MsoShapeType>(hx, "Type"))
                    {
                        Name = (string)hx.Attribute("Name"), Left = (float)hx.Attribute("Left"), Top = (float)hx.Attribute("Top"),
                        Width = (float)hx.Attribute("Width"), Height = (float)hx.Attribute("Height"), Visible = Enum<MsoTriState>(hx, "Visible")
                    };
                    h.TextFrame.Text = (string)hx.Attribute("Text");
                    ReadTags(hx, h.Tags);
                    var rows = hx.Elements("Row").ToList();
                    if (rows.Count > 0)
                    {
                        // The column count comes from the first row, and the widths come back as
                        // equal shares of the shape's width, since none were saved; PowerPoint
                        // restores each column's own width.
                        h.Table = new Table(h, rows.Count, rows[0].Elements("Cell").Count());
                        for (int i = 0; i < rows.Count; i++)
                        {
                            var cells = rows[i].Elements("Cell").ToList();
                            for (int j = 0; j < cells.Count; j++) h.Table.Grid[i][j].Shape.TextFrame.Text = (string)cells[j].Attribute("Text");
                        }
                    }
                    s.Shapes.List.Add(h);
                }
                p.Slides.List.Add(s);
            }
        }

        static XElement[] TagsX(Tags t) => t.Names.Select((n, i) => new XElement("Tag", new XAttribute("Name", n), new XAttribute("Value", t.Values[i]))).ToArray();

        static void ReadTags(XElement x, Tags t)
        {
            foreach (var e in x.Elements("Tag")) t.Add((string)e.Attribute("Name"), (string)e.Attribute("Value"));
        }

        static T Enum<T>(XElement x, string name) => (T)System.Enum.Parse(typeof(T), (string)x.Attribute(name));
    }
}
