/*
 * Builds a parametric section drawing of a straight pipe wall as a VectorDraw shape, from an outer
 * diameter, wall thickness, height and scale divisor. Setters call Update to empty the cached
 * figure list, and FillShapeEntities rebuilds it on demand through CreateAllfigure. Parameters
 * round-trip through a comma-separated string, named serializer fields and MatchProperties. Two
 * grips let the user move the pipe or drag its top to change the height.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdFigures;

namespace ParamModal
{
    public class 管体 : vdShape
    {
        /// <summary>
        /// Outer diameter. Wall edges are drawn at ±nrad/2 (outer) and ±(nrad/2 - thickness)
        /// (inner), all divided by bili.
        /// </summary>
        private double nrad = 21.3;
        /// <summary>
        /// 外直径
        /// </summary>
        public double 外直径
        {
            set
            {
                // Update runs only on an actual change.
                if (nrad != value)
                {
                    nrad = value;
                    Update();
                }
            }
            get
            {
                return nrad;
            }
        }
        private double thickness = 3.8;
        public double 厚度
        {
            set
            {
                if (thickness != value)
                {
                    thickness = value;
                    Update();
                }
            }
            get
            {
                return thickness;
            }
        }
        private double height = 30;
        public double 高度
        {
            set
            {
                if (height != value)
                {
                    height = value;
                    Update();
                }
            }
            get
            {
                return height;
            }
        }
        /// <summary>
        /// Scale divisor applied to drawn coordinates. Dimension labels show the unscaled values.
        /// </summary>
        private double bili = 1;
        public double 比例
        {
            set
            {
                if (bili != value)
                {
                    bili = value;
                    Update();
                }
            }
            get
            {
                return bili;
            }
        }
        /// <summary>
        /// When false, only the walls and bore rectangle are drawn, with no dimensions.
        /// </summary>
        public bool showDim = true;
        public 管体() : base() { }
         /// <summary>
         /// Needs at least four comma-separated invariant-culture values: diameter, thickness,
         /// height, scale. Otherwise the defaults are kept.
         /// </summary>
         public 管体(string content):base()
        {
             string[] c = content.Split(',');
             if (c.Length < 4)
                 return;
             nrad =double.Parse(c[0], CultureInfo.InvariantCulture);
             thickness = double.Parse(c[1], CultureInfo.InvariantCulture);
             height =double.Parse(c[2], CultureInfo.InvariantCulture);
             bili =double.Parse(c[3], CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Produces the four values in constructor order, without a trailing comma, so the string
        /// round-trips through the string constructor.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            ret += nrad.ToString(CultureInfo.InvariantCulture)+",";
            ret += thickness.ToString(CultureInfo.InvariantCulture) + ",";
            ret += height.ToString(CultureInfo.InvariantCulture) + ",";
            ret += bili.ToString(CultureInfo.InvariantCulture) ;
            return ret;
        }
        /// <summary>
        /// The outer diameter is stored under the key "内直径". DeSerialize reads that same key back
        /// into nrad.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(nrad,"内直径");
            serializer.Serialize(thickness,"厚度");
            serializer.Serialize(height,"高度");
            serializer.Serialize(bili,"比例");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields take precedence. Unknown keys return false.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "内直径")
            {
                nrad = (double)value;
            }
            else if (fieldname == "厚度")
            {
                thickness = (double)value;
            }
            else if (fieldname == "比例")
            {
                bili = (double)value;
            }
            else if (fieldname == "高度")
            {
                height = (double)value;
            }
            else return false;
            return true;
        }
        /// <summary>
        /// Delegates to the base shape.
        /// </summary>
        public override vdEntities Explode()
        {
            return base.Explode();
        }
        /// <summary>
        /// Cached figures. An empty list signals that CreateAllfigure must run again.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>();
        /// <summary>
        /// Builds the left and right wall outlines and the bore rectangle, plus the dimensions when
        /// showDim is set. With the defaults (21.3, 3.8, 30, 1), the walls span x from ±6.85 to
        /// ±10.65 and y from 0 to 30.
        /// </summary>
        void CreateAllfigure()
        {
            allentites.Clear();
            vdColor _c = new vdColor(System.Drawing.Color.Red);
            gPoints boundPts = new gPoints();
            boundPts.Add(new gPoint(-(nrad/2-thickness) / bili, 0));
            boundPts.Add(new gPoint(-(nrad/2)/bili, 0));
            boundPts.Add(new gPoint(-(nrad/2)/bili, height/bili));
            boundPts.Add(new gPoint(-(nrad/2-thickness)/bili, height/bili));
            vdPolyline _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            allentites.Add(_poly);

            boundPts.RemoveAll();
            // The point list is emptied and reused for the mirrored right wall.
            boundPts.Add(new gPoint((nrad / 2- thickness) / bili, 0));
            boundPts.Add(new gPoint(nrad / 2 / bili, 0));
            boundPts.Add(new gPoint(nrad / 2 / bili, height / bili));
            boundPts.Add(new gPoint((nrad/2 - thickness)/bili, height / bili));
            _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            allentites.Add(_poly);

            vdRect rect = new vdRect();
            rect.PenColor = _c;
            rect.InsertionPoint = new gPoint(-(nrad / 2 - thickness) / bili, 0);
            // Bore width is the outer diameter minus both walls. With the defaults, 21.3 - 7.6 =
            // 13.7.
            rect.Width = (nrad - thickness*2) / bili;
            rect.Height = height / bili;
            allentites.Add(rect);

            if (showDim)
            {
                // Outer diameter dimension at mid-height, the wall thickness dimension along the
                // left base, and the height dimension on the right. The height dimension is offset
                // by the previous dimension's text height.
                vdDimension de = Common.AddHDimension(new gPoint(-nrad / 2 / bili, height / 2 / bili), new gPoint(nrad / 2 / bili, height / 2 / bili), nrad / 2 / bili, nrad.ToString("N3"), Document);
                allentites.Add(de);
                de = Common.AddHDimension(new gPoint(-nrad / 2 / bili, 0), new gPoint(-(nrad / 2 - thickness) / bili, 0),
                    0,
                    thickness.ToString("N3"), Document);
                allentites.Add(de);
                de = Common.AddVDimension(new gPoint(nrad / 2 / bili, 0), new gPoint(nrad / 2 / bili, height / bili), -de.TextHeight, height.ToString("N3"), Document);
                allentites.Add(de);
            }
        }
        /// <summary>
        /// Rebuilds the figures only when the cache is empty, then appends them after the base
        /// entities.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            if (allentites.Count == 0)
                CreateAllfigure();
            foreach (vdFigure f in allentites)
                entities.AddItem(f);
        }
        /// <summary>
        /// Grip 0 is the base origin and grip 1 the top of the axis at height/bili, both in world
        /// coordinates.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints pts = new gPoints();
            pts.Add(new gPoint());
            pts.Add(new gPoint(0, height / bili));
            ECSMatrix.Transform(pts);
            return pts;
        }
        /// <summary>
        /// Copies the four parameters from another pipe. Other types are ignored after the base
        /// copy.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            管体 shp = _from as 管体;
            if (shp == null) return;
            nrad = shp.nrad;
            bili = shp.bili;
            thickness = shp.thickness;
            height = shp.height;
        }
        /// <summary>
        /// Moving both grips, or grip 0, translates the shape. Dragging grip 1 alone sets height.
        /// </summary>
        public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0) return;
            if (dx == 0.0 && dy == 0.0 && dz == 0.0) return;
            Matrix mat = new Matrix();
            mat.TranslateMatrix(dx, dy, 0);
            gPoints pts = GetGripPoints();
            ECSMatrix.GetInvertion().Transform(pts);
            if (Indexes.Count == pts.Count)
            {
                Transformby(mat);
            }
            else
            {
                foreach (int index in Indexes)
                {
                    switch (index)
                    {
                        case 0:
                            Transformby(mat);
                            break;
                        case 1:
                            gPoint newPt;

                            newPt = new gPoint(pts[1]);
                            newPt = ECSMatrix.Transform(newPt);

                            newPt = newPt + new gPoint(dx, dy, 0);

                            // Height becomes the dragged point's distance along the shape's local
                            // Y axis, times bili. For example, with Origin (0,0), Rotation 0 and
                            // bili 1, dragging the grip from (0,30) down by 5 gives height 25.
                            height = Origin.Distance2D(newPt) * Math.Sin(Origin.GetAngle(newPt) - Rotation) * bili;
                            break;
                    }
                }
            }
            // Height was assigned directly, so this call is what clears the cached figures.
            this.Update();
        }
        public override void Update()
        {
            base.Update();
            allentites.Clear();
        }
    }
}
