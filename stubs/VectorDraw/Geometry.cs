// Stand-in for the CAD component (not the real library): points, point lists, boxes and 2D affine matrices.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace VectorDraw.Geometry
{
    /// <summary>A point (x, y, z); all operations work in the xy plane and keep z.</summary>
    public class gPoint
    {
        public double x, y;
        internal double z;

        public gPoint() { }
        public gPoint(double x, double y) { this.x = x; this.y = y; }
        public gPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public gPoint(gPoint pt) { if (pt != null) { x = pt.x; y = pt.y; z = pt.z; } }

        public object Clone() { return new gPoint(this); }

        public double Distance2D(gPoint other) { return Distance2D(this, other); }

        public static double Distance2D(gPoint p1, gPoint p2)
        {
            double dx = p2.x - p1.x, dy = p2.y - p1.y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>Direction from this point to the other, in radians within [0, 2π).</summary>
        public double GetAngle(gPoint other)
        {
            double a = Math.Atan2(other.y - y, other.x - x);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        /// <summary>The point at the given distance in the given direction (radians) from this one.</summary>
        public gPoint Polar(double angle, double dist)
        {
            return new gPoint(x + dist * Math.Cos(angle), y + dist * Math.Sin(angle), z);
        }

        public static gPoint MidPoint(gPoint p1, gPoint p2)
        {
            return new gPoint((p1.x + p2.x) / 2, (p1.y + p2.y) / 2, (p1.z + p2.z) / 2);
        }

        public static gPoint operator +(gPoint a, gPoint b) { return new gPoint(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static gPoint operator -(gPoint a, gPoint b) { return new gPoint(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString()
        {
            return x.ToString("R", CultureInfo.InvariantCulture) + " " + y.ToString("R", CultureInfo.InvariantCulture)
                + " " + z.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>Reads "x y z" (z optional), as written by ToString.</summary>
        internal static gPoint Parse(string s)
        {
            string[] p = s.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            gPoint pt = new gPoint(double.Parse(p[0], CultureInfo.InvariantCulture), double.Parse(p[1], CultureInfo.InvariantCulture));
            if (p.Length > 2) pt.z = double.Parse(p[2], CultureInfo.InvariantCulture);
            return pt;
        }
    }

    /// <summary>An ordered list of points. Points are stored as copies, so later changes to the caller's points do not move them.</summary>
    public class gPoints
    {
        internal readonly List<gPoint> Items = new List<gPoint>();

        public int Count { get { return Items.Count; } }
        public gPoint this[int index]
        {
            get { return Items[index]; }
            set { Items[index] = new gPoint(value); }
        }
        public void Add(gPoint pt) { Items.Add(new gPoint(pt)); }
        public void AddRange(gPoints pts) { if (pts != null) foreach (gPoint p in pts.Items) Add(p); }
        public void RemoveAll() { Items.Clear(); }

        internal gPoints Copy() { gPoints c = new gPoints(); c.AddRange(this); return c; }
    }

    /// <summary>
    /// A 2D affine transform: x' = A·x + B·y + C, y' = D·x + E·y + F (z is moved by Z).
    /// The operations append to the transform: after m.TranslateMatrix(...) the matrix first does what it did
    /// before, then the translation. <c>a * b</c> applies a first, then b.
    /// </summary>
    public class Matrix
    {
        internal double A = 1, B, C, D, E = 1, F, Z;

        public Matrix() { }

        internal Matrix(double a, double b, double c, double d, double e, double f, double z)
        {
            A = a; B = b; C = c; D = d; E = e; F = f; Z = z;
        }

        public void TranslateMatrix(double dx, double dy, double dz) { C += dx; F += dy; Z += dz; }

        /// <summary>Appends a rotation about the origin (radians, counter-clockwise).</summary>
        internal void RotateMatrix(double angle)
        {
            Set(this * new Matrix(Math.Cos(angle), -Math.Sin(angle), 0, Math.Sin(angle), Math.Cos(angle), 0, 0));
        }

        /// <summary>Appends a scale about the origin.</summary>
        internal void ScaleMatrix(double sx, double sy)
        {
            Set(this * new Matrix(sx, 0, 0, 0, sy, 0, 0));
        }

        void Set(Matrix m) { A = m.A; B = m.B; C = m.C; D = m.D; E = m.E; F = m.F; Z = m.Z; }

        internal double Determinant { get { return A * E - B * D; } }

        public Matrix GetInvertion()
        {
            double det = Determinant;
            if (Math.Abs(det) < 1e-300) return new Matrix();
            double a = E / det, b = -B / det, d = -D / det, e = A / det;
            return new Matrix(a, b, -(a * C + b * F), d, e, -(d * C + e * F), -Z);
        }

        /// <summary>Moves every point of the list in place.</summary>
        public void Transform(gPoints pts)
        {
            if (pts == null) return;
            foreach (gPoint p in pts.Items) TransformInPlace(p);
        }

        /// <summary>Returns the moved copy of the point.</summary>
        public gPoint Transform(gPoint pt)
        {
            gPoint p = new gPoint(pt);
            TransformInPlace(p);
            return p;
        }

        internal void TransformInPlace(gPoint p)
        {
            double x = A * p.x + B * p.y + C, y = D * p.x + E * p.y + F;
            p.x = x; p.y = y; p.z += Z;
        }

        internal void TransformVector(double vx, double vy, out double rx, out double ry)
        {
            rx = A * vx + B * vy;
            ry = D * vx + E * vy;
        }

        /// <summary>Angle that the direction <paramref name="angle"/> takes after the transform.</summary>
        internal double TransformAngle(double angle)
        {
            double rx, ry;
            TransformVector(Math.Cos(angle), Math.Sin(angle), out rx, out ry);
            return Math.Atan2(ry, rx);
        }

        /// <summary>True when circles stay circles (uniform scale, rotation, maybe a mirror).</summary>
        internal bool IsConformal(out double scale, out bool mirrored)
        {
            double sx = Math.Sqrt(A * A + D * D), sy = Math.Sqrt(B * B + E * E);
            scale = sx;
            mirrored = Determinant < 0;
            double eps = 1e-9 * Math.Max(1, Math.Max(sx, sy));
            return Math.Abs(sx - sy) <= eps && Math.Abs(A * B + D * E) <= eps * Math.Max(1, sx * sy);
        }

        public bool IsUnitMatrix()
        {
            const double eps = 1e-12;
            return Math.Abs(A - 1) < eps && Math.Abs(B) < eps && Math.Abs(C) < eps && Math.Abs(D) < eps
                && Math.Abs(E - 1) < eps && Math.Abs(F) < eps && Math.Abs(Z) < eps;
        }

        /// <summary>The transform that applies <paramref name="a"/> first and then <paramref name="b"/>.</summary>
        public static Matrix operator *(Matrix a, Matrix b)
        {
            return new Matrix(
                b.A * a.A + b.B * a.D, b.A * a.B + b.B * a.E, b.A * a.C + b.B * a.F + b.C,
                b.D * a.A + b.E * a.D, b.D * a.B + b.E * a.E, b.D * a.C + b.E * a.F + b.F,
                a.Z + b.Z);
        }
    }

    public class Int32Array : IEnumerable<int>
    {
        internal readonly List<int> Items = new List<int>();
        internal Int32Array() { }

        public int Count { get { return Items.Count; } }
        public IEnumerator<int> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    public class StringArray : IEnumerable<string>
    {
        internal readonly List<string> Items = new List<string>();
        internal StringArray() { }
        internal void Add(string value) { Items.Add(value); }

        public int Count { get { return Items.Count; } }
        public IEnumerator<string> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>An axis-aligned rectangle in drawing units.</summary>
    public class Box
    {
        gPoint min, max;

        internal Box(double x0, double y0, double x1, double y1)
        {
            min = new gPoint(Math.Min(x0, x1), Math.Min(y0, y1));
            max = new gPoint(Math.Max(x0, x1), Math.Max(y0, y1));
        }
        internal Box(gPoint a, gPoint b) : this(a.x, a.y, b.x, b.y) { }

        public gPoint Min { get { return min; } }
        internal gPoint Max { get { return max; } }
        public double Width { get { return max.x - min.x; } }

        internal void AddPoint(double x, double y)
        {
            if (x < min.x) min.x = x;
            if (y < min.y) min.y = y;
            if (x > max.x) max.x = x;
            if (y > max.y) max.y = y;
        }
    }
}
