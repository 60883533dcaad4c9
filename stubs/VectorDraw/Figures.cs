// Stand-in for the CAD component (not the real library): the figure types (shape, line, polyline, circle,
// arc, rectangle, text, multiline text, block insert, dimension, point) with their geometry, transforms,
// grips, fields for the file, and the primitives they draw.

namespace VectorDraw.Professional.vdFigures
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using VectorDraw.Geometry;
    using VectorDraw.Render;
    using VectorDraw.Serialize;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.Constants;

    internal static class Geo
    {
        internal static gPoint Copy(gPoint p) { return p == null ? new gPoint() : new gPoint(p); }

        internal static double Norm(double a)
        {
            a %= 2 * Math.PI;
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>Text direction turned so that it never reads upside down.</summary>
        internal static double Readable(double a)
        {
            a = Norm(a);
            return a > Math.PI / 2 + 1e-9 && a <= 3 * Math.PI / 2 + 1e-9 ? a - Math.PI : a;
        }

        /// <summary>Length factor of the matrix along a direction.</summary>
        internal static double ScaleAlong(Matrix m, double angle)
        {
            double x, y;
            m.TransformVector(Math.Cos(angle), Math.Sin(angle), out x, out y);
            return Math.Sqrt(x * x + y * y);
        }

        internal static double D(object v) { return Convert.ToDouble(v, CultureInfo.InvariantCulture); }

        internal static string Num(double v) { return Math.Round(v, 2).ToString("0.##", CultureInfo.InvariantCulture); }

        /// <summary>Draws the figures moved by <paramref name="m"/>, with <paramref name="own"/> as their BYBLOCK colour.</summary>
        internal static void EmitAll(List<vdFigure> figures, IPrimitiveSink sink, Matrix m, Color own)
        {
            foreach (vdFigure f in new List<vdFigure>(figures)) if (f != null) f.Emit(sink, m, own);
        }
    }

    /// <summary>
    /// A figure made of other figures: FillShapeEntities yields them in the shape's own coordinates and
    /// ECSMatrix (rotation, then translation to Origin) moves them to the world.
    /// </summary>
    public class vdShape : vdFigure
    {
        gPoint origin = new gPoint();

        /// <summary>Adds the shape's figures to <paramref name="entities"/>; the base makes sure there is a list to fill.</summary>
        public virtual void FillShapeEntities(ref vdEntities entities)
        {
            if (entities == null) entities = new vdEntities();
            if (entities.Owner == null && entities.FillDocument == null) entities.FillDocument = Document;
        }

        public virtual gPoint Origin { get { return origin; } set { origin = Geo.Copy(value); } }
        public double Rotation { get; set; }

        public Matrix ECSMatrix
        {
            get
            {
                Matrix m = new Matrix();
                m.RotateMatrix(Rotation);
                gPoint o = Origin ?? new gPoint();
                m.TranslateMatrix(o.x, o.y, o.z);
                return m;
            }
        }

        /// <summary>The figures the shape draws, in its own coordinates.</summary>
        internal vdEntities ShapeEntities()
        {
            vdEntities list = new vdEntities();
            list.FillDocument = Document;
            FillShapeEntities(ref list);
            return list ?? new vdEntities();
        }

        public override gPoints GetGripPoints()
        {
            gPoints g = new gPoints();
            g.Add(Origin ?? new gPoint());
            return g;
        }

        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || !Indexes.Items.Contains(0)) return;
            Matrix t = new Matrix();
            t.TranslateMatrix(dx, dy, dz);
            Transformby(t);
        }

        internal override void TransformGeometry(Matrix mat)
        {
            Rotation = Geo.Norm(mat.TransformAngle(Rotation));
            Origin = mat.Transform(Origin ?? new gPoint());
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            List<vdFigure> figures = ShapeEntities().Items;
            figures.Remove(this);
            Geo.EmitAll(figures, sink, toWorld == null ? ECSMatrix : ECSMatrix * toWorld, ResolveColor(parentColor));
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("Origin", () => Origin ?? new gPoint(), v => Origin = v as gPoint);
            m.Add("Rotation", () => Rotation, v => Rotation = Geo.D(v));
        }

        internal override void CopyParts() { base.CopyParts(); origin = Geo.Copy(origin); }
    }

    public class vdCurve : vdFigure
    {
        internal vdCurve() { }
    }

    public class vdLine : vdCurve
    {
        gPoint sp = new gPoint(), ep = new gPoint();

        internal vdLine() { }
        public vdLine(gPoint sp, gPoint ep) { StartPoint = sp; EndPoint = ep; }

        public gPoint StartPoint { get { return sp; } set { sp = Geo.Copy(value); } }
        public gPoint EndPoint { get { return ep; } set { ep = Geo.Copy(value); } }

        /// <summary>The parallel line at distance <paramref name="dist"/> (positive = left of the start→end direction).</summary>
        public vdCurves getOffsetCurve(double dist)
        {
            vdCurves result = new vdCurves();
            double len = sp.Distance2D(ep);
            if (len < 1e-12) return result;
            double nx = -(ep.y - sp.y) / len * dist, ny = (ep.x - sp.x) / len * dist;
            vdLine l = new vdLine(new gPoint(sp.x + nx, sp.y + ny, sp.z), new gPoint(ep.x + nx, ep.y + ny, ep.z));
            l.SetDocumentOnly(Document);
            l.Layer = Layer;
            l.PenColor = PenColor != null ? (vdColor)PenColor.Clone() : null;
            l.LineType = LineType;
            result.Items.Add(l);
            return result;
        }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { sp, ep }; }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            new Emitter(sink, toWorld, ResolveColor(parentColor)).Line(sp, ep);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("StartPoint", () => sp, v => StartPoint = v as gPoint);
            m.Add("EndPoint", () => ep, v => EndPoint = v as gPoint);
        }

        internal override void CopyParts() { base.CopyParts(); sp = Geo.Copy(sp); ep = Geo.Copy(ep); }
    }

    /// <summary>A polyline through its vertices, open unless Flag is set; with HatchProperties it is filled with pattern lines.</summary>
    public class vdPolyline : vdCurve
    {
        gPoints vertices = new gPoints();
        bool closed;
        VdConstPlineFlag flag = (VdConstPlineFlag)(-1);

        public gPoints VertexList { get { return vertices; } set { vertices = value != null ? value.Copy() : new gPoints(); } }
        /// <summary>Either named value marks the polyline closed; a new polyline is open (its flag is no named value).</summary>
        public VdConstPlineFlag Flag
        {
            get { return flag; }
            set { flag = value; closed = Enum.IsDefined(typeof(VdConstPlineFlag), value); }
        }
        public vdHatchProperties HatchProperties { get; set; }

        internal override List<gPoint> GripRefs() { return new List<gPoint>(vertices.Items); }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            Color color = ResolveColor(parentColor);
            Emitter e = new Emitter(sink, toWorld, color);
            List<gPoint> p = vertices.Items;
            vdHatchProperties h = HatchProperties;
            if (h == null || h.DrawBoundary)
            {
                for (int i = 0; i + 1 < p.Count; i++) e.Line(p[i], p[i + 1]);
                if ((closed || h != null) && p.Count > 2) e.Line(p[p.Count - 1], p[0]);
            }
            if (h != null && h.HatchPattern != null && p.Count > 2)
            {
                EmitHatch(new Emitter(sink, toWorld, Resolve(h.FillColor, parentColor)), p, h);
            }
        }

        /// <summary>Parallel pattern lines clipped to the outline (even-odd rule).</summary>
        static void EmitHatch(Emitter e, List<gPoint> poly, vdHatchProperties h)
        {
            double angle = h.HatchPattern.LineAngle + h.HatchAngle;
            double spacing = h.HatchPattern.Spacing * (h.HatchScale > 0 ? h.HatchScale : 1);
            double c = Math.Cos(-angle), s = Math.Sin(-angle);
            int n = poly.Count;
            double[] xs = new double[n], ys = new double[n];
            double minY = double.MaxValue, maxY = double.MinValue;
            for (int i = 0; i < n; i++)
            {
                xs[i] = poly[i].x * c - poly[i].y * s;
                ys[i] = poly[i].x * s + poly[i].y * c;
                minY = Math.Min(minY, ys[i]); maxY = Math.Max(maxY, ys[i]);
            }
            if (!(spacing > 0) || maxY - minY <= 0) return;
            while ((maxY - minY) / spacing > 2000) spacing *= 2;
            double bc = Math.Cos(angle), bs = Math.Sin(angle);
            List<double> hits = new List<double>();
            for (double y = Math.Ceiling(minY / spacing) * spacing; y <= maxY; y += spacing)
            {
                hits.Clear();
                for (int i = 0; i < n; i++)
                {
                    int j = (i + 1) % n;
                    if ((ys[i] <= y && y < ys[j]) || (ys[j] <= y && y < ys[i]))
                        hits.Add(xs[i] + (y - ys[i]) / (ys[j] - ys[i]) * (xs[j] - xs[i]));
                }
                hits.Sort();
                for (int k = 0; k + 1 < hits.Count; k += 2)
                    e.Line(new gPoint(hits[k] * bc - y * bs, hits[k] * bs + y * bc),
                           new gPoint(hits[k + 1] * bc - y * bs, hits[k + 1] * bs + y * bc));
            }
        }

        /// <summary>Flag only when closed; the hatch fields only with HatchProperties (any of them makes it).</summary>
        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("VertexList", () => vertices, v => VertexList = v as gPoints);
            m.Add("Flag", () => closed ? (object)flag : null, v => Flag = (VdConstPlineFlag)v);
            m.Add("HatchPattern", () => Hatch(h => h.HatchPattern != null ? h.HatchPattern.Name : ""),
                v => Hatch().HatchPattern = Document != null ? Document.HatchPatterns.FindName(v as string) : null);
            m.Add("HatchFillColor", () => Hatch(h => (h.FillColor ?? new vdColor()).ToInt32()), v => { Hatch().FillColor = new vdColor(); Hatch().FillColor.FromInt32(Convert.ToInt32(v)); });
            m.Add("HatchScale", () => Hatch(h => h.HatchScale), v => Hatch().HatchScale = Geo.D(v));
            m.Add("HatchAngle", () => Hatch(h => h.HatchAngle), v => Hatch().HatchAngle = Geo.D(v));
            m.Add("HatchDrawBoundary", () => Hatch(h => h.DrawBoundary), v => Hatch().DrawBoundary = Convert.ToBoolean(v));
        }

        object Hatch(Func<vdHatchProperties, object> get) { return HatchProperties != null ? get(HatchProperties) : null; }
        vdHatchProperties Hatch() { return HatchProperties ?? (HatchProperties = new vdHatchProperties(VdConstFill.VdFillModePattern)); }

        internal override void CopyParts()
        {
            base.CopyParts();
            vertices = vertices.Copy();
            if (HatchProperties != null) HatchProperties = HatchProperties.Copy();
        }
    }

    public class vdCircle : vdCurve
    {
        gPoint center = new gPoint();

        public gPoint Center { get { return center; } set { center = Geo.Copy(value); } }
        public double Radius { get; set; }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { center }; }

        internal override void TransformGeometry(Matrix mat)
        {
            Radius *= Math.Sqrt(Math.Abs(mat.Determinant));
            mat.TransformInPlace(center);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            new Emitter(sink, toWorld, ResolveColor(parentColor)).Arc(center, Radius, 0, 2 * Math.PI);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("Center", () => center, v => Center = v as gPoint);
            m.Add("Radius", () => Radius, v => Radius = Geo.D(v));
        }

        internal override void CopyParts() { base.CopyParts(); center = Geo.Copy(center); }
    }

    /// <summary>An arc from StartAngle to EndAngle (radians, counter-clockwise).</summary>
    public class vdArc : vdCircle
    {
        public double StartAngle { get; set; }
        public double EndAngle { get; set; }

        public override void Update()
        {
            base.Update();
            StartAngle = Geo.Norm(StartAngle);
            EndAngle = Geo.Norm(EndAngle);
        }

        internal override void TransformGeometry(Matrix mat)
        {
            double span = Emitter.Span(StartAngle, EndAngle);
            double s = mat.Determinant < 0 ? mat.TransformAngle(StartAngle + span) : mat.TransformAngle(StartAngle);
            base.TransformGeometry(mat);
            StartAngle = Geo.Norm(s);
            EndAngle = Geo.Norm(s + span);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            new Emitter(sink, toWorld, ResolveColor(parentColor)).Arc(Center, Radius, StartAngle, EndAngle);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("StartAngle", () => StartAngle, v => StartAngle = Geo.D(v));
            m.Add("EndAngle", () => EndAngle, v => EndAngle = Geo.D(v));
        }
    }

    /// <summary>A rectangle from InsertionPoint, Width along its direction and Height across it.</summary>
    public class vdRect : vdCurve
    {
        gPoint ins = new gPoint();
        internal double Rotation;

        public gPoint InsertionPoint { get { return ins; } set { ins = Geo.Copy(value); } }
        public double Width { get; set; }
        public double Height { get; set; }

        gPoint[] Corners()
        {
            double c = Math.Cos(Rotation), s = Math.Sin(Rotation);
            return new[]
            {
                ins,
                new gPoint(ins.x + Width * c, ins.y + Width * s),
                new gPoint(ins.x + Width * c - Height * s, ins.y + Width * s + Height * c),
                new gPoint(ins.x - Height * s, ins.y + Height * c)
            };
        }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { ins }; }

        internal override void TransformGeometry(Matrix mat)
        {
            Width *= Geo.ScaleAlong(mat, Rotation);
            Height *= Geo.ScaleAlong(mat, Rotation + Math.PI / 2);
            Rotation = Geo.Norm(mat.TransformAngle(Rotation));
            mat.TransformInPlace(ins);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            Emitter e = new Emitter(sink, toWorld, ResolveColor(parentColor));
            gPoint[] c = Corners();
            for (int i = 0; i < 4; i++) e.Line(c[i], c[(i + 1) % 4]);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("InsertionPoint", () => ins, v => InsertionPoint = v as gPoint);
            m.Add("Width", () => Width, v => Width = Geo.D(v));
            m.Add("Height", () => Height, v => Height = Geo.D(v));
            m.Add("Rotation", () => Rotation != 0 ? (object)Rotation : null, v => Rotation = Geo.D(v));
        }

        internal override void CopyParts() { base.CopyParts(); ins = Geo.Copy(ins); }
    }

    /// <summary>One line of text; a new text is 1 unit high with width factor 1, left / baseline justified.</summary>
    public class vdText : vdFigure
    {
        gPoint ins = new gPoint();
        internal double Rotation;

        public vdText()
        {
            TextString = "";
            HorJustify = VdConstHorJust.VdTextAlignLeft;
            VerJustify = VdConstVerJust.VdTextVerBaseLine;
            Height = 1;
            WidthFactor = 1;
        }

        public string TextString { get; set; }
        public gPoint InsertionPoint { get { return ins; } set { ins = Geo.Copy(value); } }
        public VdConstHorJust HorJustify { get; set; }
        public VdConstVerJust VerJustify { get; set; }
        public vdTextstyle Style { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { ins }; }

        internal override void TransformGeometry(Matrix mat)
        {
            double sy = Geo.ScaleAlong(mat, Rotation + Math.PI / 2), sx = Geo.ScaleAlong(mat, Rotation);
            Height *= sy;
            if (sy > 0) WidthFactor *= sx / sy;
            Rotation = Geo.Norm(mat.TransformAngle(Rotation));
            mat.TransformInPlace(ins);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            new Emitter(sink, toWorld, ResolveColor(parentColor)).Text(TextString, ins, Height, Rotation, WidthFactor, HorJustify, VerJustify);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("TextString", () => TextString ?? "", v => TextString = v as string ?? "");
            m.Add("InsertionPoint", () => ins, v => InsertionPoint = v as gPoint);
            m.Add("Height", () => Height, v => Height = Geo.D(v));
            m.Add("WidthFactor", () => WidthFactor, v => WidthFactor = Geo.D(v));
            m.Add("Style", () => Style != null ? Style.Name : null,
                v => { if (Document != null) Style = Document.TextStyles.FindName(v as string) ?? Document.TextStyles.Standard; });
            m.Add("HorJustify", () => HorJustify, v => HorJustify = (VdConstHorJust)v);
            m.Add("VerJustify", () => VerJustify, v => VerJustify = (VdConstVerJust)v);
            m.Add("Rotation", () => Rotation, v => Rotation = Geo.D(v));
        }

        internal override void Rebind(vdDocument document)
        {
            base.Rebind(document);
            if (document != null && Style != null && !document.TextStyles.Items.Contains(Style))
                Style = document.TextStyles.FindName(Style.Name) ?? document.TextStyles.Standard;
        }

        internal override void CopyParts() { base.CopyParts(); ins = Geo.Copy(ins); }
    }

    /// <summary>Multi-line text: only its string is kept.</summary>
    public class vdMText : vdFigure
    {
        public string TextString { get; set; }
    }

    /// <summary>Shows a block's figures scaled (Xscale, Yscale), rotated (radians) and moved to InsertionPoint.</summary>
    public class vdInsert : vdFigure
    {
        gPoint ins = new gPoint();

        public vdInsert() { Xscale = 1; Yscale = 1; }

        /// <summary>Scale 1, rotation 0.</summary>
        public void InitializeProperties()
        {
            Xscale = 1;
            Yscale = 1;
            Rotation = 0;
        }

        public gPoint InsertionPoint { get { return ins; } set { ins = Geo.Copy(value); } }
        public vdBlock Block { get; set; }
        public double Xscale { get; set; }
        public double Yscale { get; set; }
        public double Rotation { get; set; }

        /// <summary>Block coordinates to the insert's coordinates: scale, rotate, move.</summary>
        internal Matrix InsertMatrix
        {
            get
            {
                Matrix m = new Matrix();
                m.ScaleMatrix(Xscale, Yscale);
                m.RotateMatrix(Rotation);
                m.TranslateMatrix(ins.x, ins.y, ins.z);
                return m;
            }
        }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { ins }; }

        internal override void TransformGeometry(Matrix mat)
        {
            Xscale *= Geo.ScaleAlong(mat, Rotation);
            Yscale *= Geo.ScaleAlong(mat, Rotation + Math.PI / 2);
            Rotation = Geo.Norm(mat.TransformAngle(Rotation));
            mat.TransformInPlace(ins);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            if (Block != null) Geo.EmitAll(Block.Entities.Items, sink, toWorld == null ? InsertMatrix : InsertMatrix * toWorld, ResolveColor(parentColor));
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("Block", () => Block != null ? Block.Name : null, v => Block = Document != null ? Document.Blocks.FindName(v as string) : null);
            m.Add("InsertionPoint", () => ins, v => InsertionPoint = v as gPoint);
            m.Add("Xscale", () => Xscale, v => Xscale = Geo.D(v));
            m.Add("Yscale", () => Yscale, v => Yscale = Geo.D(v));
            m.Add("Rotation", () => Rotation, v => Rotation = Geo.D(v));
        }

        internal override void Rebind(vdDocument document)
        {
            base.Rebind(document);
            if (document != null && Block != null && !document.Blocks.Items.Contains(Block))
                Block = document.Blocks.FindName(Block.Name);
        }

        internal override void CopyParts() { base.CopyParts(); ins = Geo.Copy(ins); }
    }

    /// <summary>
    /// A dimension. Linear (aligned / rotated): measures DefPoint1→DefPoint2 along Rotation, line through
    /// LinePosition. Radial: centre DefPoint1, point on the circle LinePosition. Angular: centre DefPoint1,
    /// arms towards DefPoint3 and DefPoint4, arc through LinePosition. dimText replaces the measured value
    /// ("&lt;&gt;" in it stands for the value).
    /// </summary>
    public class vdDimension : vdFigure
    {
        gPoint d1 = new gPoint(), d2 = new gPoint(), d3 = new gPoint(), d4 = new gPoint(), linePos = new gPoint(), textPos = new gPoint();
        double textHeight;

        public vdDimension() { UsingDefaultTextPosition = true; dimType = VdConstDimType.dimRotated; }

        public gPoint DefPoint1 { get { return d1; } set { d1 = Geo.Copy(value); } }
        public gPoint DefPoint2 { get { return d2; } set { d2 = Geo.Copy(value); } }
        public gPoint DefPoint3 { get { return d3; } set { d3 = Geo.Copy(value); } }
        public gPoint DefPoint4 { get { return d4; } set { d4 = Geo.Copy(value); } }
        public gPoint LinePosition { get { return linePos; } set { linePos = Geo.Copy(value); } }
        public gPoint TextPosition { get { return textPos; } set { textPos = Geo.Copy(value); } }
        public double Rotation { get; set; }
        public vdDimstyle Style { get; set; }
        public vdTextstyle TextStyle { get; set; }

        /// <summary>The text height; 0 (the default) takes the dimension style's.</summary>
        public double TextHeight
        {
            get
            {
                if (textHeight > 0) return textHeight;
                vdDimstyle st = Style ?? (Document != null ? Document.DimStyles.Standard : null);
                return st != null && st.TextHeight > 0 ? st.TextHeight : 2.5;
            }
            set { textHeight = value; }
        }
        public bool UsingDefaultTextPosition { get; set; }
        public string dimText { get; set; }
        public VdConstDimType dimType { get; set; }
        public VdConstDimTextMovement TextMovement { get; set; }
        public VdConstDimTextHorRot TextHorRotation { get; set; }

        bool IsRadial { get { return dimType == VdConstDimType.dimRadial; } }
        bool IsAngular { get { return dimType == VdConstDimType.dimAngular3P || dimType == VdConstDimType.dim_Angular3P; } }

        /// <summary>Keeps TextPosition at the default place while UsingDefaultTextPosition is set.</summary>
        public override void Update()
        {
            base.Update();
            if (!UsingDefaultTextPosition) return;
            double rot;
            string label;
            textPos = DefaultText(out rot, out label);
        }

        internal override List<gPoint> GripRefs()
        {
            if (IsRadial) return new List<gPoint> { d1, linePos };
            if (IsAngular) return new List<gPoint> { d1, d3, d4, linePos };
            return new List<gPoint> { d1, d2, linePos, textPos };
        }

        internal override void TransformGeometry(Matrix mat)
        {
            if (textHeight > 0) textHeight *= Math.Sqrt(Math.Abs(mat.Determinant));
            Rotation = Geo.Norm(mat.TransformAngle(Rotation));
            foreach (gPoint p in new[] { d1, d2, d3, d4, linePos, textPos }) mat.TransformInPlace(p);
        }

        string Label(double measured, string prefix, string suffix)
        {
            string m = prefix + Geo.Num(measured) + suffix;
            if (string.IsNullOrEmpty(dimText)) return m;
            return dimText.Replace("<>", m);
        }

        void LinearFeet(out gPoint f1, out gPoint f2, out double measured)
        {
            double ux = Math.Cos(Rotation), uy = Math.Sin(Rotation);
            double t1 = (d1.x - linePos.x) * ux + (d1.y - linePos.y) * uy;
            double t2 = (d2.x - linePos.x) * ux + (d2.y - linePos.y) * uy;
            f1 = new gPoint(linePos.x + ux * t1, linePos.y + uy * t1);
            f2 = new gPoint(linePos.x + ux * t2, linePos.y + uy * t2);
            measured = Math.Abs(t2 - t1);
        }

        void AngularSweep(out double a3, out double span, out double radius)
        {
            a3 = d1.GetAngle(d3);
            double a4 = d1.GetAngle(d4);
            span = Geo.Norm(a4 - a3);
            radius = d1.Distance2D(linePos);
            if (radius < 1e-12) radius = d1.Distance2D(d3);
            if (radius >= 1e-12 && Geo.Norm(d1.GetAngle(linePos) - a3) > span) { a3 = a4; span = 2 * Math.PI - span; }
        }

        /// <summary>Default text place (centre of the text's baseline), its rotation and its label.</summary>
        gPoint DefaultText(out double rotation, out string label)
        {
            if (IsRadial)
            {
                rotation = Geo.Readable(d1.GetAngle(linePos));
                label = Label(d1.Distance2D(linePos), "R", "");
                return gPoint.MidPoint(d1, linePos);
            }
            if (IsAngular)
            {
                double a3, span, r;
                AngularSweep(out a3, out span, out r);
                rotation = Geo.Readable(a3 + span / 2 + Math.PI / 2);
                label = Label(span * 180 / Math.PI, "", "°");
                return d1.Polar(a3 + span / 2, r);
            }
            gPoint f1, f2;
            double measured;
            LinearFeet(out f1, out f2, out measured);
            rotation = Geo.Readable(Rotation);
            label = Label(measured, "", "");
            return gPoint.MidPoint(f1, f2);
        }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            Emitter e = new Emitter(sink, toWorld, ResolveColor(parentColor));
            double th = TextHeight, arrow = th * 0.8, rot;
            string label;
            gPoint at = DefaultText(out rot, out label);
            if (!UsingDefaultTextPosition && textPos != null) at = textPos;

            if (IsRadial)
            {
                e.Line(d1, linePos);
                Arrow(e, linePos, d1.GetAngle(linePos), arrow);
            }
            else if (IsAngular)
            {
                double a3, span, r;
                AngularSweep(out a3, out span, out r);
                e.Arc(d1, r, a3, a3 + span);
                ExtensionLine(e, d3, d1.Polar(a3, r), th);
                ExtensionLine(e, d4, d1.Polar(a3 + span, r), th);
                Arrow(e, d1.Polar(a3, r), a3 - Math.PI / 2, arrow);
                Arrow(e, d1.Polar(a3 + span, r), a3 + span + Math.PI / 2, arrow);
            }
            else
            {
                gPoint f1, f2;
                double measured;
                LinearFeet(out f1, out f2, out measured);
                ExtensionLine(e, d1, f1, th);
                ExtensionLine(e, d2, f2, th);
                e.Line(f1, f2);
                if (f1.Distance2D(f2) > 1e-12)
                {
                    Arrow(e, f1, f2.GetAngle(f1), arrow);
                    Arrow(e, f2, f1.GetAngle(f2), arrow);
                }
            }
            // The text sits just above its place, on the side its reading direction calls "up".
            gPoint pos = at.Polar(rot + Math.PI / 2, th * 0.3);
            e.Text(label, pos, th, rot, 1, VdConstHorJust.VdTextHorCenter, VdConstVerJust.VdTextVerBaseLine);
        }

        static void ExtensionLine(Emitter e, gPoint from, gPoint foot, double th)
        {
            double len = from.Distance2D(foot);
            if (len < 1e-9) return;
            double a = from.GetAngle(foot);
            e.Line(from.Polar(a, Math.Min(th * 0.25, len)), foot.Polar(a, th * 0.5));
        }

        /// <summary>A closed arrowhead with its tip at <paramref name="tip"/>, pointing in direction <paramref name="dir"/>.</summary>
        static void Arrow(Emitter e, gPoint tip, double dir, double size)
        {
            if (!(size > 0)) return;
            gPoint a = tip.Polar(dir + Math.PI - 0.3, size), b = tip.Polar(dir + Math.PI + 0.3, size);
            e.Line(tip, a);
            e.Line(a, b);
            e.Line(b, tip);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("DefPoint1", () => d1, v => DefPoint1 = v as gPoint);
            m.Add("DefPoint2", () => d2, v => DefPoint2 = v as gPoint);
            m.Add("DefPoint3", () => d3, v => DefPoint3 = v as gPoint);
            m.Add("DefPoint4", () => d4, v => DefPoint4 = v as gPoint);
            m.Add("LinePosition", () => linePos, v => LinePosition = v as gPoint);
            m.Add("TextPosition", () => textPos, v => TextPosition = v as gPoint);
            m.Add("Rotation", () => Rotation, v => Rotation = Geo.D(v));
            m.Add("Style", () => Style != null ? Style.Name : null,
                v => { if (Document != null) Style = Document.DimStyles.FindName(v as string) ?? Document.DimStyles.Standard; });
            m.Add("TextStyle", () => TextStyle != null ? TextStyle.Name : null,
                v => { if (Document != null) TextStyle = Document.TextStyles.FindName(v as string) ?? Document.TextStyles.Standard; });
            m.Add("TextHeight", () => textHeight, v => textHeight = Geo.D(v));
            m.Add("UsingDefaultTextPosition", () => UsingDefaultTextPosition, v => UsingDefaultTextPosition = Convert.ToBoolean(v));
            m.Add("dimText", () => dimText, v => dimText = v as string);
            m.Add("dimType", () => dimType, v => dimType = (VdConstDimType)v);
            m.Add("TextMovement", () => TextMovement, v => TextMovement = (VdConstDimTextMovement)v);
            m.Add("TextHorRotation", () => TextHorRotation, v => TextHorRotation = (VdConstDimTextHorRot)v);
        }

        internal override void Rebind(vdDocument document)
        {
            base.Rebind(document);
            if (document == null) return;
            if (Style != null && !document.DimStyles.Items.Contains(Style)) Style = document.DimStyles.FindName(Style.Name) ?? document.DimStyles.Standard;
            if (TextStyle != null && !document.TextStyles.Items.Contains(TextStyle)) TextStyle = document.TextStyles.FindName(TextStyle.Name) ?? document.TextStyles.Standard;
        }

        internal override void CopyParts()
        {
            base.CopyParts();
            d1 = Geo.Copy(d1); d2 = Geo.Copy(d2); d3 = Geo.Copy(d3); d4 = Geo.Copy(d4);
            linePos = Geo.Copy(linePos); textPos = Geo.Copy(textPos);
        }
    }

    public class vdPoint : vdFigure
    {
        gPoint ins = new gPoint();

        public gPoint InsertionPoint { get { return ins; } set { ins = Geo.Copy(value); } }

        internal override List<gPoint> GripRefs() { return new List<gPoint> { ins }; }

        internal override void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor)
        {
            new Emitter(sink, toWorld, ResolveColor(parentColor)).Line(ins, ins);
        }

        internal override void Fields(FieldMap m)
        {
            base.Fields(m);
            m.Add("InsertionPoint", () => ins, v => InsertionPoint = v as gPoint);
        }

        internal override void CopyParts() { base.CopyParts(); ins = Geo.Copy(ins); }
    }
}
