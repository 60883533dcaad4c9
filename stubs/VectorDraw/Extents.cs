// Stand-in for the CAD component (not the real library): the primitive sink the figures draw into, a
// helper that moves primitives to world coordinates, and the extents (bounding box) of figures.
using System;
using System.Collections.Generic;
using System.Drawing;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Render
{
    /// <summary>Receives the primitives of figures, in world (drawing) coordinates.</summary>
    internal interface IPrimitiveSink
    {
        void Line(gPoint a, gPoint b, Color color);
        /// <summary>Radians, counter-clockwise; a full circle is 0..2π.</summary>
        void Arc(gPoint center, double radius, double startAngle, double endAngle, Color color);
        void Text(string text, gPoint insertion, double height, double rotation, double widthFactor, VdConstHorJust hor, VdConstVerJust ver, Color color);
    }

    /// <summary>Emits primitives given in a figure's own coordinates, moved by a matrix, in one colour.</summary>
    internal sealed class Emitter
    {
        readonly IPrimitiveSink sink;
        readonly Matrix m;
        readonly Color color;

        internal Emitter(IPrimitiveSink sink, Matrix toWorld, Color color)
        {
            this.sink = sink;
            m = toWorld ?? new Matrix();
            this.color = color;
        }

        internal void Line(gPoint a, gPoint b)
        {
            if (a == null || b == null) return;
            sink.Line(m.Transform(a), m.Transform(b), color);
        }

        internal void Arc(gPoint center, double radius, double a0, double a1)
        {
            if (center == null || !(radius > 0)) return;
            double span = Span(a0, a1);
            double scale;
            bool mirrored;
            if (m.IsConformal(out scale, out mirrored))
            {
                double s = mirrored ? m.TransformAngle(a0 + span) : m.TransformAngle(a0);
                sink.Arc(m.Transform(center), radius * scale, s, s + span, color);
                return;
            }
            int n = Math.Max(8, (int)(64 * span / (2 * Math.PI)));
            gPoint prev = center.Polar(a0, radius);
            for (int i = 1; i <= n; i++)
            {
                gPoint next = center.Polar(a0 + span * i / n, radius);
                Line(prev, next);
                prev = next;
            }
        }

        internal void Text(string text, gPoint insertion, double height, double rotation, double widthFactor, VdConstHorJust hor, VdConstVerJust ver)
        {
            if (string.IsNullOrEmpty(text) || insertion == null) return;
            double xx, xy, yx, yy;
            m.TransformVector(Math.Cos(rotation), Math.Sin(rotation), out xx, out xy);
            m.TransformVector(-Math.Sin(rotation), Math.Cos(rotation), out yx, out yy);
            double sx = Math.Sqrt(xx * xx + xy * xy), sy = Math.Sqrt(yx * yx + yy * yy);
            double wf = widthFactor > 0 ? widthFactor : 1;
            if (sy > 0) wf *= sx / sy;
            sink.Text(text, m.Transform(insertion), height * sy, Math.Atan2(xy, xx), wf, hor, ver, color);
        }

        /// <summary>Sweep from a0 to a1 counter-clockwise, in (0, 2π].</summary>
        internal static double Span(double a0, double a1)
        {
            double span = a1 - a0;
            while (span <= 1e-12) span += 2 * Math.PI;
            while (span > 2 * Math.PI + 1e-9) span -= 2 * Math.PI;
            return span;
        }
    }

    /// <summary>Accumulates the box of everything emitted (arcs by sampled points, text by an estimated box).</summary>
    internal sealed class BoxSink : IPrimitiveSink
    {
        internal Box Box;

        void Add(double x, double y)
        {
            if (double.IsNaN(x) || double.IsNaN(y) || double.IsInfinity(x) || double.IsInfinity(y)) return;
            if (Box == null) Box = new Box(x, y, x, y);
            else Box.AddPoint(x, y);
        }

        public void Line(gPoint a, gPoint b, Color color)
        {
            Add(a.x, a.y);
            Add(b.x, b.y);
        }

        public void Arc(gPoint center, double radius, double startAngle, double endAngle, Color color)
        {
            double span = Emitter.Span(startAngle, endAngle);
            int n = Math.Max(4, (int)(72 * span / (2 * Math.PI)));
            for (int i = 0; i <= n; i++)
            {
                double a = startAngle + span * i / n;
                Add(center.x + radius * Math.Cos(a), center.y + radius * Math.Sin(a));
            }
        }

        public void Text(string text, gPoint insertion, double height, double rotation, double widthFactor, VdConstHorJust hor, VdConstVerJust ver, Color color)
        {
            if (string.IsNullOrEmpty(text)) return;
            double w = TextMeasure.Width(text, height, widthFactor);
            double x0 = TextMeasure.HorOffset(hor, w), y0 = TextMeasure.BaselineOffset(ver, height);
            double c = Math.Cos(rotation), s = Math.Sin(rotation);
            foreach (double[] p in new[] { new[] { x0, y0 }, new[] { x0 + w, y0 }, new[] { x0 + w, y0 + height }, new[] { x0, y0 + height } })
                Add(insertion.x + p[0] * c - p[1] * s, insertion.y + p[0] * s + p[1] * c);
        }
    }

    /// <summary>Approximate text box: CJK characters one height wide, others 0.72 height, times the width factor.</summary>
    internal static class TextMeasure
    {
        internal static double Width(string text, double height, double widthFactor)
        {
            double w = 0;
            foreach (char ch in text ?? "") w += ch >= 0x2E80 ? 1.0 : 0.72;
            return w * height * (widthFactor > 0 ? widthFactor : 1);
        }

        internal static double HorOffset(VdConstHorJust hor, double width)
        {
            switch (hor)
            {
                case VdConstHorJust.VdTextHorCenter:
                case VdConstHorJust.VdTextAlignCenter:
                case VdConstHorJust.VdTextMid: return -width / 2;
                case VdConstHorJust.Right: return -width;
                default: return 0;
            }
        }

        /// <summary>Where the baseline lies relative to the insertion point (up positive).</summary>
        internal static double BaselineOffset(VdConstVerJust ver, double height)
        {
            switch (ver)
            {
                case VdConstVerJust.VdTextAlignVCenter: return -height / 2;
                case VdConstVerJust.Top: return -height;
                default: return 0;
            }
        }
    }
}

namespace VectorDraw
{
    using VectorDraw.Render;
    using VectorDraw.Professional.vdPrimaries;

    /// <summary>Extents of figures in world coordinates; null when nothing is drawn.</summary>
    internal static class Extents
    {
        internal static Box Of(IEnumerable<vdFigure> figures)
        {
            BoxSink sink = new BoxSink();
            if (figures != null)
                foreach (vdFigure f in new List<vdFigure>(figures))
                    if (f != null) f.Emit(sink, new Matrix(), Color.Empty);
            return sink.Box;
        }
    }
}
