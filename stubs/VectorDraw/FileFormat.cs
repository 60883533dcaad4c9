// Stand-in for the CAD component (not the real library): reads and writes the stand-in's own plain XML
// drawing format (tables, blocks, the layout's figures with the fields each figure serializes).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;

namespace VectorDraw
{
    internal static class FileFormat
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        // ---------- reading ----------

        static XmlElement LoadRoot(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            XmlDocument x = new XmlDocument { PreserveWhitespace = true };
            try { x.Load(path); }
            catch (Exception ex) when (ex is XmlException || ex is IOException || ex is UnauthorizedAccessException) { return null; }
            XmlElement root = x.DocumentElement;
            return root != null && root.Name == "vdDocument" ? root : null;
        }

        /// <summary>Clears the document and fills it from the file; false when the file is missing or not a drawing.</summary>
        internal static bool Open(vdDocument doc, string fileName)
        {
            XmlElement root = LoadRoot(doc.FindFile(fileName) ?? fileName);
            if (root == null) return false;
            doc.Clear();
            foreach (XmlElement f in root.SelectNodes("//Figure"))
                doc.NoteHandle(ULong(Attr(f, "HandleId")));
            ReadTables(root, doc, true);
            List<KeyValuePair<vdBlock, XmlElement>> blocks = new List<KeyValuePair<vdBlock, XmlElement>>();
            foreach (XmlElement b in Children(root, "Blocks", "Block"))
            {
                string name = Attr(b, "Name");
                if (!string.IsNullOrEmpty(name)) blocks.Add(new KeyValuePair<vdBlock, XmlElement>(doc.Blocks.FindOrAdd(name), b));
            }
            foreach (KeyValuePair<vdBlock, XmlElement> b in blocks) ReadFigures(b.Value, doc, b.Key.Entities, true);
            XmlElement entities = root["Entities"];
            if (entities != null) ReadFigures(entities, doc, doc.ActiveLayOut.Entities, true);
            doc.FileName = fileName;
            return true;
        }

        /// <summary>
        /// Reads the file's figures into the block <paramref name="name"/> (replacing its figures); table entries
        /// the document lacks are taken from the file. Null when the file cannot be read.
        /// </summary>
        internal static vdBlock LoadBlock(vdDocument doc, string path, string name)
        {
            XmlElement root = LoadRoot(path);
            if (root == null) return null;
            ReadTables(root, doc, false);
            vdBlock block = doc.Blocks.FindOrAdd(name);
            block.Entities.Clear();
            XmlElement entities = root["Entities"];
            if (entities != null) ReadFigures(entities, doc, block.Entities, false);
            return block;
        }

        static void ReadTables(XmlElement root, vdDocument doc, bool overwrite)
        {
            foreach (XmlElement e in Children(root, "LineTypes", "LineType"))
            {
                string name = Attr(e, "Name");
                if (string.IsNullOrEmpty(name)) continue;
                if (doc.LineTypes.FindName(name) == null) doc.LineTypes.Items.Add(new vdLineType(name));
            }
            foreach (XmlElement e in Children(root, "Layers", "Layer"))
            {
                string name = Attr(e, "Name");
                if (string.IsNullOrEmpty(name)) continue;
                bool exists = doc.Layers.FindName(name) != null;
                if (exists && !overwrite) continue;
                vdLayer l = doc.Layers.FindOrAdd(name);
                string color = Attr(e, "PenColor"), lineType = Attr(e, "LineType"), weight = Attr(e, "LineWeight");
                int iv;
                if (color != null && int.TryParse(color, NumberStyles.Integer, Inv, out iv)) { l.PenColor = new vdColor(); l.PenColor.FromInt32(iv); }
                if (lineType != null) l.LineType = doc.LineTypes.FindName(lineType) ?? doc.LineTypes.Solid;
                if (weight != null && int.TryParse(weight, NumberStyles.Integer, Inv, out iv)) l.LineWeight = (VectorDraw.Professional.Constants.VdConstLineWeight)iv;
            }
            foreach (XmlElement e in Children(root, "TextStyles", "TextStyle"))
            {
                string name = Attr(e, "Name");
                if (string.IsNullOrEmpty(name)) continue;
                vdTextstyle s = doc.TextStyles.FindName(name);
                if (s != null && !overwrite) continue;
                if (s == null) doc.TextStyles.Items.Add(s = new vdTextstyle(name));
                if (Attr(e, "FontFile") != null) s.FontFile = Attr(e, "FontFile");
                if (Attr(e, "BigFontFile") != null) s.BigFontFile = Attr(e, "BigFontFile");
                s.Height = Double(Attr(e, "Height"), s.Height);
                s.WidthFactor = Double(Attr(e, "WidthFactor"), s.WidthFactor);
            }
            foreach (XmlElement e in Children(root, "DimStyles", "DimStyle"))
            {
                string name = Attr(e, "Name");
                if (string.IsNullOrEmpty(name)) continue;
                vdDimstyle s = doc.DimStyles.FindName(name);
                if (s != null && !overwrite) continue;
                if (s == null) doc.DimStyles.Items.Add(s = new vdDimstyle(name));
                s.TextHeight = Double(Attr(e, "TextHeight"), s.TextHeight);
            }
            foreach (XmlElement e in Children(root, "HatchPatterns", "HatchPattern"))
            {
                string name = Attr(e, "Name");
                if (!string.IsNullOrEmpty(name) && doc.HatchPatterns.FindName(name) == null)
                    doc.HatchPatterns.Items.Add(new vdHatchPattern(name));
            }
        }

