// Stand-in for the CAD component (not the real library): figure lists, selections and the named tables of
// a document (layers, line types, text styles, dimension styles, hatch patterns, blocks).

namespace VectorDraw.Professional.vdCollections
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using VectorDraw.Geometry;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Professional.vdFigures;

    /// <summary>
    /// An ordered list of figures. A list that belongs to a document (layout, block) gives each added figure
    /// that document and a handle; a list being filled by a shape gives figures without a document the shape's.
    /// </summary>
    public class vdEntities : IEnumerable<vdFigure>
    {
        internal readonly List<vdFigure> Items = new List<vdFigure>();
        internal vdDocument Owner;
        internal vdDocument FillDocument;

        public vdEntities() { }
        internal vdEntities(vdDocument owner) { Owner = owner; }

        public void AddItem(vdFigure item)
        {
            if (item == null) return;
            if (Owner != null)
            {
                if (item.Document != Owner || item.HandleId == 0) item.SetUnRegisterDocument(Owner);
            }
            else if (FillDocument != null && item.Document == null)
            {
                item.SetDocumentOnly(FillDocument);
            }
            Items.Add(item);
        }

        internal void Clear() { Items.Clear(); }

        public IEnumerator<vdFigure> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class vdCurves : IEnumerable<vdCurve>
    {
        internal readonly List<vdCurve> Items = new List<vdCurve>();
        internal vdCurves() { }

        public IEnumerator<vdCurve> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class vdSelection
    {
        public enum AddItemCheck { Nochecking }

        internal readonly List<vdFigure> Items = new List<vdFigure>();
        internal vdSelection() { }

        public int Count { get { return Items.Count; } }
        public vdFigure this[int index] { get { return Items[index]; } }
        public void RemoveAll() { Items.Clear(); }

        /// <summary>Adds the figure; with <paramref name="checkIfExists"/> a figure already in the selection is not added twice.</summary>
        public void AddItem(vdFigure item, bool checkIfExists)
        {
            if (item == null || (checkIfExists && Items.Contains(item))) return;
            Items.Add(item);
        }

        public void AddItem(vdFigure item, bool checkIfExists, AddItemCheck check) { AddItem(item, checkIfExists); }
    }

    public class vdSelections
    {
        internal readonly List<vdSelection> Items = new List<vdSelection>();
        internal vdSelections() { }

        public int Count { get { return Items.Count; } }
        public vdSelection this[int index] { get { return Items[index]; } }

        /// <summary>The grip selection: the last entry, made when there is none.</summary>
        internal vdSelection GetGripSelection()
        {
            if (Items.Count == 0) Items.Add(new vdSelection());
            return Items[Items.Count - 1];
        }
    }

    internal static class Table
    {
        internal static T Find<T>(List<T> items, string name, Func<T, string> nameOf) where T : class
        {
            if (name == null) return null;
            foreach (T item in items)
                if (string.Equals(nameOf(item), name, StringComparison.OrdinalIgnoreCase)) return item;
            return null;
        }
    }

    public class vdLayers
    {
        internal readonly List<vdLayer> Items = new List<vdLayer>();
        readonly vdDocument document;
        internal vdLayers(vdDocument document) { this.document = document; }

        public vdLayer FindName(string name) { return Table.Find(Items, name, l => l.Name); }

        /// <summary>The layer of that name, made (with the document's solid line type) when missing.</summary>
        internal vdLayer FindOrAdd(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            vdLayer l = FindName(name);
            if (l != null) return l;
            l = new vdLayer(name);
            l.LineType = document.LineTypes.Solid;
            Items.Add(l);
            return l;
        }

        internal vdLayer Layer0 { get { return FindOrAdd("0"); } }
    }

    public class vdLineTypes
    {
        internal readonly List<vdLineType> Items = new List<vdLineType>();
        internal vdLineTypes() { }

        public vdLineType FindName(string name) { return Table.Find(Items, name, l => l.Name); }

        /// <summary>The solid line type, Continuous.</summary>
        public vdLineType Solid
        {
            get
            {
                vdLineType t = FindName("Continuous");
                if (t == null) Items.Add(t = new vdLineType("Continuous"));
                return t;
            }
        }
    }

    public class vdTextstyles
    {
        internal readonly List<vdTextstyle> Items = new List<vdTextstyle>();
        internal vdTextstyles() { }

        public vdTextstyle FindName(string name) { return Table.Find(Items, name, s => s.Name); }

        public vdTextstyle Standard
        {
            get
            {
                vdTextstyle s = FindName("Standard");
                if (s == null) Items.Add(s = new vdTextstyle("Standard"));
                return s;
            }
        }
    }

    public class vdDimstyles
    {
        internal readonly List<vdDimstyle> Items = new List<vdDimstyle>();
        internal vdDimstyles() { }

        public vdDimstyle FindName(string name) { return Table.Find(Items, name, s => s.Name); }

        public vdDimstyle Standard
        {
            get
            {
                vdDimstyle s = FindName("Standard");
                if (s == null) Items.Add(s = new vdDimstyle("Standard"));
                return s;
            }
        }
    }

    public class vdHatchPatterns
    {
        internal readonly List<vdHatchPattern> Items = new List<vdHatchPattern>();
        internal vdHatchPatterns() { }

        public vdHatchPattern FindName(string name) { return Table.Find(Items, name, p => p.Name); }
    }

    public class vdBlocks
    {
        internal readonly List<vdBlock> Items = new List<vdBlock>();
        readonly vdDocument document;
        internal vdBlocks(vdDocument document) { this.document = document; }

        public vdBlock FindName(string name) { return Table.Find(Items, name, b => b.Name); }

        /// <summary>The block of that name (made empty when missing).</summary>
        internal vdBlock FindOrAdd(string name)
        {
            vdBlock b = FindName(name);
            if (b == null) Items.Add(b = new vdBlock(name, document));
            return b;
        }

        /// <summary>
        /// Loads the drawing in <paramref name="fileName"/> as the block named after the file (without extension);
        /// an existing block of that name gets the file's figures in place of its own. Null when the file cannot be read.
        /// </summary>
        public vdBlock AddFromFile(string fileName, bool b)
        {
            string path = document.FindFile(fileName);
            if (path == null) return null;
            return FileFormat.LoadBlock(document, path, Path.GetFileNameWithoutExtension(fileName));
        }
    }
}
