/*
 * Builds a parametric half-section drawing of a flange as a VectorDraw shape, using bore, neck,
 * bolt-circle, outer, plate-thickness, bolt-hole, raised-face and height values, each divided by a
 * scale factor. Property setters store a value and call Update, which empties the cached figure
 * list. FillShapeEntities rebuilds that list through CreateAllfigure the next time the shape is
 * drawn. Parameters can be saved and restored three ways: as a comma-separated string through
 * ToString and the string constructor, through named Serialize/DeSerialize fields, or by copying
 * from another flange in MatchProperties. Two grip points let the user move the shape or stretch
 * its height.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdDimensions;
using System.Windows.Forms;
using System.Drawing;

namespace ParamModal
{
    /// <summary>
    /// Draws as a profile that is symmetric about the local Y axis, with the base at y = 0 and
    /// height growing upward.
    /// </summary>
    public class 法兰 : vdShape
    {
         /// <summary>
         /// Bore diameter. Drawing code halves it to get the inner edge x = ±nrad/2/bili.
         /// </summary>
         private double nrad = 22.5;
         /// <summary>
         /// 内直径
         /// </summary>
         public double 内直径
         {
             set
             {
                 // Update runs only when the value actually changes, so setting the same value
                 // does not trigger a rebuild.
                 if ( nrad != value)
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
         private double frad = 30;
         /// <summary>
         /// 法兰颈大端直径
         /// </summary>
         public double 法兰颈大端
         {
             set
             {
                 if (frad != value)
                 {
                     frad = value;
                     Update();
                 }
             }
             get
             {
                 return frad;
             }
         }
         /// <summary>
         /// Bolt-circle diameter. Each bolt hole is drawn as a gap from (mrad - lsDN)/2 to (mrad +
         /// lsDN)/2.
         /// </summary>
         private double mrad = 60.3;
         /// <summary>
         /// 外直径
         /// </summary>
         public double 外直径
         {
             // This property reads and writes wrad, declared below. The mrad field above is
             // exposed through 螺拴中心线直径.
             set
             {
                 if ( wrad != value)
                 {
                     wrad = value;
                     Update();
                 }
             }
             get
             {
                 return wrad;
             }
         }
         private double wrad = 90;
         public double 螺拴中心线直径
         {
             set
             {
                 if (mrad != value)
                 {
                     mrad = value;
                     Update();
                 }
             }
             get
             {
                 return mrad;
             }
         }
         private double thickness = 9.6;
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
         /// <summary>
         /// Bolt hole diameter. It sets the width of the gap cut into the plate at the bolt circle,
         /// and it appears in the bolt-count label.
         /// </summary>
         private double lsDN = 16;
         public double 螺栓DN
         {
             set
             {
                 if (lsDN != value)
                 {
                     lsDN = value;
                     Update();
                 }
             }
             get
             {
                 return lsDN;
             }
         }
         /// <summary>
         /// Raised-face height above the plate top. When it is exactly 0, the profile skips the
         /// raised step and its two dimensions.
         /// </summary>
         private double tthd = 2;
         public double 突台高度
         {
             set
             {
                 if (tthd != value)
                 {
                     tthd = value;
                     Update();
                 }
             }
             get
             {
                 return tthd;
             }
         }
         /// <summary>
         /// Scale divisor applied to every drawn coordinate. Dimension labels still show the
         /// unscaled values, so with bili = 2 a 90 outer diameter is drawn 45 wide but labelled
         /// 90.000.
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
         private double ttwj = 34.9;
        /// <summary>
         /// 突台外直径
        /// </summary>
         public double 突台外径
         {
             // Unlike the setters above, this one calls Update even when the value is unchanged.
             set
             {
                 ttwj = value;
                 Update();
             }
             get
             {
                 return ttwj;
             }
         }
        /// <summary>
        /// Height to the plate top, not counting the raised face. The neck occupies gd - thickness
        /// below the plate.
        /// </summary>
        private double gd = 14;
        /// <summary>
        /// 高度
        /// </summary>
        public double 高度
        {
            set
            {
                gd = value;
                Update();
            }
            get
            {
                return gd;
            }
        }
        private int lsks = 4;
        public int 螺栓孔数
        {
            set
            {
                lsks = value;
                Update();
            }
            get
            {
                return lsks;
            }
        }
        /// <summary>
        /// When false, CreateAllfigure leaves out the bore rectangle and every dimension.
        /// </summary>
        public bool showDim = true;
        public 法兰() : base() 
        {
        }
        /// <summary>
        /// Expects at least 11 comma-separated values in the order ToString writes them. With
        /// fewer, every field keeps its default and no exception is thrown.
        /// </summary>
        public 法兰(string content):base()
        {
            string[] c = content.Split(',');
            if (c.Length < 11)
                return;
            // Decimal values use the invariant culture, so '.' is always the decimal separator,
            // whatever the machine locale.
            nrad = double.Parse(c[0], CultureInfo.InvariantCulture);
            frad = double.Parse(c[1], CultureInfo.InvariantCulture);
            mrad = double.Parse(c[2], CultureInfo.InvariantCulture);
            wrad = double.Parse(c[3], CultureInfo.InvariantCulture);
            thickness = double.Parse(c[4], CultureInfo.InvariantCulture);
            lsDN = double.Parse(c[5], CultureInfo.InvariantCulture);
            tthd = double.Parse(c[6], CultureInfo.InvariantCulture);
            bili = double.Parse(c[7], CultureInfo.InvariantCulture);
            ttwj = double.Parse(c[8], CultureInfo.InvariantCulture);
            gd = double.Parse(c[9], CultureInfo.InvariantCulture);
            // The bolt count is parsed with the current culture, unlike the decimal fields above.
            lsks = int.Parse(c[10]);
        }
        /// <summary>
        /// Writes the 11 values in the same order the string constructor reads them. The trailing
        /// comma yields an empty twelfth element on Split, which the constructor ignores.
        /// </summary>
        public override string ToString()
        {
            string ret = "";
            ret += nrad.ToString(CultureInfo.InvariantCulture) + ",";
            ret += frad.ToString(CultureInfo.InvariantCulture) + ",";
            ret += mrad.ToString(CultureInfo.InvariantCulture) + ",";
            ret += wrad.ToString(CultureInfo.InvariantCulture) + ",";
            ret += thickness.ToString(CultureInfo.InvariantCulture)+ ",";
            ret += lsDN.ToString(CultureInfo.InvariantCulture)+ ",";
            ret += tthd.ToString(CultureInfo.InvariantCulture) + ",";
            ret += bili.ToString(CultureInfo.InvariantCulture) + ",";
            ret += ttwj.ToString(CultureInfo.InvariantCulture) + ",";
            ret += gd.ToString(CultureInfo.InvariantCulture) + ",";
            ret += lsks.ToString() + ",";
            return ret;
        }
        /// <summary>
        /// Saves the base shape data first, then each parameter under a fixed key. DeSerialize must
        /// match these exact strings, or the value falls back to its default on load.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(nrad, "内直径");
            serializer.Serialize(frad, "法兰颈大端");
            serializer.Serialize(wrad, "外直径");
            serializer.Serialize(mrad, "螺拴中心线直径");
            serializer.Serialize(thickness, "厚度");
            serializer.Serialize(lsDN, "螺栓DN");
            serializer.Serialize(tthd, "突台高度");
            serializer.Serialize(bili, "比例");
            serializer.Serialize(ttwj, "ttwj");
            serializer.Serialize(gd, "gd");
            serializer.Serialize(lsks, "lsks");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are handled first. Returning false for an unknown key lets the caller
            // deal with it.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;

            if (fieldname == "内直径")
            {
                nrad = (double)value;
            }
            else if (fieldname == "法兰颈大端")
            {
                frad = (double)value;
            }
            else if (fieldname == "外直径")
            {
                wrad = (double)value;
            }
            else if (fieldname == "螺拴中心线直径")
            {
                mrad = (double)value;
            }
            else if (fieldname == "厚度")
            {
                thickness = (double)value;
            }
            else if (fieldname == "螺栓DN")
            {
                lsDN = (double)value;
            }
            else if (fieldname == "比例")
            {
                bili = (double)value;
            }
            else if (fieldname == "突台高度")
            {
                tthd = (double)value;
            }
            else if (fieldname == "ttwj")
            {
                ttwj = (double)value;
            }
            else if (fieldname == "gd")
            {
                gd = (double)value;
            }
            else if (fieldname == "lsks")
            {
                lsks = (int)value;
            }
            else return false;
            return true;
        }
        /// <summary>
        /// Cached drawing primitives. An empty list means "stale"; Update clears it and
        /// FillShapeEntities refills it.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>();
        /// <summary>
        /// Builds four hatched outlines: the left and right neck-and-plate profiles and the left
        /// and right outer rims beyond the bolt holes. It adds lines closing the bolt-hole gaps
        /// and, when showDim is set, the bore rectangle and dimensions. All are red.
        /// </summary>
        void CreateAllfigure()
        {
            allentites.Clear();
            vdColor _c = new vdColor(Color.Red);
            gPoints boundPts = new gPoints();
            // Neck height. With the defaults, 14 - 9.6 = 4.4.
            double tgd = gd -  thickness;
            // Left profile, traced from the bore at the base. With the defaults and bili 1 the
            // points are (-11.25,0), (-15,0), (-15,4.4), (-22.15,4.4), (-22.15,14), (-17.45,14),
            // (-17.45,16), (-11.25,16).
            boundPts.Add(new gPoint(-(nrad/ 2 /bili), 0));
            // An exact zero neck height (gd equal to thickness) drops the neck step, so the
            // profile starts directly at the plate bottom.
            if (!tgd.Equals(0))
            {
                boundPts.Add(new gPoint(-(frad/ 2) / bili, 0));
                boundPts.Add(new gPoint(-(frad / 2 / bili), tgd/bili));
            }
            // Inner edge of the bolt hole. With the defaults, (60.3 - 16)/2 = 22.15.
            boundPts.Add(new gPoint(-(mrad - lsDN) / 2 / bili, tgd/bili));
            boundPts.Add(new gPoint(-(mrad - lsDN) / 2 / bili, gd / bili));
            if (!tthd.Equals(0))
            {
                boundPts.Add(new gPoint(-(ttwj / 2) / bili, gd / bili));
                boundPts.Add(new gPoint(-(ttwj / 2) / bili, (gd + tthd) / bili));
            }
            boundPts.Add(new gPoint(-(nrad / 2 / bili), (gd+tthd) / bili));
            vdPolyline _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            _poly.HatchProperties.HatchAngle = Math.PI / 2;
            allentites.Add(_poly);

            // Right profile mirrors the left with positive x. The point list is reused, so it must
            // be emptied first.
            boundPts.RemoveAll();
            boundPts.Add(new gPoint(nrad / 2 / bili, 0));
            if (!tgd.Equals(0))
            {
                boundPts.Add(new gPoint(frad / 2 / bili, 0));
                boundPts.Add(new gPoint(frad / 2 / bili, tgd/bili));
            }
            boundPts.Add(new gPoint((mrad - lsDN) / 2 / bili, tgd/bili));
            boundPts.Add(new gPoint((mrad - lsDN) / 2 / bili, gd / bili));
            if (!tthd.Equals(0))
            {
                boundPts.Add(new gPoint(ttwj / 2 / bili, gd/bili));
                boundPts.Add(new gPoint(ttwj / 2 / bili, (gd + tthd)/bili));
            }
            boundPts.Add(new gPoint(nrad / 2 / bili, (gd + tthd)/bili));
             _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            _poly.HatchProperties.HatchAngle = Math.PI / 2;
            allentites.Add(_poly);

            // Outer rim between the bolt hole's outer edge and the outer diameter. With the
            // defaults it spans x from -38.15 to -45 and y from 4.4 to 14.
            boundPts.RemoveAll();
            boundPts.Add(new gPoint(-(mrad + lsDN) / 2 / bili, tgd/bili));
            boundPts.Add(new gPoint(-wrad / 2 / bili, tgd / bili));
            boundPts.Add(new gPoint(-wrad / 2 / bili, gd / bili));
            boundPts.Add(new gPoint(-(mrad + lsDN) / 2 / bili, gd / bili));
            _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            _poly.HatchProperties.HatchAngle = Math.PI / 2;
            allentites.Add(_poly);

            boundPts.RemoveAll();
            boundPts.Add(new gPoint((mrad + lsDN) / 2 / bili, tgd/bili));
            boundPts.Add(new gPoint(wrad / 2/bili, tgd/bili));
            boundPts.Add(new gPoint(wrad / 2 / bili, gd/bili));
            boundPts.Add(new gPoint((mrad + lsDN) / 2 / bili, gd/bili));
            _poly = Common.FillLine(boundPts, this.Document);
            _poly.PenColor = _c;
            _poly.HatchProperties.HatchAngle = Math.PI / 2;
            allentites.Add(_poly);

            // These four lines draw the bottom and top edges of the bolt-hole gap on each side, at
            // y = tgd and y = gd.
            vdLine _line = new vdLine(new gPoint(-(mrad + lsDN) / 2 / bili, tgd / bili), new gPoint(-(mrad - lsDN) / 2 / bili, tgd / bili));
            _line.PenColor = _c;
            allentites.Add(_line);

            _line = new vdLine(new gPoint((mrad + lsDN) / 2 / bili, tgd / bili), new gPoint((mrad - lsDN) / 2 / bili, tgd / bili));
            _line.PenColor = _c;
            allentites.Add(_line);

            _line = new vdLine(new gPoint(-(mrad + lsDN) / 2 / bili, gd / bili), new gPoint(-(mrad - lsDN) / 2 / bili, gd / bili));
            _line.PenColor = _c;
            allentites.Add(_line);

            _line = new vdLine(new gPoint((mrad + lsDN) / 2 / bili, gd / bili), new gPoint((mrad - lsDN) / 2 / bili, gd / bili));
            _line.PenColor = _c;
            allentites.Add(_line);
            if (showDim)
            {
                vdRect rect = new vdRect();
                rect.PenColor = _c;
                // Rectangle covering the bore from the base to the raised-face top, width nrad and
                // height gd + tthd (both scaled).
                rect.InsertionPoint = new gPoint(-(nrad / 2 / bili), 0);
                rect.Width = nrad / bili ;
                rect.Height = (gd + tthd)/ bili;
                allentites.Add(rect);
            }

            if (showDim)
            {
                // Bore diameter dimension, offset 1.5 text heights below the base.
                vdDimension de = Common.AddHDimension(new gPoint(-nrad / 2 / bili, 0), new gPoint(nrad / 2 / bili, 0), nrad / 2 / bili, nrad.ToString("N3"),Document);
                de.LinePosition = new gPoint(0, -de.TextHeight * 1.5);
                allentites.Add(de);

                // Bolt-circle and outer-diameter dimensions are stacked above the plate top at 3
                // and 4.5 text heights, so they do not overlap.
                de = Common.AddHDimension(new gPoint(-mrad / 2 / bili, gd / bili), new gPoint(mrad / 2 / bili, gd / bili), mrad / 2 / bili, mrad.ToString("N3"), Document);
                de.LinePosition = new gPoint(0, gd/bili+de.TextHeight * 3);
                allentites.Add(de);
                de = Common.AddHDimension(new gPoint(-wrad / 2 / bili, gd / bili), new gPoint(wrad / 2 / bili, gd / bili), wrad / 2 / bili, wrad.ToString("N3"), Document);
                de.LinePosition = new gPoint(0, gd / bili + de.TextHeight * 4.5);
                allentites.Add(de);
                // Labels the left bolt hole as count x diameter. For example, 4 holes of 16 give
                // "4x16.000".
                de = Common.AddHDimension(new gPoint(-(mrad + lsDN) / 2 / bili, tgd/bili), new gPoint(-(mrad - lsDN) / 2 / bili, tgd / bili),
                    0, 
                    lsks.ToString()+"x"+lsDN.ToString("N3"), Document);
                de.LinePosition = new gPoint(0, tgd/bili - de.TextHeight*1.5);
                allentites.Add(de);
                de = Common.AddHDimension(new gPoint(-frad / 2/bili, tgd / bili), new gPoint(frad / 2/bili, tgd / bili), frad / 2 / bili, frad.ToString("N3"), Document);
                de.LinePosition = new gPoint(0, - de.TextHeight *3.5);
                allentites.Add(de);

                // Vertical offsets here reuse the text height of the last dimension created,
                // placing the thickness and overall-height dimensions to the right of the outer
                // rim.
                de = Common.AddVDimension(new gPoint(wrad / 2/bili, tgd / bili), new gPoint(wrad / 2/bili, gd / bili), -de.TextHeight , thickness.ToString("N3"), Document);
                allentites.Add(de);
                de = Common.AddVDimension(new gPoint(frad / 2/bili, 0), new gPoint(wrad / 2/bili, gd/bili), -de.TextHeight*2.5, gd.ToString("N3"), Document);
                allentites.Add(de);
                // Raised-face diameter and height dimensions exist only when there is a raised
                // face.
                if (!tthd.Equals(0))
                {
                    de = Common.AddHDimension(new gPoint(-ttwj / 2/bili, (gd+tthd)/bili), new gPoint(ttwj / 2/bili, (gd + tthd) /bili),
                        ttwj / 2 / bili, ttwj.ToString("N3"), Document);
                    de.LinePosition = new gPoint(0, gd/bili + de.TextHeight * 1.5);
                    allentites.Add(de);
                    de = Common.AddVDimension(new gPoint(-ttwj / 2/bili, (gd + tthd) /bili), new gPoint(-wrad / 2/bili, gd/bili), de.TextHeight, tthd.ToString("N3"), Document);
                    allentites.Add(de);
                }
            }
        }
        /// <summary>
        /// Rebuilds the cached figures only when Update has emptied the list, then adds every
        /// figure to the shape's entities after the base ones.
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
        /// Grip 0 is the local origin and grip 1 is the top of the axis at (gd + tthd)/bili. Both
        /// are returned in world coordinates via ECSMatrix.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints pts = new gPoints();
            pts.Add(new gPoint());
            pts.Add(new gPoint(0, (gd+tthd)/bili));
            ECSMatrix.Transform(pts);
            return pts;
        }
        /// <summary>
        /// Copies every geometric parameter, but not showDim, from another flange. A source of any
        /// other type leaves this shape unchanged after the base copy.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            法兰 shp = _from as 法兰;
            if (shp == null) return;
            nrad = shp.nrad;
            frad = shp.frad;
            mrad = shp.mrad;
            wrad = shp.wrad;
            bili = shp.bili;
            thickness = shp.thickness;
            lsDN = shp.lsDN;
            tthd =shp.tthd;
            ttwj =shp.ttwj;
            gd =shp.gd;
            lsks = shp.lsks;
        }
          /// <summary>
          /// Moving both grips, or grip 0, translates the whole shape. Moving grip 1 alone
          /// recomputes gd, so the top follows the drag along the shape's local Y direction.
          /// </summary>
          public override void MoveGripPointsAt(VectorDraw.Geometry.Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0) return;
            if (dx == 0.0 && dy == 0.0 && dz == 0.0) return;
            Matrix mat = new Matrix();
            mat.TranslateMatrix(dx, dy, 0);
            gPoints pts = GetGripPoints();
            // Converts the grips back to local coordinates. The case below transforms grip 1 to
            // world again before adding the drag offset.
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

                            // The distance from Origin times the sine of the angle relative to
                            // Rotation gives the dragged point's height along local Y. Multiplying
                            // by bili converts it back to model units, and subtracting tthd leaves
                            // the plate-top height. For example, with Origin (0,0), Rotation 0,
                            // bili 1 and tthd 2, dragging the grip from (0,16) up by 4 gives gd =
                            // 20 - 2 = 18.
                            gd =  Origin.Distance2D( newPt)*Math.Sin(Origin.GetAngle( newPt)-Rotation)*bili- tthd;

                            break;
                    }
                }
            }
            // gd was written to the field directly, bypassing its setter, so this call is what
            // clears the cached figures.
            this.Update();
        }
        /// <summary>
        /// Clearing the cache after base.Update makes the next FillShapeEntities rebuild the
        /// geometry from the current parameters.
        /// </summary>
        public override void Update()
        {
            base.Update();
            allentites.Clear();
        }
    }
}