        /// <summary>
        /// Creates each figure by its type name (searching all loaded assemblies), gives it the document (and the
        /// written handle when <paramref name="keepHandles"/>), hands it its fields and adds it to the list.
        /// </summary>
        static void ReadFigures(XmlElement parent, vdDocument doc, vdEntities into, bool keepHandles)
        {
            DeSerializer ds = new DeSerializer();
            foreach (XmlNode node in parent.ChildNodes)
            {
                XmlElement fe = node as XmlElement;
                if (fe == null || fe.Name != "Figure") continue;
                vdFigure fig = (vdFigure)Activator.CreateInstance(FieldCodec.FindType(Attr(fe, "Type")), true);
                ulong handle = ULong(Attr(fe, "HandleId"));
                if (keepHandles && handle != 0) fig.SetDocumentAndHandle(doc, handle);
                else fig.SetUnRegisterDocument(doc);
                foreach (XmlNode fn in fe.ChildNodes)
                {
                    XmlElement field = fn as XmlElement;
                    if (field == null || field.Name != "Field") continue;
                    object value;
                    if (FieldCodec.Decode(Attr(field, "Type"), field.InnerText, out value))
                        fig.DeSerialize(ds, Attr(field, "Name"), value);
                }
                fig.Update();
                into.AddItem(fig);
            }
        }

        static IEnumerable<XmlElement> Children(XmlElement root, string section, string item)
        {
            foreach (XmlNode sec in root.ChildNodes)
            {
                if (!(sec is XmlElement) || sec.Name != section) continue;
                foreach (XmlNode n in sec.ChildNodes)
                    if (n is XmlElement && n.Name == item) yield return (XmlElement)n;
            }
        }

        static string Attr(XmlElement e, string name)
        {
            XmlAttribute a = e.Attributes[name];
            return a != null ? a.Value : null;
        }

        static double Double(string s, double fallback)
        {
            double v;
            return s != null && double.TryParse(s, NumberStyles.Float, Inv, out v) ? v : fallback;
        }

        static ulong ULong(string s)
        {
            ulong v;
            return s != null && ulong.TryParse(s, NumberStyles.Integer, Inv, out v) ? v : 0;
        }

        // ---------- writing ----------

        internal static bool Save(vdDocument doc, string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return false;
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false) };
            try
            {
                using (XmlWriter w = XmlWriter.Create(fileName, settings))
                {
                    w.WriteStartDocument();
                    w.WriteStartElement("vdDocument");

                    w.WriteStartElement("Layers");
                    foreach (vdLayer l in doc.Layers.Items)
                        Element(w, "Layer", "Name", l.Name, "PenColor", (l.PenColor ?? vdColor.Foreground()).ToInt32().ToString(Inv),
                            "LineType", l.LineType != null ? l.LineType.Name : "Continuous", "LineWeight", ((int)l.LineWeight).ToString(Inv));
                    w.WriteEndElement();
                    w.WriteStartElement("LineTypes");
                    foreach (vdLineType t in doc.LineTypes.Items) Element(w, "LineType", "Name", t.Name);
                    w.WriteEndElement();
                    w.WriteStartElement("TextStyles");
                    foreach (vdTextstyle t in doc.TextStyles.Items)
                        Element(w, "TextStyle", "Name", t.Name, "FontFile", t.FontFile ?? "", "BigFontFile", t.BigFontFile ?? "",
                            "Height", t.Height.ToString("R", Inv), "WidthFactor", t.WidthFactor.ToString("R", Inv));
                    w.WriteEndElement();
                    w.WriteStartElement("DimStyles");
                    foreach (vdDimstyle d in doc.DimStyles.Items) Element(w, "DimStyle", "Name", d.Name, "TextHeight", d.TextHeight.ToString("R", Inv));
                    w.WriteEndElement();
                    w.WriteStartElement("HatchPatterns");
                    foreach (vdHatchPattern h in doc.HatchPatterns.Items) Element(w, "HatchPattern", "Name", h.Name);
                    w.WriteEndElement();
                    w.WriteStartElement("Blocks");
                    foreach (vdBlock b in doc.Blocks.Items)
                    {
                        w.WriteStartElement("Block");
                        w.WriteAttributeString("Name", b.Name);
                        WriteFigures(w, b.Entities.Items);
                        w.WriteEndElement();
                    }
                    w.WriteEndElement();

                    w.WriteStartElement("Entities");
                    WriteFigures(w, doc.ActiveLayOut.Entities.Items);
                    w.WriteEndElement();

                    w.WriteEndElement();
                    w.WriteEndDocument();
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
            {
                return false;
            }
            doc.FileName = fileName;
            return true;
        }

        static void Element(XmlWriter w, string name, params string[] attributes)
        {
            w.WriteStartElement(name);
            for (int i = 0; i + 1 < attributes.Length; i += 2) w.WriteAttributeString(attributes[i], attributes[i + 1]);
            w.WriteEndElement();
        }

        static void WriteFigures(XmlWriter w, List<vdFigure> figures)
        {
            foreach (vdFigure f in figures)
            {
                Serializer s = new Serializer();
                f.Serialize(s);
                w.WriteStartElement("Figure");
                w.WriteAttributeString("Type", f.GetType().FullName);
                w.WriteAttributeString("HandleId", f.HandleId.ToString(Inv));
                foreach (Serializer.Field field in s.Fields)
                {
                    w.WriteStartElement("Field");
                    w.WriteAttributeString("Name", field.Name);
                    w.WriteAttributeString("Type", field.Type);
                    w.WriteString(field.Text ?? "");
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }
    }
}
