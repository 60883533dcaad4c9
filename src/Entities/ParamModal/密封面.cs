/*
 * Defines a VectorDraw shape that draws a hatched cross-section strip, symmetric about the local Y
 * axis, from the inner half-width nrad/2 out to wrad/2 and thickness high, with every coordinate
 * divided by bili. When lsDN is nonzero, each side is cut by a gap of width lsDN centred on
 * mrad/2. showDim adds an outline over the inner span and dimensions labelled with the unscaled
 * values. Built figures are cached in allentites; Update and the property setters clear that
 * cache, and FillShapeEntities rebuilds it on the next draw. Parameters round-trip through
 * ToString and the string constructor, and through Serialize and DeSerialize.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;

namespace ParamModal
{
    public class 密封面 : vdShape
    {
        /// <summary>
        /// Sizes are in unscaled units, and bili divides every drawn coordinate. With bili 2, an
        /// nrad of 22 spans 11 drawing units while its dimension label is still formatted from 22.
        /// An lsDN of zero selects the drawing without gaps.
        /// </summary>
        double nrad = 22, mrad = 50, wrad = 46.5, thickness=1.5,lsDN=16,bili=1;
        /// <summary>
        /// Appears in the drawing only in the gap dimension label, as in 4x16.000 for the defaults.
        /// </summary>
        int lsks = 4;
        /// <summary>
        /// Read only while figures are being built, so a change shows only after Update has cleared
        /// the cache.
        /// </summary>
        public bool showDim = true;
        /// <summary>
        /// Cache of the figures for the current parameters. An empty list means stale, and
        /// FillShapeEntities rebuilds it.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>();
        public 密封面()
            : base()
        {
        }
        public 密封面(string content)
            : base()
        {
            // The format is the one ToString writes. It has seven values, and the trailing comma
            // adds an empty eighth part that is ignored. With fewer than seven parts, every
            // default is kept. A non-numeric part throws. Parse and ToString both use the invariant
            // culture, so a decimal comma never adds a part.
            string[] vs = content.Split(',');
            if (vs.Length < 7)
                return;
            this.nrad= double.Parse(vs[0], CultureInfo.InvariantCulture);
            this.mrad= double.Parse(vs[1], CultureInfo.InvariantCulture);
            this.wrad= double.Parse(vs[2], CultureInfo.InvariantCulture);
            this.thickness= double.Parse(vs[3], CultureInfo.InvariantCulture);
            this.lsDN= double.Parse(vs[4], CultureInfo.InvariantCulture);
            this.bili= double.Parse(vs[5], CultureInfo.InvariantCulture);
            this.lsks= int.Parse(vs[6]);
        }
        /// <summary>
        /// Writes the seven values in the order the string constructor reads them, each followed by
        /// a comma, so the defaults give 22,50,46.5,1.5,16,1,4, with a trailing comma.
        /// </summary>
        public override string ToString()
        {
            string t = "";
            t += this.nrad.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.mrad.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.wrad.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.thickness.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.lsDN.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.bili.ToString(CultureInfo.InvariantCulture) + ",";
            t += this.lsks.ToString() + ",";
            return t;
        }
        public double 内直径
        {
            get
            {
                return nrad;
            }
            set
            {
                // Update runs only when the value actually changes, which clears the cached
                // figures. The other double setters follow the same pattern.
                if (nrad != value)
                {
                    nrad = value;
                    this.Update();
                }
            }
        }
        public int 螺栓孔数
        {
            get
            {
                return lsks;
            }
            set
            {
                // Unlike the other setters, this one clears the cache even when the value is
                // unchanged.
                this.lsks = value;
                this.Update();
            }
        }
        public double 外直径
        {
            get
            {
                return wrad;
            }
            set
            {
                if (wrad != value)
                {
                    wrad = value;
                    this.Update();
                }
            }
        }
        public double 螺拴中心线直径
        {
            get
            {
                return mrad;
            }
            set
            {
                if (mrad != value)
                {
                    mrad = value;
                    this.Update();
                }
            }
        }
        public double 厚度
        {
            get
            {
                return thickness;
            }
            set
            {
                if (thickness != value)
                {
                    thickness = value;
                    this.Update();
                }
            }
        }
        public double 螺栓DN
        {
            get
            {
                return lsDN;
            }
            set
            {
                if (lsDN != value)
                {
                    lsDN = value;
                    this.Update();
                }
            }
        }
        public double 比例
        {
            get
            {
                return bili;
            }
            set
            {
                if (bili != value)
                {
                    bili = value;
                    this.Update();
                }
            }
        }
        /// <summary>
        /// The keys written here must match the names DeSerialize compares against. The count is
        /// stored under the key lsks.
        /// </summary>
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(nrad, "内直径");
            serializer.Serialize(wrad, "外直径");
            serializer.Serialize(mrad, "螺拴中心线直径");
            serializer.Serialize(thickness, "厚度");
            serializer.Serialize(lsDN, "螺栓DN");
            serializer.Serialize(bili, "比例");
            serializer.Serialize(lsks, "lsks");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Base fields are tried first. Each value is unboxed directly, so it must arrive as
            // the exact type Serialize wrote: double, or int for lsks. Fields are assigned without
            // calling Update, and a name not listed returns false so the caller can handle it.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "内直径")
                this.nrad = (double)value;
            else if (fieldname == "外直径")
                this.wrad = (double)value;
            else if (fieldname == "螺拴中心线直径")
                this.mrad = (double)value;
            else if (fieldname == "厚度")
                this.thickness = (double)value;
            else if (fieldname == "螺栓DN")
                this.lsDN = (double)value;
            else if (fieldname == "比例")
                this.bili = (double)value;
            else if (fieldname == "lsks")
                this.lsks = (int)value;
			else 
				return false;
			return true;
        }
        /// <summary>
        /// Rebuilds allentites from the current fields in local coordinates. x runs from -wrad/2 to
        /// wrad/2 and y from 0 to thickness, all divided by bili, and every figure is drawn in red.
        /// </summary>
        void CreateAllfigure()
        {
            allentites.Clear();
            vdColor plotcollor = new vdColor(System.Drawing.Color.Red);
            gPoints opts = new gPoints();
            // With nrad 22, mrad 50, wrad 80, lsDN 16 and bili 1, the left side becomes a hatched
            // polyline from x -11 to -17, a gap from -17 to -33, and a second hatched polyline
            // from -33 to -40. The right side mirrors this.
            if (!lsDN.Equals(0))
            {
                opts.RemoveAll();
                opts.Add(new gPoint(-nrad / 2 / bili, 0));
                opts.Add(new gPoint(-(mrad - lsDN) / 2 / bili, 0));
                opts.Add(new gPoint(-(mrad - lsDN) / 2 / bili, thickness / bili));
                opts.Add(new gPoint(-nrad / 2 / bili, thickness / bili));
                vdPolyline polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor  = plotcollor;
                allentites.Add(polyline);
                opts.RemoveAll();
                opts.Add(new gPoint(nrad / 2 / bili, 0));
                opts.Add(new gPoint((mrad - lsDN) / 2 / bili, 0));
                opts.Add(new gPoint((mrad - lsDN) / 2 / bili, thickness / bili));
                opts.Add(new gPoint(nrad / 2 / bili, thickness / bili));
                polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor = plotcollor;
                allentites.Add(polyline);
                opts.RemoveAll();
                opts.Add(new gPoint(-(mrad + lsDN) / 2 / bili, 0));
                opts.Add(new gPoint(-wrad / 2 / bili, 0));
                opts.Add(new gPoint(-wrad / 2 / bili, thickness / bili));
                opts.Add(new gPoint(-(mrad + lsDN) / 2 / bili, thickness / bili));
                polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor = plotcollor;
                allentites.Add(polyline);
                opts.RemoveAll();
                opts.Add(new gPoint((mrad + lsDN) / 2 / bili, 0));
                opts.Add(new gPoint(wrad / 2 / bili, 0));
                opts.Add(new gPoint(wrad / 2 / bili, thickness / bili));
                opts.Add(new gPoint((mrad + lsDN) / 2 / bili, thickness / bili));
                polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor = plotcollor;
                allentites.Add(polyline);
                // These four lines run along the bottom and top of each gap without hatching, so
                // each gap shows as an empty rectangle between the two hatched pieces.
                vdLine line = new vdLine(new gPoint(-(mrad + lsDN) / 2 / bili, 0), new gPoint(-(mrad - lsDN) / 2 / bili, 0));
                line.PenColor = plotcollor;
                allentites.Add(line);

                line = new vdLine(new gPoint((mrad + lsDN) / 2 / bili, 0), new gPoint((mrad - lsDN) / 2 / bili, 0));
                line.PenColor = plotcollor;
                allentites.Add(line);

                line = new vdLine(new gPoint(-(mrad + lsDN) / 2 / bili, thickness / bili), new gPoint(-(mrad - lsDN) / 2 / bili, thickness / bili));
                line.PenColor = plotcollor;
                allentites.Add(line);

                line = new vdLine(new gPoint((mrad + lsDN) / 2 / bili, thickness / bili), new gPoint((mrad - lsDN) / 2 / bili, thickness / bili));
                line.PenColor = plotcollor;
                allentites.Add(line);
            }
            else
            {
                // Without a gap, each side is a single hatched polyline from nrad/2 to wrad/2.
                opts.RemoveAll();
                opts.Add(new gPoint(-nrad / 2 / bili, 0));
                opts.Add(new gPoint(-wrad / 2 / bili, 0));
                opts.Add(new gPoint(-wrad / 2 / bili, thickness / bili));
                opts.Add(new gPoint(-nrad / 2 / bili, thickness / bili));
                vdPolyline polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor = plotcollor;
                allentites.Add(polyline);
                opts.RemoveAll();
                opts.Add(new gPoint(nrad / 2 / bili, 0));
                opts.Add(new gPoint(wrad / 2 / bili, 0));
                opts.Add(new gPoint(wrad / 2 / bili, thickness / bili));
                opts.Add(new gPoint(nrad / 2 / bili, thickness / bili));
                polyline = Common.FillLine(opts, Document, "U10_45_135");
                polyline.PenColor = plotcollor;
                allentites.Add(polyline);

            }
            if (showDim)
            {
                // Outlines the unhatched inner span from -nrad/2 to nrad/2, drawn only when
                // dimensions are on.
                vdRect rect = new vdRect();
                rect.PenColor = plotcollor;
                rect.InsertionPoint = new gPoint(-nrad / 2 / bili, 0);
                rect.Width = nrad / bili;
                rect.Height = thickness / bili;
                allentites.Add(rect);
            }

            if (showDim)
            {
                // Horizontal dimensions stack below the strip at 1.5, 3 and 4.5 text heights for
                // nrad, mrad and wrad so they do not overlap; the mrad one exists only when there
                // is a gap. The measured points are divided by bili, but the labels use the
                // unscaled values.
                vdDimension dim = Common.AddHDimension(new gPoint(-nrad / 2 / bili, 0), new gPoint(nrad / 2 / bili, 0), nrad / 2 / bili, nrad.ToString("N3"),
                    Document);
                dim.LinePosition = new gPoint(0, -dim.TextHeight * 1.5);
                allentites.Add(dim);
                if (!lsDN.Equals(0))
                {
                    dim = Common.AddHDimension(new gPoint(-mrad / 2 / bili, 0), new gPoint(mrad / 2 / bili, 0), mrad / 2 / bili, mrad.ToString("N3"),
                        Document);
                    dim.LinePosition = new gPoint(0, -dim.TextHeight * 3);
                    allentites.Add(dim);
                    // Spans the left gap along the top edge, labelled with the count x lsDN, and
                    // is placed one text height above.
                    dim = Common.AddHDimension(new gPoint(-(mrad + lsDN) / 2 / bili, thickness / bili), new gPoint(-(mrad - lsDN) / 2 / bili, thickness / bili),0, lsks.ToString()+"x"+lsDN.ToString("N3"),
                       Document);
                    dim.LinePosition = new gPoint(0, dim.TextHeight);
                    allentites.Add(dim);
                }
                dim = Common.AddHDimension(new gPoint(-wrad / 2 / bili, 0), new gPoint(wrad / 2 / bili, 0), wrad / 2 / bili, wrad.ToString("N3"),
                    Document);
                dim.LinePosition = new gPoint(0, -dim.TextHeight * 4.5);
                allentites.Add(dim);
                // Vertical thickness dimension at the right outer edge. Its offset reuses the
                // TextHeight of the wrad dimension made just before, so it has to follow that one.
                dim = Common.AddVDimension(new gPoint(wrad / 2 / bili, 0), new gPoint(wrad / 2 / bili, thickness / bili), -dim.TextHeight, thickness.ToString("N3"),
                    Document);
                allentites.Add(dim);
            }
            
        }
        /// <summary>
        /// Rebuilds the cached figures only when the cache is empty, then adds the same figure
        /// objects on every call.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            if (allentites.Count == 0)
                CreateAllfigure();
            foreach (vdFigure figure in allentites)
            {
                entities.AddItem(figure);
            }
        }
        /// <summary>
        /// Returns two grips in local coordinates, mapped to world coordinates by ECSMatrix: index
        /// 0 at the origin and index 1 on the axis at the top of the strip. MoveGripPointsAt relies
        /// on this order.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints g = new gPoints();
            g.Add(new gPoint());
            g.Add(new gPoint(0, thickness / bili));
             
            ECSMatrix.Transform(g);
            return g;
        }

        /// <summary>
        /// Copies the seven parameters only when the source is of this same type. Any other source
        /// keeps them unchanged after the base copy.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            密封面 entity = _from as 密封面;
            if (entity == null)
                return;
            this.nrad = entity.nrad;
            this.mrad = entity.mrad;
            this.wrad = entity.wrad;
            this.bili = entity.bili;
            this.thickness= entity.thickness;
            this.lsDN = entity.lsDN;
            this.lsks = entity.lsks;
        }

        /// <summary>
        /// Selecting index 0, or all grips at once, translates the whole shape; index 1 changes
        /// only thickness. dz counts in the early exit, but the translation uses only dx and dy.
        /// </summary>
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0))
                return;
            Matrix t = new Matrix();
            t.TranslateMatrix(dx, dy, 0);
            gPoints allgrips = GetGripPoints();
            ECSMatrix.GetInvertion().Transform(allgrips);
            // allgrips is taken back to local coordinates only to count the grips and to read grip
            // 1.
            if (Indexes.Count == allgrips.Count) //move the whole owner entity
                Transformby(t);
            else
            {
                foreach (int indx in Indexes)
                {
                    switch (indx)
                    {
                        case 0:
                            Transformby(t);
                            break;
                        case 1:
                            // Grip 1 is taken back to world coordinates and moved by the drag, so
                            // it can be compared with Origin and Rotation, which are in world
                            // terms.
                            gPoint orgGrip = new gPoint(allgrips[1]);
                            orgGrip = ECSMatrix.Transform(orgGrip);
                            orgGrip += new gPoint(dx, dy, 0);
                            // Distance times the sine of the angle relative to Rotation gives the
                            // point's height along the rotated local Y axis, and multiplying by
                            // bili undoes the drawing scale. Example: with origin (0,0), Rotation
                            // 0 and bili 1, dragging the grip at (0,1.5) by dy 0.5 gives (0,2),
                            // distance 2 and sine 1, so thickness becomes 2.
                            this.thickness = Origin.Distance2D(orgGrip)*Math.Sin(Origin.GetAngle(orgGrip)-Rotation)*bili;
                            break;
                    }
                }
            }
            // Clears the cached figures so the next draw rebuilds them for the new thickness or
            // position.
            this.Update();
        }
        /// <summary>
        /// Parameter setters and grip moves end here. Clearing the list makes FillShapeEntities
        /// rebuild the figures on the next draw.
        /// </summary>
        public override void Update()
        {
            base.Update();
            allentites.Clear();
        }
    }
}
