// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// The chart control: paints itself and saves PNGs through ChartPainter.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            BackColor = Color.White;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public LegendCollection Legends { get; } = new LegendCollection();
        public TitleCollection Titles { get; } = new TitleCollection();

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e) => ChartPainter.Draw(this, e.Graphics, ClientRectangle);

        public void SaveImage(string imageFileName, ChartImageFormat format)
        {
            using (Bitmap bmp = new Bitmap(Width, Height))
            {
                using (Graphics g = Graphics.FromImage(bmp)) ChartPainter.Draw(this, g, new Rectangle(0, 0, Width, Height));
                // Through a managed stream, so that MONO_IOMAP maps the backslashed path (GDI+ would take it as one name).
                using (System.IO.FileStream fs = System.IO.File.Create(imageFileName)) bmp.Save(fs, ImageFormat.Png); // Png is ChartImageFormat's only member here
            }
        }
    }
}
