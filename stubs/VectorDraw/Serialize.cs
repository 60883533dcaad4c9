// Stand-in for the CAD component (not the real library): the field writer/reader handed to Serialize and
// DeSerialize, the typed text encoding of field values, and the display-name dictionary.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using VectorDraw.Geometry;

namespace VectorDraw.Serialize
{
    /// <summary>Collects the named fields a figure writes, each with its runtime type.</summary>
    public class Serializer
    {
        internal struct Field
        {
            internal string Name, Type, Text;
        }

        internal readonly List<Field> Fields = new List<Field>();

        internal Serializer() { }

        public void Serialize(double value, string fieldname) { Add(fieldname, value); }
        public void Serialize(int value, string fieldname) { Add(fieldname, value); }
        public void Serialize(string value, string fieldname) { Add(fieldname, value); }
        public void Serialize(object value, string fieldname) { Add(fieldname, value); }

        void Add(string name, object value)
        {
            string type, text;
            if (name == null || !FieldCodec.Encode(value, out type, out text)) return;
            Fields.Add(new Field { Name = name, Type = type, Text = text });
        }
    }

    /// <summary>Handed to DeSerialize while a file is read.</summary>
    public class DeSerializer
    {
        internal DeSerializer() { }
    }

    /// <summary>Turns names (colour names and the like) into display text: the name itself.</summary>
    public class GlobalizedDictionary
    {
        static GlobalizedDictionary current = new GlobalizedDictionary();

        internal GlobalizedDictionary() { }

        public static GlobalizedDictionary Dictionary
        {
            get { return current ?? (current = new GlobalizedDictionary()); }
            set { current = value; }
        }

        public string this[string key] { get { return key ?? ""; } }
    }

    /// <summary>Typed text form of field values: double, int, string, bool, gPoint, gPoints, enum:&lt;type&gt;.</summary>
    internal static class FieldCodec
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        internal static bool Encode(object value, out string type, out string text)
        {
            type = text = null;
            if (value == null) return false;
            if (value is double) { type = "double"; text = ((double)value).ToString("R", Inv); }
            else if (value is int) { type = "int"; text = ((int)value).ToString(Inv); }
            else if (value is string) { type = "string"; text = (string)value; }
            else if (value is bool) { type = "bool"; text = (bool)value ? "true" : "false"; }
            else if (value is gPoint) { type = "gPoint"; text = value.ToString(); }
            else if (value is gPoints)
            {
                type = "gPoints";
                StringBuilder sb = new StringBuilder();
                foreach (gPoint p in ((gPoints)value).Items) { if (sb.Length > 0) sb.Append(';'); sb.Append(p); }
                text = sb.ToString();
            }
            else if (value is Enum) { type = "enum:" + value.GetType().FullName; text = value.ToString(); }
            else { type = "string"; text = Convert.ToString(value, Inv); }
            return true;
        }

        /// <summary>Returns the value in the type it was written with; false for a type it does not know.</summary>
        internal static bool Decode(string type, string text, out object value)
        {
            value = null;
            switch (type)
            {
                case "double": value = double.Parse(text, NumberStyles.Float, Inv); return true;
                case "int": value = int.Parse(text, NumberStyles.Integer, Inv); return true;
                case "string": case null: case "": value = text; return true;
                case "bool": value = text.Trim().Equals("true", StringComparison.OrdinalIgnoreCase); return true;
                case "gPoint": value = gPoint.Parse(text); return true;
                case "gPoints":
                    gPoints pts = new gPoints();
                    foreach (string part in text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        if (part.Trim().Length > 0) pts.Items.Add(gPoint.Parse(part));
                    value = pts;
                    return true;
            }
            if (type.StartsWith("enum:", StringComparison.Ordinal))
            {
                Type t = FindType(type.Substring(5));
                if (t == null || !t.IsEnum) return false;
                value = Enum.Parse(t, text.Trim(), true);
                return true;
            }
            return false;
        }

        /// <summary>Finds a type by its full name in every assembly loaded in the application domain.</summary>
        internal static Type FindType(string fullName)
        {
            if (string.IsNullOrEmpty(fullName)) return null;
            Type t = Type.GetType(fullName, false);
            if (t != null) return t;
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = asm.GetType(fullName, false);
                if (t != null) return t;
            }
            return null;
        }
    }
}

namespace VectorDraw
{
    /// <summary>A figure's file fields: name, how to read the value, how to set it back.</summary>
    internal sealed class FieldMap
    {
        internal readonly List<string> Names = new List<string>();
        internal readonly List<Func<object>> Getters = new List<Func<object>>();
        internal readonly List<Action<object>> Setters = new List<Action<object>>();

        internal void Add(string name, Func<object> get, Action<object> set)
        {
            Names.Add(name);
            Getters.Add(get);
            Setters.Add(set);
        }
    }
}
