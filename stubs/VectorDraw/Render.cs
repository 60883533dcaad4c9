// Stand-in for the CAD component (not the real library): GDI+ drawing of the primitives the figures emit,
// the small line-sample renderer used by the settings lists, and hit testing for picks.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Render
{
    /// <summary>A pen: colour, line type and a width in the caller's line-weight units.</summary>
    public class vdGdiPenStyle
    {
        public grLineType LineType { get; set; }
        public Color color { get; set; }
        internal float PixelWidth = 1f;

        /// <summary>Width as the settings lists pass it (about twice the weight in hundredths of mm).</summary>
        public void SetLwWidth(double width, object unused)
        {
            PixelWidth = width <= 0 ? 1f : (float)Math.Max(1.0, width / 40.0);
        }
    }

    /// <summary>Draws on a Graphics: drawing coordinates around ViewCenter, ViewSize (a height) fitted to Height pixels.</summary>
    public class vdRender
    {
        readonly Stack<vdGdiPenStyle> pens = new Stack<vdGdiPenStyle>();
        SmoothingMode oldSmoothing;

        internal vdRender() { ViewSize = 1; }

        public Graphics graphics { get; set; }
        public Point UpperLeft { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public gPoint ViewCenter { get; set; }
        public double ViewSize { get; set; }

        public void Init() { pens.Clear(); }

        public void StartDraw(bool b)
        {
            if (graphics == null) return;
            oldSmoothing = graphics.SmoothingMode;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
        }

        public void EndDraw()
        {
            if (graphics != null) graphics.SmoothingMode = oldSmoothing;
        }

        public void Refresh() { }

        public void PushPenstyle(vdGdiPenStyle style) { pens.Push(style ?? new vdGdiPenStyle()); }

        public void PopPenstyle() { if (pens.Count > 0) pens.Pop(); }

        public void DrawLine(object unused, gPoint p1, gPoint p2)
        {
            if (graphics == null || p1 == null || p2 == null) return;
            vdGdiPenStyle style = pens.Count > 0 ? pens.Peek() : new vdGdiPenStyle();
            Color c = style.color.IsEmpty ? Color.Black : Color.FromArgb(255, style.color);
            using (Pen pen = new Pen(c, style.PixelWidth))
                graphics.DrawLine(pen, ToPixel(p1), ToPixel(p2));
        }

        PointF ToPixel(gPoint p)
        {
            double size = ViewSize > 0 ? ViewSize : Math.Max(1, Height);
            double scale = Height > 0 ? Height / size : 1.0;
            double cx = ViewCenter != null ? ViewCenter.x : 0, cy = ViewCenter != null ? ViewCenter.y : 0;
            return new PointF((float)(UpperLeft.X + Width / 2.0 + (p.x - cx) * scale),
                              (float)(UpperLeft.Y + Height / 2.0 - (p.y - cy) * scale));
        }
    }

    public class GDIPlusRender : vdRender
    {
        public GDIPlusRender(object unused) { }
    }

    /// <summary>Maps drawing coordinates to device pixels: scale about a world centre placed at a pixel centre.</summary>
    internal sealed class ViewMap
    {
        internal double Cx, Cy, Scale = 1, Px, Py;

        internal PointF ToScreen(double x, double y)
        {
            return new PointF((float)(Px + (x - Cx) * Scale), (float)(Py - (y - Cy) * Scale));
        }

        internal void ToWorld(double sx, double sy, out double x, out double y)
        {
            x = Cx + (sx - Px) / Scale;
            y = Cy - (sy - Py) / Scale;
        }

        /// <summary>Fits the world rectangle into the pixel area keeping the aspect ratio, centred.</summary>
        internal static ViewMap Fit(double x0, double y0, double x1, double y1, RectangleF area)
        {
            ViewMap m = new ViewMap();
            double w = Math.Abs(x1 - x0), h = Math.Abs(y1 - y0);
            if (w < 1e-12 && h < 1e-12) m.Scale = 1;
            else m.Scale = Math.Min(w < 1e-12 ? double.MaxValue : area.Width / w, h < 1e-12 ? double.MaxValue : area.Height / h);
            if (!(m.Scale > 0) || double.IsInfinity(m.Scale)) m.Scale = 1;
            m.Cx = (x0 + x1) / 2; m.Cy = (y0 + y1) / 2;
            m.Px = area.X + area.Width / 2.0; m.Py = area.Y + area.Height / 2.0;
            return m;
        }
    }

    /// <summary>Draws the emitted primitives with GDI+.</summary>
    internal sealed class GdiSink : IPrimitiveSink
    {
        readonly Graphics g;
        readonly ViewMap map;
        readonly bool blackWhite;
        internal float PenWidth = 1f;
        internal Color Override = Color.Empty;

        internal GdiSink(Graphics g, ViewMap map, bool blackWhite)
        {
            this.g = g; this.map = map; this.blackWhite = blackWhite;
        }

        Color DrawColor(Color c)
        {
            if (!Override.IsEmpty) return Override;
            if (blackWhite || c.IsEmpty) return Color.Black;
            if (c.R > 235 && c.G > 235 && c.B > 235) return Color.Black;   // foreground white on a white sheet
            return Color.FromArgb(255, c);
        }

        public void Line(gPoint a, gPoint b, Color color)
        {
            if (a == null || b == null) return;
            PointF p = map.ToScreen(a.x, a.y), q = map.ToScreen(b.x, b.y);
            if (!Visible(Math.Min(p.X, q.X), Math.Min(p.Y, q.Y), Math.Max(p.X, q.X), Math.Max(p.Y, q.Y))) return;
            using (Pen pen = new Pen(DrawColor(color), PenWidth))
                g.DrawLine(pen, p, q);
        }

        public void Arc(gPoint center, double radius, double startAngle, double endAngle, Color color)
        {
            if (center == null || !(radius > 0)) return;
            double span = Emitter.Span(startAngle, endAngle);
            double rpx = radius * map.Scale;
            PointF c = map.ToScreen(center.x, center.y);
            if (!Visible(c.X - rpx, c.Y - rpx, c.X + rpx, c.Y + rpx)) return;
            int n = (int)Math.Min(512, Math.Max(4, span * Math.Max(rpx, 1) / 4)) + 1;
            PointF[] pts = new PointF[n + 1];
            for (int i = 0; i <= n; i++)
            {
                double a = startAngle + span * i / n;
                pts[i] = map.ToScreen(center.x + radius * Math.Cos(a), center.y + radius * Math.Sin(a));
            }
            using (Pen pen = new Pen(DrawColor(color), PenWidth))
                g.DrawLines(pen, pts);
        }

        public void Text(string text, gPoint insertion, double height, double rotation, double widthFactor,
                         VdConstHorJust hor, VdConstVerJust ver, Color color)
        {
            if (string.IsNullOrEmpty(text) || insertion == null || !(height > 0)) return;
            double capPx = height * map.Scale;
            if (capPx < 1.5 || capPx > 5000) return;
            if (!(widthFactor > 0)) widthFactor = 1;
            PointF at = map.ToScreen(insertion.x, insertion.y);
            double reach = capPx * (TextMeasure.Width(text, 1, widthFactor) + 2);
            if (!Visible(at.X - reach, at.Y - reach, at.X + reach, at.Y + reach)) return;
            FontFamily family = TextFamily;
            float em = (float)(capPx / 0.72);
            float ascent = em * family.GetCellAscent(FontStyle.Regular) / family.GetEmHeight(FontStyle.Regular);
            using (Font font = new Font(family, em, FontStyle.Regular, GraphicsUnit.Pixel))
            using (StringFormat fmt = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Brush brush = new SolidBrush(DrawColor(color)))
            {
                fmt.FormatFlags |= StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                float width = g.MeasureString(text, font, new PointF(0, 0), fmt).Width;
                float x = (float)TextMeasure.HorOffset(hor, width);
                float y = (float)(-TextMeasure.BaselineOffset(ver, capPx)) - ascent;
                System.Drawing.Drawing2D.Matrix old = g.Transform;
                g.TranslateTransform(at.X, at.Y);
                if (rotation != 0) g.RotateTransform((float)(-rotation * 180 / Math.PI));
                if (Math.Abs(widthFactor - 1) > 1e-6) g.ScaleTransform((float)widthFactor, 1f);
                g.DrawString(text, font, brush, x, y, fmt);
                g.Transform = old;
                old.Dispose();
            }
        }

        static FontFamily textFamily;

        /// <summary>A font that can show Chinese when one is installed, else the default sans serif.</summary>
        static FontFamily TextFamily
        {
            get
            {
                if (textFamily != null) return textFamily;
                string[] wanted = { "SimSun", "Microsoft YaHei", "Noto Sans CJK SC", "WenQuanYi Micro Hei", "WenQuanYi Zen Hei", "AR PL UMing CN" };
                using (System.Drawing.Text.InstalledFontCollection fonts = new System.Drawing.Text.InstalledFontCollection())
                    foreach (string name in wanted)
                        foreach (FontFamily f in fonts.Families)
                            if (string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) return textFamily = f;
                return textFamily = FontFamily.GenericSansSerif;
            }
        }

        bool Visible(double x0, double y0, double x1, double y1)
        {
            RectangleF clip = g.VisibleClipBounds;
            return x1 >= clip.Left - 2 && x0 <= clip.Right + 2 && y1 >= clip.Top - 2 && y0 <= clip.Bottom + 2;
        }
    }

    /// <summary>Measures the distance (drawing units) from a point to the primitives emitted.</summary>
    internal sealed class PickSink : IPrimitiveSink
    {
        readonly double qx, qy;
        internal double Best = double.MaxValue;

        internal PickSink(double x, double y) { qx = x; qy = y; }

        public void Line(gPoint a, gPoint b, Color color)
        {
            if (a != null && b != null) Take(SegmentDistance(qx, qy, a.x, a.y, b.x, b.y));
        }

        public void Arc(gPoint center, double radius, double startAngle, double endAngle, Color color)
        {
            if (center == null) return;
            double dx = qx - center.x, dy = qy - center.y;
            double span = Emitter.Span(startAngle, endAngle);
            double rel = Math.Atan2(dy, dx) - startAngle;
            while (rel < 0) rel += 2 * Math.PI;
            while (rel >= 2 * Math.PI) rel -= 2 * Math.PI;
            if (rel <= span) { Take(Math.Abs(Math.Sqrt(dx * dx + dy * dy) - radius)); return; }
            for (int i = 0; i < 2; i++)
            {
                double a = i == 0 ? startAngle : startAngle + span;
                double ex = center.x + radius * Math.Cos(a) - qx, ey = center.y + radius * Math.Sin(a) - qy;
                Take(Math.Sqrt(ex * ex + ey * ey));
            }
        }

        public void Text(string text, gPoint insertion, double height, double rotation, double widthFactor,
                         VdConstHorJust hor, VdConstVerJust ver, Color color)
        {
            if (string.IsNullOrEmpty(text) || insertion == null) return;
            double w = TextMeasure.Width(text, height, widthFactor);
            double x0 = TextMeasure.HorOffset(hor, w), y0 = TextMeasure.BaselineOffset(ver, height);
            double dx = qx - insertion.x, dy = qy - insertion.y;
            double c = Math.Cos(-rotation), s = Math.Sin(-rotation);
            double lx = dx * c - dy * s, ly = dx * s + dy * c;
            double ox = Math.Max(0, Math.Max(x0 - lx, lx - (x0 + w)));
            double oy = Math.Max(0, Math.Max(y0 - ly, ly - (y0 + height)));
            Take(Math.Sqrt(ox * ox + oy * oy));
        }

        void Take(double d) { if (d < Best) Best = d; }

        static double SegmentDistance(double px, double py, double ax, double ay, double bx, double by)
        {
            double vx = bx - ax, vy = by - ay, len2 = vx * vx + vy * vy;
            double t = len2 > 0 ? Math.Max(0, Math.Min(1, ((px - ax) * vx + (py - ay) * vy) / len2)) : 0;
            double ex = ax + t * vx - px, ey = ay + t * vy - py;
            return Math.Sqrt(ex * ex + ey * ey);
        }
    }
}
