// Stand-in for the CAD component (not the real library): the base of every drawing object (document,
// handle, serialization hooks, cloning), colours and hatch settings.
using System.Drawing;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdObjects
{
    /// <summary>Base of drawing objects: belongs to a document and has a handle unique in it.</summary>
    public class vdPrimary
    {
        vdDocument document;
        ulong handle;

        public vdDocument Document { get { return document; } }
        public ulong HandleId { get { return handle; } }

        /// <summary>Recomputes derived data after the object's properties changed.</summary>
        public virtual void Update()
        {
        }

        /// <summary>Writes the object's fields; the base object has none of its own (its handle is written by the file).</summary>
        public virtual void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
        }

        /// <summary>Takes back a field written by Serialize; true when the name was one of this class's.</summary>
        public virtual bool DeSerialize(VectorDraw.Serialize.DeSerializer deserializer, string fieldname, object value)
        {
            return false;
        }

        /// <summary>Copies the shared properties of another object (figures: layer, colour, line type); an object without a document takes <paramref name="thisdocument"/>.</summary>
        public virtual void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            if (_from != null && document == null) document = thisdocument;
        }

        /// <summary>Attaches the object to a document (without adding it to any collection) and gives it a handle there.</summary>
        public void SetUnRegisterDocument(vdDocument document)
        {
            if (document == this.document && handle != 0) return;
            this.document = document;
            handle = document != null ? document.NewHandle() : 0;
        }

        /// <summary>
        /// Deep copy with a new handle in <paramref name="document"/>. With null the copy has no handle but still
        /// refers to this object's document, so its layers and styles resolve.
        /// </summary>
        public virtual object Clone(vdDocument document)
        {
            vdPrimary copy = (vdPrimary)MemberwiseClone();
            copy.document = document ?? this.document;
            copy.handle = 0;
            copy.CopyParts();
            copy.Rebind(copy.document);
            if (document != null) copy.handle = document.NewHandle();
            return copy;
        }

        /// <summary>Called on a fresh MemberwiseClone: replace shared reference members with copies.</summary>
        internal virtual void CopyParts() { }

        /// <summary>Called on a clone: point table references (layers, styles) to the entries of <paramref name="document"/>.</summary>
        internal virtual void Rebind(vdDocument document) { }

        /// <summary>Sets the document without giving a handle (figures drawn inside a shape).</summary>
        internal void SetDocumentOnly(vdDocument document) { this.document = document; }

        /// <summary>Sets the document and a known handle (file reading).</summary>
        internal void SetDocumentAndHandle(vdDocument document, ulong handle)
        {
            this.document = document;
            this.handle = handle;
            if (document != null) document.NoteHandle(handle);
        }
    }

    /// <summary>A colour: by layer, by block, an index colour (ACI 1..255), the foreground colour, or RGB.</summary>
    public class vdColor
    {
        public enum ColorType { ByLayer }

        internal enum Kind { ByLayer, ByBlock, Index, Foreground, Rgb }

        internal Kind ColorKind = Kind.ByLayer;
        int index;
        Color rgb = Color.Black;

        static readonly string[] IndexNames = { "ByBlock", "Red", "Yellow", "Green", "Cyan", "Blue", "Magenta", "White" };

        public vdColor() { }
        public vdColor(Color color)
        {
            if (color.IsEmpty) ColorKind = Kind.ByLayer;
            else { ColorKind = Kind.Rgb; rgb = Color.FromArgb(255, color.R, color.G, color.B); }
        }
        public vdColor(ColorType type) { ColorKind = Kind.ByLayer; }

        internal static vdColor Foreground() { vdColor c = new vdColor(); c.ColorKind = Kind.Foreground; return c; }

        internal bool IsByLayer { get { return ColorKind == Kind.ByLayer; } }
        internal bool IsByBlock { get { return ColorKind == Kind.ByBlock; } }

        /// <summary>Sets an index colour: 0 = by block, 256 = by layer, 1..255 = ACI.</summary>
        public int ColorIndex
        {
            set
            {
                if (value <= 0) ColorKind = Kind.ByBlock;
                else if (value >= 256) ColorKind = Kind.ByLayer;
                else { ColorKind = Kind.Index; index = value; }
            }
        }

        public void SetUnRegisterDocument(vdDocument document) { }

        /// <summary>
        /// Reads the packed form: top byte 0xC0 = by layer, 0xC1 = by block, 0xC3 = index colour in the low byte,
        /// 0xC5 = foreground; anything else is RGB in the low three bytes.
        /// </summary>
        public void FromInt32(int value)
        {
            uint v = unchecked((uint)value);
            switch (v >> 24)
            {
                case 0xC0: ColorKind = Kind.ByLayer; break;
                case 0xC1: ColorKind = Kind.ByBlock; break;
                case 0xC3: ColorIndex = (int)(v & 0xFF); break;
                case 0xC5: ColorKind = Kind.Foreground; break;
                default:
                    ColorKind = Kind.Rgb;
                    rgb = Color.FromArgb(255, (int)((v >> 16) & 0xFF), (int)((v >> 8) & 0xFF), (int)(v & 0xFF));
                    break;
            }
        }

        public int ToInt32()
        {
            switch (ColorKind)
            {
                case Kind.ByLayer: return unchecked((int)0xC0000000);
                case Kind.ByBlock: return unchecked((int)0xC1000000);
                case Kind.Index: return unchecked((int)(0xC3000000u | (uint)index));
                case Kind.Foreground: return unchecked((int)0xC5000007u);
                default: return (rgb.R << 16) | (rgb.G << 8) | rgb.B;
            }
        }

        /// <summary>The display colour; by layer and by block give Color.Empty (resolved by the figure).</summary>
        public Color AsSystemColor()
        {
            switch (ColorKind)
            {
                case Kind.ByLayer:
                case Kind.ByBlock: return Color.Empty;
                case Kind.Foreground: return Color.Black;
                case Kind.Index: return Aci(index);
                default: return rgb;
            }
        }

        public object Clone() { return MemberwiseClone(); }

        public override string ToString()
        {
            switch (ColorKind)
            {
                case Kind.ByLayer: return "ByLayer";
                case Kind.ByBlock: return "ByBlock";
                case Kind.Foreground: return "Foreground";
                case Kind.Index: return index < IndexNames.Length ? IndexNames[index] : "Color " + index;
                default: return rgb.R + "," + rgb.G + "," + rgb.B;
            }
        }

        /// <summary>The named index colours 1..7; other indexes show black.</summary>
        internal static Color Aci(int i)
        {
            switch (i)
            {
                case 1: return Color.FromArgb(255, 0, 0);
                case 2: return Color.FromArgb(255, 255, 0);
                case 3: return Color.FromArgb(0, 255, 0);
                case 4: return Color.FromArgb(0, 255, 255);
                case 5: return Color.FromArgb(0, 0, 255);
                case 6: return Color.FromArgb(255, 0, 255);
                case 7: return Color.FromArgb(255, 255, 255);
            }
            return Color.Black;
        }
    }

    /// <summary>Hatch settings of a closed polyline: pattern, colour, scale, angle (radians) and whether the outline shows.</summary>
    public class vdHatchProperties
    {
        public vdHatchProperties(VdConstFill fillMode)
        {
            FillColor = new vdColor();
            HatchScale = 1;
            DrawBoundary = true;
        }

        public vdHatchPattern HatchPattern { get; set; }
        public vdColor FillColor { get; set; }
        public double HatchScale { get; set; }
        public double HatchAngle { get; set; }
        public bool DrawBoundary { get; set; }

        internal vdHatchProperties Copy()
        {
            vdHatchProperties h = (vdHatchProperties)MemberwiseClone();
            if (FillColor != null) h.FillColor = (vdColor)FillColor.Clone();
            return h;
        }
    }
}
