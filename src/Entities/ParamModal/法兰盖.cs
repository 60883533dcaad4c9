/*
 * Builds a scaled, symmetric section outline of a plate with a raised centre face and a bolt-hole
 * gap on each side, plus optional dimensions, as a VectorDraw custom shape. The parameters live in
 * private fields that can be set through the properties, the comma-separated text constructor,
 * deserialization or MatchProperties, and ToString writes them back in the text format.
 * CreateAllfigure turns the fields into polylines, lines and dimensions and caches them in
 * allentites. FillShapeEntities builds that cache only when it is empty and Update empties it, so
 * each setter that calls Update makes the next fill rebuild the drawing. Two grip points expose
 * the origin and the top of the section, and dragging the second one changes the thickness.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.ModelConstructionTools;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.Utilities;
using VectorDraw.Professional.Dialogs;
using ParamModal;

namespace ParamModal
{
    public class 法兰盖 : vdShape
    {
        #region 字段
		
        /// <summary>
        /// Corner style of the raised face; only 斜面 is tested, and any other value draws a square
        /// step. Left unset it holds the enum's zero value.
        /// </summary>
        突台拐角 type;
        /// <summary>
        /// Sizes before scaling: every drawn coordinate is divided by bili, so with bili 2 the
        /// default outer diameter of 90 is drawn 45 units wide while its dimension label still
        /// shows the unscaled 90.
        /// </summary>
        double nrad = 34.9, mrad = 60.3,wrad=90,thickness = 9.6, lsDN = 16.0, tthd = 2.0,bili=1.0;
        int lsks = 4;
        /// <summary>
        /// Plain field with no Update call, so switching it changes the drawing only after the
        /// figure cache is next cleared.
        /// </summary>
        public bool showDim = true;
        /// <summary>
        /// Cache of the figures built by CreateAllfigure; when it is empty the next
        /// FillShapeEntities rebuilds it.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>(); 
		#endregion

        #region 构造函数

        public 法兰盖()
        {
        }
		
		//从字符串解析参数的构造函数
		//参数依次为：
		//内直径，螺拴中心线直径，外直径，厚度，螺栓DN,突台高度,突台拐角,比例,螺栓孔数
        public 法兰盖(string content)
        {
            // With fewer than nine fields every default is kept. Parse and ToString use the
            // invariant culture, so the text reads back the same under any culture.
            string[] strContent=content.Split(',');
            if (strContent.Length < 9)
                return;
            nrad = double.Parse(strContent[0], CultureInfo.InvariantCulture);
            mrad = double.Parse(strContent[1], CultureInfo.InvariantCulture);
            wrad = double.Parse(strContent[2], CultureInfo.InvariantCulture);
            thickness = double.Parse(strContent[3], CultureInfo.InvariantCulture);
            lsDN = double.Parse(strContent[4], CultureInfo.InvariantCulture);
            tthd = double.Parse(strContent[5], CultureInfo.InvariantCulture);
            type = (突台拐角)int.Parse(strContent[6]);
            bili = double.Parse(strContent[7], CultureInfo.InvariantCulture);
            lsks = int.Parse(strContent[8]);
        }
        #endregion

        #region 属性

        public override string ToString()
        {
            // Writes the nine values in the order the string constructor reads them. The trailing
            // comma makes Split return ten parts with an empty last one, which the constructor
            // ignores; the defaults give 34.9,60.3,90,9.6,16,2,0,1,4,
            string strParam = "";
            strParam += nrad.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += mrad.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += wrad.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += thickness.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += lsDN.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += tthd.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += ((int)type).ToString() + ",";
            strParam += bili.ToString(CultureInfo.InvariantCulture) + ",";
            strParam += lsks.ToString() + ",";
            return strParam;
        }

        public double 内直径
        {
            get { return nrad; }
            set
            {
                // The setters below rebuild only when the value actually changes, through Update
                // clearing the cached figures.
                if (nrad != value)
                {
                    nrad = value;
                    Update();
                }
            }
        }
        public int 螺栓孔数
        {
            get { return lsks; }
            set
            {
                // Unlike the other setters, this one calls Update even when the value is
                // unchanged.
                lsks = value;
                Update();
            }
        }
        public double 外直径
        {
            get { return wrad; }
            set
            {
                if (wrad != value)
                {
                    wrad = value;
                    Update();
                }
            }
        }
        public double 螺拴中心线直径
        {
            get { return mrad; }
            set
            {
                if (mrad != value)
                {
                    mrad = value;
                    Update();
                }
            }
        }
        public double 厚度
        {
            get { return thickness; }
            set
            {
                if (thickness != value)
                {
                    thickness = value;
                    Update();
                }
            }
        }
        public double 螺栓DN
        {
            get { return lsDN; }
            set
            {
                if (lsDN != value)
                {
                    lsDN = value;
                    Update();
                }
            }
        }
        public 突台拐角 突台角度
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    Update();
                }
            }
        }
        public double 突台高度
        {
            get { return tthd; }
            set
            {
                if (tthd != value)
                {
                    tthd = value;
                    Update();
                }
            }
        }
        public double 比例
        {
            get { return bili; }
            set
            {
                if (bili != value)
                {
                    bili = value;
                    Update();
                }
            }
        }
        #endregion

        #region 序列化

        public override void Serialize(Serializer serializer)
        {
            // Each value is written under its own name, so DeSerialize matches on names and the
            // write order does not have to match the read side.
            base.Serialize(serializer);
            serializer.Serialize(nrad, "内直径");
            serializer.Serialize(wrad, "外直径");
            serializer.Serialize(mrad, "螺拴中心线直径");
            serializer.Serialize(thickness, "厚度");
            serializer.Serialize(lsDN, "螺栓DN");
            serializer.Serialize(type, "突台角度");
            serializer.Serialize(tthd, "突台高度");
            serializer.Serialize(bili, "比例");
            serializer.Serialize(lsks, "lsks");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // The base class consumes its own fields first; the remaining names are matched here,
            // and false is returned only for a name neither side knows. Values are assigned
            // without Update, so the figure cache is not cleared here.
            if (base.DeSerialize(deserializer, fieldname, value) == true)
            {
            }
            else if (fieldname == "内直径")
                nrad = (double)value;
            else if (fieldname == "外直径")
                wrad = (double)value;
            else if (fieldname == "螺拴中心线直径")
                mrad = (double)value;
            else if (fieldname == "厚度")
                thickness = (double)value;
            else if (fieldname == "螺栓DN")
                lsDN = (double)value;
            else if (fieldname == "突台角度")
                type = (突台拐角)value;
            else if (fieldname == "比例")
                bili = (double)value;
            else if (fieldname == "突台高度")
                tthd = (double)value;
            else if (fieldname == "lsks")
                lsks = (int)value;
            else
                return false;
            return true;
        }

        #endregion

        #region 实体

        private void CreateAllfigure()
        {
            // Starts from an empty list so a rebuild never keeps figures made from earlier
            // parameters.
            allentites.Clear();
            vdDimension dim;
            vdColor figurecolor = new vdColor(System.Drawing.Color.Red);
            gPoints vertexes = new gPoints();
            // Centre section: the raised face from y 0 up to tthd, then the full plate up to
            // thickness+tthd, spanning between the inner edges of the bolt-hole gaps at
            // ±(mrad-lsDN)/2, which is ±22.15 with the defaults.
            vertexes.Add(new gPoint(-nrad / 2.0/bili, 0.0));
            if (!tthd.Equals(0.0))
            {
                // The bevel style moves the top of the step outward by tthd, giving a 45 degree
                // edge; with the defaults it runs from x -17.45 at y 0 to -19.45 at y 2. With tthd
                // zero both step points are skipped, since the square one would repeat the first
                // point.
                if (type == 突台拐角.斜面)
                    vertexes.Add(new gPoint(-(nrad / 2.0 + tthd)/bili,  tthd/bili));
                else
                    vertexes.Add(new gPoint(-(nrad / 2.0)/bili,  tthd/bili));
            }
            vertexes.Add(new gPoint(-(mrad - lsDN) / 2.0/bili,  tthd/bili));
            vertexes.Add(new gPoint(-(mrad - lsDN) / 2.0/bili, (thickness+tthd)/bili));
            vertexes.Add(new gPoint( (mrad - lsDN) / 2.0/bili, (thickness+tthd)/bili));
            vertexes.Add(new gPoint( (mrad - lsDN) / 2.0/bili, tthd/bili));
            if (!tthd.Equals(0.0))
            {
                if (type == 突台拐角.斜面)
                    vertexes.Add(new gPoint( (nrad / 2.0 + tthd)/bili,  tthd/bili));
                else
                    vertexes.Add(new gPoint(nrad / 2.0/bili,  tthd/bili));
            }
            vertexes.Add(new gPoint(nrad / 2.0/bili, 0.0));
            vdPolyline pl = Common.FillLine(vertexes, Document);
            pl.PenColor = figurecolor;
            allentites.Add(pl);
            vertexes.RemoveAll();

            // Left outer piece from the outer edge of the bolt-hole gap at -(mrad+lsDN)/2 to the
            // outer diameter; the defaults give x -38.15 to -45, leaving a gap exactly lsDN (16)
            // wide beside the centre section.
            vertexes.Add(new gPoint(-(mrad + lsDN) / 2.0/bili,  tthd/bili));
            vertexes.Add(new gPoint(-wrad / 2.0/bili,  tthd/bili));
            vertexes.Add(new gPoint(-wrad / 2.0/bili, (thickness+tthd)/bili));
            vertexes.Add(new gPoint(-(mrad + lsDN) / 2.0/bili, (thickness+tthd)/bili));
            pl = Common.FillLine(vertexes, Document);
            pl.PenColor = figurecolor;
            allentites.Add(pl);
            vertexes.RemoveAll();

            vertexes.Add(new gPoint( (mrad + lsDN) / 2.0/bili,  tthd/bili));
            vertexes.Add(new gPoint( wrad / 2.0/bili,  tthd/bili));
            vertexes.Add(new gPoint( wrad / 2.0/bili, (thickness+tthd)/bili));
            vertexes.Add(new gPoint( (mrad + lsDN) / 2.0/bili, (thickness + tthd) / bili));
            pl = Common.FillLine(vertexes, Document);
            pl.PenColor = figurecolor;
            allentites.Add(pl);

            //中
            vdLine line = new vdLine(new gPoint(-(mrad + lsDN) / 2.0/bili,  tthd/bili), new gPoint(-(mrad - lsDN) / 2.0/bili,  tthd/bili));
            // These four lines close the two bolt-hole gaps at the face height and at the top,
            // which the three polylines leave open.
            line.PenColor = figurecolor;
            allentites.Add(line);
            line = new vdLine(new gPoint( (mrad + lsDN) / 2.0/bili,  tthd/bili), new gPoint( (mrad - lsDN) / 2.0/bili,  tthd/bili));
            line.PenColor = figurecolor;
            allentites.Add(line);
            //底
            line = new vdLine(new gPoint(-(mrad + lsDN) / 2.0/bili, (thickness+tthd)/bili), new gPoint(-(mrad - lsDN) / 2.0/bili, (thickness+tthd)/bili));
            line.PenColor = figurecolor;
            allentites.Add(line);
            line = new vdLine(new gPoint( (mrad + lsDN) / 2.0/bili, (thickness+tthd)/bili), new gPoint( (mrad - lsDN) / 2.0/bili, (thickness+tthd)/bili));
            line.PenColor = figurecolor;
            allentites.Add(line);

            if(showDim)
            {
                //内直径
                if (!tthd.Equals(0.0))
                {
                    // The raised face is dimensioned only when it has height. Labels use the
                    // unscaled values with three decimals, e.g. 34.9 shows as 34.900, while the
                    // measured points are scaled.
                    dim = Common.AddHDimension(new gPoint(-nrad / 2.0/bili, 0.0), new gPoint(nrad / 2.0/bili, 0.0), nrad / 2.0/bili, nrad.ToString("N3"), Document);
                    // The three horizontal dimensions are placed 1.5, 3 and 4.5 text heights below
                    // the section, stacking them at increasing distances.
                    dim.LinePosition = new gPoint(0.0, -dim.TextHeight * 1.5);
                    allentites.Add(dim);
                    dim = Common.AddVDimension(new gPoint(-nrad / 2.0 / bili, 0.0), new gPoint(-wrad / 2.0/bili, tthd / bili), dim.TextHeight, tthd.ToString("N3"), Document);
                    allentites.Add(dim);
                }
                dim = Common.AddHDimension(new gPoint(-mrad / 2.0/bili, tthd/bili), new gPoint(mrad / 2.0/bili, tthd/bili), mrad / 2.0/bili, mrad.ToString("N3"), Document);
                dim.LinePosition = new gPoint(0.0, -dim.TextHeight * 3.0);
                allentites.Add(dim);
                dim = Common.AddHDimension(new gPoint(-wrad / 2.0/bili, tthd/bili), new gPoint(wrad / 2.0/bili, tthd/bili), wrad / 2.0/bili, wrad.ToString("N3"), Document);
                dim.LinePosition = new gPoint(0.0, -dim.TextHeight * 4.5);
                allentites.Add(dim);
                // Spans one bolt-hole gap at the top and is labelled count x size, e.g. 4x16.000
                // with the defaults.
                dim = Common.AddHDimension(new gPoint(-(mrad + lsDN) / 2.0/bili, (thickness+tthd)/bili), new gPoint(-(mrad - lsDN) / 2.0/bili, (thickness + tthd) / bili), 0, lsks.ToString() + "x" + lsDN.ToString("N3"), Document);
                dim.LinePosition = new gPoint(0.0, (thickness + tthd) / bili + dim.TextHeight);
                allentites.Add(dim);
                // Offsets the thickness dimension at the right outer edge by the negated
                // TextHeight of the bolt-hole dimension just created.
                dim = Common.AddVDimension(new gPoint(wrad / 2.0/bili, tthd/bili), new gPoint(wrad / 2.0/bili, (thickness+tthd)/bili), -dim.TextHeight, thickness.ToString("N3"), Document);
                allentites.Add(dim);
            }
        }
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            // Figures are built only when the cache is empty, so repeated redraws reuse them until
            // Update clears it.
            if (allentites.Count == 0)
                CreateAllfigure();
            foreach (vdFigure fig in allentites)
            {
                entities.AddItem(fig);
            }
        }
        #endregion

        public override gPoints GetGripPoints()
        {
            // Grip 0 is the local origin, the centre of the y 0 edge, and grip 1 the centre of the
            // top at (thickness+tthd)/bili; both are returned in world coordinates.
            gPoints pts = new gPoints();
            pts.Add(new gPoint());
            pts.Add(new gPoint(0, (thickness + tthd) / bili));
            this.ECSMatrix.Transform(pts);
            return pts;
        }

        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            // Only the parameters are copied, and only from a source of the same type; showDim and
            // the cached figures are left as they are.
            法兰盖 _帽 = _from as 法兰盖;
            if (_帽 == null)
                return;
            this.nrad = _帽.nrad;
            this.mrad = _帽.mrad;
            this.wrad = _帽.wrad;
            this.bili = _帽.bili;
            this.type = _帽.type;
            this.thickness = _帽.thickness;
            this.lsDN = _帽.lsDN;
            this.tthd = _帽.tthd;
            this.lsks = _帽.lsks;
        }
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // Nothing happens when no grip is selected or the move is zero.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0.0 && dy == 0.0 && dz == 0.0))
                return;
            Matrix mtx = new Matrix();
            mtx.TranslateMatrix(dx, dy, 0.0);
            gPoints _p = this.GetGripPoints();
            // Brings the grips back to local coordinates; grip 1 is converted to world again below
            // before the move is applied.
            this.ECSMatrix.GetInvertion().Transform(_p);
            // Selecting every grip moves the whole shape instead of resizing it.
            if (Indexes.Count == _p.Count)
            {
                this.Transformby(mtx);
            }
            else
            {
                foreach (int index in Indexes)
                {
                    switch (index)
                    {
                        case 0:
                            this.Transformby(mtx);
                            break;
                        case 1:
                            gPoint newPt = new gPoint(_p[1]);
                            newPt = this.ECSMatrix.Transform(newPt);
                            newPt += new gPoint(dx, dy, 0.0);
                            // The new thickness is the local-y height of the moved grip: its world
                            // distance from the origin times the sine of its angle relative to the
                            // rotation, scaled back by bili, less the raised-face height. Example:
                            // origin 0,0, rotation 0, bili 1, tthd 2, grip at 0,11.6 dragged by dy
                            // 3.4 gives 15 x 1 x 1 - 2 = 13. A drag below y tthd/bili gives a
                            // value below zero.
                            thickness = this.Origin.Distance2D(newPt) * Math.Sin(Origin.GetAngle(newPt) - this.Rotation) * bili - tthd;
                            break;
                        default:
                            break;
                    }
                }
            }
            // Runs after either kind of move so the next fill rebuilds with the new position or
            // thickness.
            Update();
        }
        public override void Update()
        {
            // Emptying the cache after the base update makes the next FillShapeEntities call
            // CreateAllfigure with the current fields.
            base.Update();
            allentites.Clear();
        }
    }
}
