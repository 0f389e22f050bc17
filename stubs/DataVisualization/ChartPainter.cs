// Stand-in for System.Windows.Forms.DataVisualization (Mono's copy has no working chart): a plain renderer.
// Draws a chart with System.Drawing: titles on top, legends on the right, then the chart areas in a grid, each
// with its series as columns, bars (side by side or stacked) or a pie, point labels and axis labels; flat, no 3D.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class ChartPainter
    {
        internal static readonly Font DefaultFont = new Font(FontFamily.GenericSansSerif, 8f);
        static readonly Color[] Palette = {
            Color.FromArgb(79, 129, 189), Color.FromArgb(242, 150, 60), Color.FromArgb(155, 187, 89), Color.FromArgb(192, 80, 77),
            Color.FromArgb(128, 100, 162), Color.FromArgb(75, 172, 198), Color.FromArgb(247, 206, 90), Color.FromArgb(140, 140, 140),
            Color.FromArgb(230, 120, 170), Color.FromArgb(100, 160, 120), Color.FromArgb(180, 130, 90), Color.FromArgb(150, 180, 230) };

        static Color ColorOf(int i) => Palette[i % Palette.Length];
        // A point's own colour, else its series', else the palette's i-th.
        static Color Pick(Color point, Color series, int i) => !point.IsEmpty ? point : !series.IsEmpty ? series : ColorOf(i);

        internal static void Draw(Chart c, Graphics g, Rectangle r)
        {
            g.Clear(c.BackColor);
            g.SmoothingMode = SmoothingMode.AntiAlias;
            r.Inflate(-5, -5);
            foreach (Title t in c.Titles)
            {
                int a = (int)t.Alignment;
                StringFormat sf = new StringFormat { Alignment = (a & 0x111) != 0 ? StringAlignment.Near : (a & 0x444) != 0 ? StringAlignment.Far : StringAlignment.Center };
                int h = (int)Math.Ceiling(g.MeasureString(t.Text, t.Font, r.Width).Height);
                g.DrawString(t.Text, t.Font, Brushes.Black, new RectangleF(r.X, r.Y, r.Width, h), sf);
                r.Y += h + 5; r.Height -= h + 5;
            }
            foreach (Legend lg in c.Legends)
            {
                // A pie series lists its points, other series list themselves.
                List<KeyValuePair<string, Color>> items = new List<KeyValuePair<string, Color>>();
                for (int i = 0; i < c.Series.Count; i++)
                {
                    Series s = c.Series[i];
                    if (!s.IsVisibleInLegend || s.Legend != lg.Name) continue;
                    if (s.ChartType == SeriesChartType.Pie)
                        for (int j = 0; j < s.Points.Count; j++) items.Add(new KeyValuePair<string, Color>(s.Points[j].X, Pick(s.Points[j].Color, Color.Empty, j)));
                    else items.Add(new KeyValuePair<string, Color>(s.LegendText != "" ? s.LegendText : s.Name, Pick(Color.Empty, s.Color, i)));
                }
                if (items.Count == 0) continue;
                int sw = lg.Font.Height, maxW = r.Width / 3;
                int textW = (int)Math.Ceiling(items.Max(o => g.MeasureString(o.Key, lg.Font, maxW).Width));
                int x = r.Right - textW - sw - 8, y = r.Y;
                g.DrawRectangle(Pens.Silver, x - 4, y, textW + sw + 12, items.Sum(o => (int)Math.Ceiling(g.MeasureString(o.Key, lg.Font, textW).Height) + 4) + 4);
                foreach (KeyValuePair<string, Color> o in items)
                {
                    int h = (int)Math.Ceiling(g.MeasureString(o.Key, lg.Font, textW).Height);
                    using (Brush b = new SolidBrush(o.Value)) g.FillRectangle(b, x, y + 4 + (Math.Min(h, sw) - sw * 2 / 3) / 2 + 2, sw * 2 / 3 + 1, sw * 2 / 3);
                    g.DrawString(o.Key, lg.Font, Brushes.Black, new RectangleF(x + sw + 2, y + 4, textW + 1, h));
                    y += h + 4;
                }
                r.Width -= textW + sw + 18;
            }
            int n = c.ChartAreas.Count;
            if (n == 0 || r.Width < 20 || r.Height < 20) return;
            int cols = (int)Math.Ceiling(Math.Sqrt(n)), rows = (n + cols - 1) / cols;
            for (int i = 0; i < n; i++)
            {
                ChartArea area = c.ChartAreas[i];
                Rectangle ar = new Rectangle(r.X + i % cols * r.Width / cols, r.Y + i / cols * r.Height / rows, r.Width / cols, r.Height / rows);
                List<int> ss = Enumerable.Range(0, c.Series.Count).Where(k => c.Series[k].ChartArea == area.Name).ToList();
                if (ss.Count == 0) continue;
                if (c.Series[ss[0]].ChartType == SeriesChartType.Pie) DrawPie(g, c.Series[ss[0]], ar);
                else DrawBars(g, area, ss.Select(k => c.Series[k]).ToList(), ss, ar);
            }
        }

        static void DrawPie(Graphics g, Series s, Rectangle ar)
        {
            double sum = s.Points.Where(p => p.Y > 0).Sum(p => p.Y);
            float d = Math.Min(ar.Width, ar.Height) - 10;
            if (sum <= 0 || d <= 0) return;
            RectangleF pr = new RectangleF(ar.X + (ar.Width - d) / 2, ar.Y + (ar.Height - d) / 2, d, d);
            float a = -90;
            List<Tuple<string, float>> labels = new List<Tuple<string, float>>();
            for (int j = 0; j < s.Points.Count; j++)
            {
                DataPoint p = s.Points[j];
                if (p.Y <= 0) continue;
                float sweep = (float)(p.Y / sum * 360);
                using (Brush b = new SolidBrush(Pick(p.Color, Color.Empty, j))) g.FillPie(b, pr.X, pr.Y, pr.Width, pr.Height, a, sweep);
                g.DrawPie(Pens.White, pr.X, pr.Y, pr.Width, pr.Height, a, sweep);
                labels.Add(Tuple.Create(p.Label, a + sweep / 2));
                a += sweep;
            }
            StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            foreach (Tuple<string, float> l in labels)
            {
                double rad = l.Item2 * Math.PI / 180;
                g.DrawString(l.Item1, s.Font, Brushes.Black, (float)(pr.X + d / 2 + Math.Cos(rad) * d * 0.32), (float)(pr.Y + d / 2 + Math.Sin(rad) * d * 0.32), sf);
            }
        }

        static void DrawBars(Graphics g, ChartArea area, List<Series> ss, List<int> colors, Rectangle ar)
        {
            SeriesChartType type = ss[0].ChartType;
            bool horiz = type == SeriesChartType.Bar || type == SeriesChartType.StackedBar;
            bool stacked = type == SeriesChartType.StackedBar || type == SeriesChartType.StackedColumn;
            int nCat = ss.Max(s => s.Points.Count);
            if (nCat == 0) return;
            // Negative values count as zero in this renderer, so bars never go below the axis; the
            // library's chart plots negative values below zero.
            Func<Series, int, double> val = (s, j) => j < s.Points.Count ? Math.Max(0, s.Points[j].Y) : 0;
            double max = Enumerable.Range(0, nCat).Max(j => stacked ? ss.Sum(s => val(s, j)) : ss.Max(s => val(s, j)));
            // Value axis: 0 up to a round top in steps of 1, 2 or 5 times a power of ten, about five of them.
            double raw = Math.Max(max, 1) / 5, mag = Math.Pow(10, Math.Floor(Math.Log10(raw))), f = raw / mag;
            double step = (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * mag, top = Math.Ceiling(Math.Max(max, 1) / step) * step;
            Font vf = DefaultFont, cf = area.AxisX.LabelStyle.Font, pf = ss[0].Font;
            string[] cats = Enumerable.Range(0, nCat).Select(j => j < ss[0].Points.Count ? ss[0].Points[j].X : "").ToArray();
            int every = Math.Max(1, (int)area.AxisX.Interval);
            string Tick(double v) => Math.Round(v, 10).ToString();
            int vw = (int)Math.Ceiling(Enumerable.Range(0, (int)Math.Round(top / step) + 1).Max(k => g.MeasureString(Tick(k * step), vf).Width));
            int lw = (int)Math.Ceiling(ss.SelectMany(s => s.Points).Select(p => g.MeasureString(p.Label, pf).Width).DefaultIfEmpty(0).Max());
            RectangleF P;
            if (horiz)
            {
                int cw = Math.Min(ar.Width / 3, (int)Math.Ceiling(cats.Max(t => g.MeasureString(t, cf, ar.Width / 3).Width)));
                P = RectangleF.FromLTRB(ar.X + cw + 6, ar.Y + 4, ar.Right - (stacked ? vw / 2 + 4 : lw + 6), ar.Bottom - vf.Height - 6);
            }
            else
            {
                float cellW = (ar.Width - vw - 16f) / nCat;
                int ch = Math.Min(ar.Height / 3, (int)Math.Ceiling(cats.Max(t => g.MeasureString(t, cf, (int)cellW).Height)));
                P = RectangleF.FromLTRB(ar.X + vw + 6, ar.Y + (stacked ? vf.Height / 2 : pf.Height) + 4, ar.Right - 10, ar.Bottom - ch - 6);
            }
            if (P.Width < 5 || P.Height < 5) return;
            float catLen = (horiz ? P.Height : P.Width) / nCat, valLen = horiz ? P.Width : P.Height;
            // A rectangle from category offset c0 of length cl, between values v0 and v1; bars count categories from the bottom.
            Func<float, float, double, double, RectangleF> box = (c0, cl, v0, v1) => horiz
                ? new RectangleF(P.X + (float)(v0 / top * valLen), P.Bottom - c0 - cl, (float)((v1 - v0) / top * valLen), cl)
                : new RectangleF(P.X + c0, P.Bottom - (float)(v1 / top * valLen), cl, (float)((v1 - v0) / top * valLen));
            StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
            for (int k = 0; k * step <= top + step / 1000; k++)
            {
                RectangleF t = box(0, horiz ? P.Height : P.Width, 0, k * step);
                if (horiz) { g.DrawLine(Pens.Gainsboro, t.Right, P.Y, t.Right, P.Bottom); g.DrawString(Tick(k * step), vf, Brushes.Black, t.Right, P.Bottom + 3 + vf.Height / 2f, center); }
                else { g.DrawLine(Pens.Gainsboro, P.X, t.Y, P.Right, t.Y); g.DrawString(Tick(k * step), vf, Brushes.Black, P.X - 3 - vw / 2f, t.Y, center); }
            }
            for (int j = 0; j < nCat; j++)
            {
                RectangleF cell = box(j * catLen, catLen, 0, top);
                if (area.AxisX.MajorGrid.Enabled && j > 0)
                    if (horiz) g.DrawLine(Pens.Gainsboro, P.X, cell.Bottom, P.Right, cell.Bottom); else g.DrawLine(Pens.Gainsboro, cell.X, P.Y, cell.X, P.Bottom);
                if (j % every != 0) continue;
                if (horiz) g.DrawString(cats[j], cf, Brushes.Black, new RectangleF(ar.X, cell.Y, P.X - ar.X - 6, cell.Height), new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center });
                else g.DrawString(cats[j], cf, Brushes.Black, new RectangleF(cell.X, P.Bottom + 4, cell.Width, ar.Bottom - P.Bottom - 4), new StringFormat { Alignment = StringAlignment.Center });
            }
            for (int j = 0; j < nCat; j++)
            {
                double baseV = 0;
                for (int i = 0; i < ss.Count; i++)
                {
                    if (j >= ss[i].Points.Count) continue;
                    DataPoint p = ss[i].Points[j];
                    double v = val(ss[i], j);
                    float w = catLen * 0.8f / (stacked ? 1 : ss.Count);
                    RectangleF b = box(j * catLen + catLen * 0.1f + (stacked ? 0 : i * w), w, baseV, baseV + v);
                    using (Brush br = new SolidBrush(Pick(p.Color, ss[i].Color, colors[i]))) g.FillRectangle(br, b);
                    if (p.Label != "")
                    {
                        SizeF ls = g.MeasureString(p.Label, ss[i].Font);
                        PointF at = stacked ? new PointF(b.X + b.Width / 2, b.Y + b.Height / 2)
                            : horiz ? new PointF(b.Right + 3 + ls.Width / 2, b.Y + b.Height / 2) : new PointF(b.X + b.Width / 2, b.Y - 2 - ls.Height / 2);
                        g.DrawString(p.Label, ss[i].Font, Brushes.Black, at, center);
                    }
                    if (stacked) baseV += v;
                }
            }
            g.DrawLine(Pens.DimGray, P.X, P.Y, P.X, P.Bottom);
            g.DrawLine(Pens.DimGray, P.X, P.Bottom, P.Right, P.Bottom);
        }
    }
}
