// Stand-in for PowerPoint's interop (Microsoft.Office.Interop.PowerPoint / Microsoft.Office.Core), for running the add-in without PowerPoint.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Microsoft.Office.Interop.PowerPoint
{
    public class Slide
    {
        readonly Presentation pres;
        internal int NextShapeId = 2;

        internal Slide(Presentation pres, int id)
        {
            this.pres = pres;
            SlideID = id;
            Shapes = new Shapes(this);
        }

        public int SlideID { get; }
        public int SlideIndex => pres.Slides.List.IndexOf(this) + 1;
        public Shapes Shapes { get; }
        public Tags Tags { get; } = new Tags();
        public Master Master => pres.SlideMaster;
        public Design Design => pres.Design;

        // No edit window here: selecting a slide changes nothing.
        public void Select() { }

        // Writes a blank (white) PNG of the asked size, or of the slide size when none is given.
        public void Export(string FileName, string FilterName, int ScaleWidth = 0, int ScaleHeight = 0)
        {
            using (var bmp = new Bitmap(ScaleWidth > 0 ? ScaleWidth : (int)Master.Width, ScaleHeight > 0 ? ScaleHeight : (int)Master.Height))
            using (var g = Graphics.FromImage(bmp))
            using (var fs = File.Create(FileName))
            {
                g.Clear(Color.White);
                bmp.Save(fs, ImageFormat.Png);
            }
        }
    }
}
