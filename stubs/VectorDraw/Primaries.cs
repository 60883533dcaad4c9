// Stand-in for the CAD component (not the real library): the figure base class (layer, colour, line type,
// grips, transforms, drawing hook) and the table entries of a document (layers, styles, line types,
// hatch patterns, blocks) and its layout.

namespace VectorDraw.Professional.vdPrimaries
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using VectorDraw.Geometry;
    using VectorDraw.Render;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.Constants;

    /// <summary>Base of everything drawn: layer, pen colour, line type, grips, transforms.</summary>
    public class vdFigure : vdPrimary
    {
        vdColor penColor = new vdColor();

        public vdLayer Layer { get; set; }
        public vdColor PenColor { get { return penColor; } set { penColor = value; } }
        public vdLineType LineType { get; set; }

        /// <summary>Layer 0, colour by layer, line type BYLAYER (from the figure's document when it has one).</summary>
        public void setDocumentDefaults()
        {
            PenColor = new vdColor(vdColor.ColorType.ByLayer);
            if (Document == null) return;
            Layer = Document.Layers.Layer0;
            LineType = Document.LineTypes.FindName("BYLAYER");
        }

        /// <summary>Points of the figure that grips show, in world coordinates (copies).</summary>
        public virtual gPoints GetGripPoints()
        {
            gPoints g = new gPoints();
            foreach (gPoint p in GripRefs()) g.Add(p);
            return g;
        }

        /// <summary>Moves the grips with the given indexes (as returned by GetGripPoints) by (dx, dy, dz).</summary>
        public virtual void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0) return;
            List<gPoint> refs = GripRefs();
            foreach (int i in Indexes.Items)
            {
                if (i < 0 || i >= refs.Count) continue;
                refs[i].x += dx; refs[i].y += dy; refs[i].z += dz;
            }
            Update();
        }

        /// <summary>Moves the figure's geometry by the matrix.</summary>
        public virtual void Transformby(Matrix mat)
        {
            if (mat == null) return;
            TransformGeometry(mat);
            Update();
        }

        /// <summary>Breaks the figure into simpler ones in world coordinates; a simple figure gives a copy of itself.</summary>
        public virtual vdEntities Explode()
        {
            vdEntities list = new vdEntities();
            list.AddItem((vdFigure)Clone(Document));
            return list;
        }

        public override void Update()
        {
            base.Update();
            if (PenColor == null) PenColor = new vdColor(vdColor.ColorType.ByLayer);
            if (Layer == null && Document != null) Layer = Document.Layers.Layer0;
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            vdFigure f = _from as vdFigure;
            if (f == null) return;
            Layer = f.Layer;
            PenColor = f.PenColor != null ? (vdColor)f.PenColor.Clone() : null;
            LineType = f.LineType;
            if (thisdocument != null && f.Document != null && thisdocument != f.Document) Rebind(thisdocument);
        }

        /// <summary>Writes the fields listed by Fields (base first); a field whose value is null is left out.</summary>
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
            FieldMap m = new FieldMap();
            Fields(m);
            for (int i = 0; i < m.Names.Count; i++) serializer.Serialize(m.Getters[i](), m.Names[i]);
        }

        /// <summary>Takes back a field listed by Fields; false for other names.</summary>
        public override bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            FieldMap m = new FieldMap();
            Fields(m);
            int i = m.Names.IndexOf(fieldname);
            if (i < 0) return false;
            m.Setters[i](value);
            return true;
        }

        /// <summary>The figure's file fields: layer name, pen colour (packed), line type name (left out when null).</summary>
        internal virtual void Fields(FieldMap m)
        {
            m.Add("Layer", () => Layer != null ? Layer.Name : null, v => { if (Document != null) Layer = Document.Layers.FindOrAdd(v as string); });
            m.Add("PenColor", () => (PenColor ?? new vdColor()).ToInt32(), v => { vdColor c = new vdColor(); c.FromInt32(Convert.ToInt32(v)); PenColor = c; });
            m.Add("LineType", () => LineType != null ? LineType.Name : null, v => { if (Document != null) LineType = Document.LineTypes.FindName(v as string); });
        }

        internal override void CopyParts()
        {
            base.CopyParts();
            if (penColor != null) penColor = (vdColor)penColor.Clone();
        }

        internal override void Rebind(vdDocument document)
        {
            base.Rebind(document);
            if (document == null) return;
            if (Layer != null && !document.Layers.Items.Contains(Layer)) Layer = document.Layers.FindOrAdd(Layer.Name);
            if (LineType != null && !document.LineTypes.Items.Contains(LineType)) LineType = document.LineTypes.FindName(LineType.Name);
        }

        /// <summary>The live points behind the grips; moving them moves the figure.</summary>
        internal virtual List<gPoint> GripRefs() { return new List<gPoint>(); }

        /// <summary>Applies the matrix to the geometry (no Update); the base moves the grip points.</summary>
        internal virtual void TransformGeometry(Matrix mat)
        {
            foreach (gPoint p in GripRefs()) mat.TransformInPlace(p);
        }

        /// <summary>Hands the figure's primitives, moved by <paramref name="toWorld"/>, to the sink.</summary>
        internal virtual void Emit(IPrimitiveSink sink, Matrix toWorld, Color parentColor) { }

        /// <summary>The colour the figure draws with: BYLAYER through its layer, BYBLOCK from the parent.</summary>
        internal Color ResolveColor(Color parentColor) { return Resolve(PenColor, parentColor); }

        /// <summary>Resolves a colour of this figure (pen or fill): BYLAYER through its layer (layer 0 when it has none), BYBLOCK from the parent.</summary>
        internal Color Resolve(vdColor c, Color parentColor)
        {
            if (c == null || c.IsByLayer)
            {
                vdLayer l = Layer ?? (Document != null ? Document.Layers.FindName("0") : null);
                if (l == null || l.PenColor == null || l.PenColor.IsByLayer) return Color.Empty;
                if (l.PenColor.IsByBlock) return parentColor;
                return l.PenColor.AsSystemColor();
            }
            if (c.IsByBlock) return parentColor;
            return c.AsSystemColor();
        }
    }

    /// <summary>A layer: colour, line type and line weight for the figures drawn BYLAYER on it.</summary>
    public class vdLayer
    {
        internal string Name;
        internal vdLayer(string name) { Name = name; PenColor = vdColor.Foreground(); LineWeight = VdConstLineWeight.LW_DEFAULT; }

        public vdColor PenColor { get; set; }
        public vdLineType LineType { get; set; }
        public VdConstLineWeight LineWeight { get; set; }
    }

    /// <summary>A text style: font files, a height (0 = none fixed) and a width factor.</summary>
    public class vdTextstyle
    {
        internal string Name;
        internal vdTextstyle(string name) { Name = name; FontFile = "txt.shx"; BigFontFile = ""; WidthFactor = 1; }

        public string FontFile { get; set; }
        public string BigFontFile { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; }
    }

    /// <summary>A dimension style; only the text height is kept.</summary>
    public class vdDimstyle
    {
        internal string Name;
        internal vdDimstyle(string name) { Name = name; TextHeight = 2.5; }

        public double TextHeight { get; set; }
    }

    /// <summary>The drawable form of a line type (the line samples are drawn solid).</summary>
    public class grLineType
    {
        internal grLineType() { }
    }

    public class vdLineType
    {
        internal string Name;
        internal vdLineType(string name) { Name = name; }

        public grLineType GetgrLineType() { return new grLineType(); }
        public override string ToString() { return Name; }
    }

    /// <summary>A hatch pattern: parallel lines at an angle and spacing (ANSI31: 45°, 3.175).</summary>
    public class vdHatchPattern
    {
        internal string Name;
        internal double LineAngle = Math.PI / 4, Spacing = 3.175;
        internal vdHatchPattern(string name) { Name = name; }
    }

    /// <summary>A named group of figures that inserts show.</summary>
    public class vdBlock
    {
        internal vdEntities Entities;
        internal vdBlock(string name, vdDocument document) { Name = name; Entities = new vdEntities(document); }

        public string Name { get; internal set; }

        /// <summary>Extents of the block's figures (a zero box at the origin when it has none).</summary>
        public Box BoundingBox()
        {
            return Extents.Of(Entities.Items) ?? new Box(0, 0, 0, 0);
        }
    }

    /// <summary>The document's drawing space: its figures in order and its printer.</summary>
    public class vdLayout
    {
        internal vdDocument Document;
        VectorDraw.Professional.vdObjects.vdPrint printer;

        internal vdLayout(vdDocument document)
        {
            Document = document;
            Entities = new vdEntities(document);
        }

        public vdEntities Entities { get; private set; }
        public VectorDraw.Professional.vdObjects.vdPrint Printer
        {
            get { return printer ?? (printer = new VectorDraw.Professional.vdObjects.vdPrint(this)); }
        }
    }
}
