// Stand-in for the CAD component (not the real library): the drawing document with its tables, its one
// layout, selections, handles, file open/save and the SHX font lists.
using System;
using System.Collections.Generic;
using System.IO;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;

namespace VectorDraw.Professional.vdObjects
{
    public class vdDocument
    {
        readonly vdLayout layout;
        vdActionUtility actionUtility;
        ulong lastHandle;

        /// <summary>Set by ZoomExtents to the extents of the layout's figures (null when it has none).</summary>
        internal Box ViewExtents;
        /// <summary>Set by Prompt.</summary>
        internal string PromptText;
        /// <summary>Raised by Redraw, ZoomExtents and Prompt.</summary>
        internal event EventHandler RedrawRequested;
        /// <summary>The control that shows this document (set by the control).</summary>
        internal object View;

        internal vdDocument()
        {
            LineTypes = new vdLineTypes();
            Layers = new vdLayers(this);
            TextStyles = new vdTextstyles();
            DimStyles = new vdDimstyles();
            HatchPatterns = new vdHatchPatterns();
            Blocks = new vdBlocks(this);
            Selections = new vdSelections();
            layout = new vdLayout(this);
            FileName = "";
            SupportPath = "";
            ResetTables();
        }

        public vdDimstyles DimStyles { get; private set; }
        public vdLayers Layers { get; private set; }
        public vdLineTypes LineTypes { get; private set; }
        public vdTextstyles TextStyles { get; private set; }
        public vdHatchPatterns HatchPatterns { get; private set; }
        public vdBlocks Blocks { get; private set; }
        public vdLayout ActionLayout { get { return layout; } }
        public vdLayout ActiveLayOut { get { return layout; } }
        public vdActionUtility ActionUtility { get { return actionUtility ?? (actionUtility = new vdActionUtility(this)); } }
        public vdSelections Selections { get; private set; }
        public string FileName { get; internal set; }
        /// <summary>Folders (separated by ';') searched for fonts and for files not found where named.</summary>
        public string SupportPath { get; set; }

        /// <summary>Clears the document and reads the file; false (document unchanged) when it is missing or not a drawing.</summary>
        public bool Open(string fileName) { return FileFormat.Open(this, fileName); }

        public bool SaveAs(string fileName) { return FileFormat.Save(this, fileName); }

        public void ZoomExtents()
        {
            ViewExtents = Extents.Of(layout.Entities.Items);
            RaiseRedraw();
        }

        public void Redraw(bool b) { RaiseRedraw(); }

        public void Prompt(string text)
        {
            PromptText = text;
            RaiseRedraw();
        }

        /// <summary>Big (Asian) SHX fonts: the built-in names.</summary>
        public StringArray GetBigSHXFonts() { return Fonts("Hztxt.shx", "gbcbig.shx"); }

        /// <summary>SHX fonts: the built-in names.</summary>
        public StringArray GetSHXFonts() { return Fonts("txt.shx", "romans.shx", "simplex.shx", "complex.shx", "isocp.shx"); }

        static StringArray Fonts(params string[] builtIn)
        {
            StringArray result = new StringArray();
            foreach (string n in builtIn) result.Add(n);
            return result;
        }

        IEnumerable<string> SupportFolders()
        {
            foreach (string part in (SupportPath ?? "").Split(';'))
            {
                string dir = part.Trim();
                if (dir.Length > 0 && Directory.Exists(dir)) yield return dir;
            }
        }

        /// <summary>The file itself when it exists, else the same name in a support folder; null when not found.</summary>
        internal string FindFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            if (File.Exists(fileName)) return fileName;
            if (Path.IsPathRooted(fileName)) return null;
            foreach (string dir in SupportFolders())
            {
                string p = Path.Combine(dir, fileName);
                if (File.Exists(p)) return p;
            }
            return null;
        }

        void RaiseRedraw()
        {
            EventHandler h = RedrawRequested;
            if (h != null) h(this, EventArgs.Empty);
        }

        internal ulong NewHandle() { return ++lastHandle; }
        internal void NoteHandle(ulong handle) { if (handle > lastHandle) lastHandle = handle; }

        /// <summary>Empties the document: standard table entries only, no blocks, no figures, no selections.</summary>
        internal void Clear()
        {
            LineTypes.Items.Clear();
            Layers.Items.Clear();
            TextStyles.Items.Clear();
            DimStyles.Items.Clear();
            HatchPatterns.Items.Clear();
            Blocks.Items.Clear();
            layout.Entities.Clear();
            Selections.Items.Clear();
            ViewExtents = null;
            lastHandle = 0;
            ResetTables();
        }

        /// <summary>Adds the standard entries that are missing.</summary>
        void ResetTables()
        {
            foreach (string name in new[] { "BYLAYER", "BYBLOCK", "Continuous", "CENTER2", "DASHED2", "PHANTOM2" })
                if (LineTypes.FindName(name) == null) LineTypes.Items.Add(new vdLineType(name));
            Layers.FindOrAdd("0");
            if (TextStyles.FindName("Standard") == null) TextStyles.Items.Add(new vdTextstyle("Standard"));
            if (DimStyles.FindName("Standard") == null) DimStyles.Items.Add(new vdDimstyle("Standard"));
            if (HatchPatterns.FindName("ANSI31") == null) HatchPatterns.Items.Add(new vdHatchPattern("ANSI31"));
        }
    }
}
