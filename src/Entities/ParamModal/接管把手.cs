/*
 * Builds a parametric pipe-handle outline as a VectorDraw custom shape. The outline has two
 * vertical legs joined across the top by a straight span and two quarter arcs. Each part is drawn
 * as a lime centre line with red lines half a diameter to either side, and dimensions can be
 * added. Every coordinate is the stored size divided by the 比例 scale. Figures are cached in
 * allentites: FillShapeEntities builds them only when the list is empty, and Update, called by
 * each changing setter and after grip moves, empties it so the next fill rebuilds. State
 * round-trips through a comma string (ToString and the string constructor) and through the
 * VectorDraw serializer under the property names.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Render;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;


namespace ParamModal
{
    public class 接管把手 : vdShape
    {
        /// <summary>
        /// Pipe diameter; the red outline lines sit zj/2 to each side of every centre line.
        /// </summary>
        private double zj = 2.5;
        /// <summary>
        /// Divides every coordinate and radius, so bili 2 draws the shape at half size; grip edits
        /// multiply back by it so width and height stay in unscaled units.
        /// </summary>
        private double bili = 1;
        /// <summary>
        /// Distance between the leg centre lines; the legs stand at x = ±width/2.
        /// </summary>
        private double width = 12.5;
        /// <summary>
        /// Height of the top span's centre line above the leg bottoms, which sit at y = 0.
        /// </summary>
        private double height = 7.5;
        /// <summary>
        /// Radius of the corner arcs' centre lines; the legs run straight up to y = height - rad,
        /// where the arcs begin.
        /// </summary>
        private double rad = 5;
        /// <summary>
        /// Read only inside CreateAllfigure and is a plain field, so a change shows after the next
        /// rebuild, for example after Update.
        /// </summary>
        public bool showDim = true;

        /// <summary>
        /// Cached entities handed out by FillShapeEntities; an empty list means they must be
        /// rebuilt.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>();
        public 接管把手()
        {
        }

        /// <summary>
        /// Reads the format ToString writes: at least five invariant-culture numbers in the order
        /// diameter, scale, width, height, radius. Fewer fields keep the defaults, and a
        /// non-numeric field makes double.Parse throw out of the constructor.
        /// </summary>
        public 接管把手(string content)
        {
            var arr = content.Split(new char[] { ',' });
            if (arr.Length < 5)
            {
                return;
            }
            zj = double.Parse(arr[0], CultureInfo.InvariantCulture);
            bili = double.Parse(arr[1], CultureInfo.InvariantCulture);
            width = double.Parse(arr[2], CultureInfo.InvariantCulture);
            height = double.Parse(arr[3], CultureInfo.InvariantCulture);
            rad = double.Parse(arr[4], CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Writes the five values in the constructor's order, each followed by a comma, so the
        /// defaults give "2.5,1,12.5,7.5,5,". Splitting that yields an empty sixth field, which the
        /// constructor ignores.
        /// </summary>
        public override string ToString()
        {
            var str = "";
            str += zj.ToString(CultureInfo.InvariantCulture) + ",";
            str += bili.ToString(CultureInfo.InvariantCulture) + ",";
            str += width.ToString(CultureInfo.InvariantCulture) + ",";
            str += height.ToString(CultureInfo.InvariantCulture) + ",";
            str += rad.ToString(CultureInfo.InvariantCulture) + ",";
            return str;
        }
        /// <summary>
        /// Each setter here and below calls Update only when the value really changes, clearing the
        /// cached figures so they are rebuilt at the new size.
        /// </summary>
        public double 把手直径
        {
            get { return zj; }
            set
            {
                if (zj != value)
                {
                    zj = value;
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
        public double 宽度
        {
            get { return width; }
            set
            {
                if (width != value)
                {
                    width = value;
                    Update();
                }
            }
        }
        public double 高度
        {
            get { return height; }
            set
            {
                if (height != value)
                {
                    height = value;
                    Update();
                }
            }
        }
        public double 弯度半径
        {
            get { return rad; }
            set
            {
                if (rad != value)
                {
                    rad = value;
                    Update();
                }
            }
        }
        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            serializer.Serialize(zj, "把手直径");
            serializer.Serialize(bili, "比例");
            serializer.Serialize(width, "宽度");
            serializer.Serialize(height, "高度");
            serializer.Serialize(rad, "弯度半径");
        }
        public override bool DeSerialize(DeSerializer deserializer, string fieldname,object value)
        {
            // Fields the base shape recognises are consumed first. The names below must match
            // those in Serialize, and any other name returns false so the caller knows it was not
            // handled.
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "把手直径")
                zj = (double)value;
            else if (fieldname == "比例")
                bili = (double)value;
            else if (fieldname == "宽度")
                width = (double)value;

            else if (fieldname == "高度")
                height = (double)value;
            else if (fieldname == "弯度半径")
                rad = (double)value;
            else return false;
            return true;
        }

        /// <summary>
        /// Rebuilds allentites from the current sizes. With the defaults (diameter 2.5, scale 1,
        /// width 12.5, height 7.5, radius 5), the legs are at x = ±6.25 with red walls at ±7.5 and
        /// ±5, running from y = 0 to 2.5. The arc centres are at (±1.25, 2.5), and the top span
        /// runs from x = -1.25 to 1.25 at y = 7.5 with red walls at 6.25 and 8.75.
        /// </summary>
        private void CreateAllfigure()
        {
            // Cleared first so a direct call cannot append a second copy of the figures.
            allentites.Clear();
            vdDimension dim = null;
            var lime = new vdColor(Color.Lime);
            var red = new vdColor(Color.Red);
            vdLine line = new vdLine(new gPoint(width / 2 / bili, 0), new gPoint(width / 2 / bili, (height - rad) / bili));
            line.PenColor = lime;
            allentites.Add(line);
            if (showDim)
            {
                // Width dimension between the two leg centre lines at the base, with its line
                // pushed one diameter below y = 0.
                dim = Common.AddHDimension(new gPoint(-width / 2 / bili, 0), new gPoint(width / 2 / bili, 0), width / 2 / bili, width.ToString("N3"), Document);
                dim.LinePosition = new gPoint(0, -zj / bili);
                allentites.Add(dim);
            }

            // Outer and inner red walls of the right leg, followed by a cap joining them at y = 0.
            line = new vdLine(new gPoint((width + zj) / 2 / bili, 0), new gPoint((width + zj) / 2 / bili, (height - rad) / bili));
            line.PenColor = red;
            allentites.Add(line);

            line = new vdLine(new gPoint((width - zj) / 2 / bili, 0), new gPoint((width - zj) / 2 / bili, (height - rad) / bili));
            line.PenColor = red;
            allentites.Add(line);
            line = new vdLine(new gPoint((width - zj) / 2 / bili, 0), new gPoint((width + zj) / 2 / bili, 0));
            line.PenColor = red;
            allentites.Add(line);

            // Mirror of the right leg at negative x.
            line = new vdLine(new gPoint(-width / 2 / bili, 0), new gPoint(-width / 2 / bili, (height - rad) / bili));
            line.PenColor = lime;
            allentites.Add(line);

            line = new vdLine(new gPoint(-(width + zj) / 2 / bili, 0), new gPoint(-(width + zj) / 2 / bili, (height - rad) / bili));
            line.PenColor = red;
            allentites.Add(line);

            line = new vdLine(new gPoint(-(width - zj) / 2 / bili, 0), new gPoint(-(width - zj) / 2 / bili, (height - rad) / bili));
            line.PenColor = red;
            allentites.Add(line);
            line = new vdLine(new gPoint(-(width - zj) / 2 / bili, 0), new gPoint(-(width + zj) / 2 / bili, 0));
            line.PenColor = red;
            allentites.Add(line);

            // Top span between the arc ends at x = ±(width/2 - rad), with red walls half a
            // diameter above and below it.
            line = new vdLine(new gPoint(-(width / 2 - rad) / bili, height / bili), new gPoint((width / 2 - rad) / bili, height / bili));
            line.PenColor = lime;
            allentites.Add(line);

            line = new vdLine(new gPoint(-(width / 2 - rad) / bili, (height + zj / 2) / bili), new gPoint((width / 2 - rad) / bili, (height + zj / 2) / bili));
            line.PenColor = red;
            allentites.Add(line);

            line = new vdLine(new gPoint(-(width / 2 - rad) / bili, (height - zj / 2) / bili), new gPoint((width / 2 - rad) / bili, (height - zj / 2) / bili));
            line.PenColor = red;
            allentites.Add(line);
            if (showDim)
            {
                // Height dimension from the base of the outer right wall to the left end of the
                // top span; its line sits at x = width/2 + zj, half a diameter past the outer
                // wall.
                dim = Common.AddVDimension(new gPoint((width + zj) / 2 / bili, 0), new gPoint((width / 2 - rad) / bili, height / bili), height / 2 / bili, height.ToString("N3"), Document);
                dim.LinePosition = new gPoint((width + zj * 2) / 2 / bili, height / 2 / bili);
                allentites.Add(dim);
                // Diameter dimension across the top span's walls at x = 0, with its text placed at
                // y = height - zj, half a diameter below the lower wall.
                dim = Common.AddVDimension(new gPoint(0, (height - zj / 2) / bili), new gPoint(0, (height + zj / 2) / bili), -zj / 2 / bili, zj.ToString("N3"), Document);
                dim.UsingDefaultTextPosition = false;
                dim.TextPosition = new gPoint(0, (height - zj) / bili);
                dim.TextMovement = VdConstDimTextMovement.Move;
                allentites.Add(dim);
            }

            // Left corner: a quarter arc from 90° to 180° that meets the top span's left end and
            // the left leg's top. The red arcs below use radii rad ± zj/2 so they join the red
            // walls.
            gPoint center = new gPoint(-(width / 2 - rad) / bili, (height - rad) / bili);
            vdArc arc = new vdArc();
            arc.Center = center;
            arc.Radius = rad / bili;
            arc.StartAngle = Math.PI / 2;
            arc.EndAngle = Math.PI;
            arc.PenColor = lime;
            allentites.Add(arc);
            if (showDim)
            {
                // Radius dimension to the point at 135°, the middle of the left arc.
                dim = Common.AddRadDimension(center, center.Polar(Math.PI * 3 / 4, rad / bili), rad.ToString("N3"), Document);
                allentites.Add(dim);
            }
            center = new gPoint(-(width / 2 - rad) / bili, (height - rad) / bili);
            arc = new vdArc();
            arc.Center = center;
            arc.Radius = (rad + zj / 2) / bili;
            arc.StartAngle = Math.PI / 2;
            arc.EndAngle = Math.PI;
            arc.PenColor = red;
            allentites.Add(arc);
            center = new gPoint(-(width / 2 - rad) / bili, (height - rad) / bili);
            arc = new vdArc();
            arc.Center = center;
            arc.Radius = (rad - zj / 2) / bili;
            arc.StartAngle = Math.PI / 2;
            arc.EndAngle = Math.PI;
            arc.PenColor = red;
            allentites.Add(arc);

            // Right corner mirrors the left one, using angles 0 to 90° about (width/2 - rad,
            // height - rad).
            center = new gPoint((width / 2 - rad) / bili, (height - rad) / bili);
            arc = new vdArc();
            arc.Center = center;
            arc.Radius = rad / bili;
            arc.StartAngle = 0;
            arc.EndAngle = Math.PI / 2;
            arc.PenColor = lime;
            allentites.Add(arc);
            center = new gPoint((width / 2 - rad) / bili, (height - rad) / bili);
            arc = new vdArc();
            arc.Center = center;
            arc.Radius = (rad + zj / 2) / bili;
            arc.StartAngle = 0;
            arc.EndAngle = Math.PI / 2;
            arc.PenColor = red;
            allentites.Add(arc);
            center = new gPoint((width / 2 - rad) / bili, (height - rad) / bili);
            arc = new vdArc();
            arc.Center = center;
            arc.Radius = (rad - zj / 2) / bili;
            arc.StartAngle = 0;
            arc.EndAngle = Math.PI / 2;
            arc.PenColor = red;
            allentites.Add(arc);
        }
        /// <summary>
        /// Adds the base shape's entities, then the cached figures, building them on first use or
        /// after Update has cleared them.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            if (allentites.Count == 0)
            {
                CreateAllfigure();
            }
            foreach (var entity in allentites)
            {
                entities.AddItem(entity);
            }
        }
        /// <summary>
        /// Grip 0 is the origin, grip 1 the base of the right leg's centre line, and grip 2 that
        /// line's point at full height. They are returned in world coordinates, and
        /// MoveGripPointsAt depends on this order.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints pts = new VectorDraw.Geometry.gPoints();
            pts.Add(new gPoint());
            pts.Add(new gPoint(width / 2 / bili, 0));
            pts.Add(new gPoint(width / 2 / bili, height / bili));
            ECSMatrix.Transform(pts);
            return pts;
        }
        /// <summary>
        /// Copies the five sizes only when the source is also a 接管把手; other sources get the base
        /// properties alone.
        /// </summary>
        public override void MatchProperties(vdPrimary _from, vdDocument thisdocument)
        {
            base.MatchProperties(_from, thisdocument);
            var shape = _from as 接管把手;
            if (shape == null) return;
            zj = shape.zj;
            bili = shape.bili;
            width = shape.width;
            height = shape.height;
            rad = shape.rad;
        }
        public override void MoveGripPointsAt(Int32Array Indexes, double dx, double dy, double dz)
        {
            // A call with no grips or a zero move leaves the shape unchanged.
            if (Indexes == null || Indexes.Count == 0 || (dx == 0 && dy == 0 && dz == 0)) return;
            Matrix NewM = new Matrix();
            NewM.TranslateMatrix(dx, dy, 0);
            gPoints GPut = GetGripPoints();
            // GPut is brought back to the shape's own coordinates; the single-grip cases map their
            // grip to world coordinates again before adding the move.
            ECSMatrix.GetInvertion().Transform(GPut);
            // Moving every grip at once translates the whole shape instead of resizing it.
            if (Indexes.Count == GPut.Count)//Entire shape had been selected
            {
                Transformby(NewM);
            }
            else
            {
                foreach (int ind in Indexes)
                {
                    switch (ind)
                    {
                        case 0://Origin had been selected
                            Transformby(NewM);
                            break;
                        case 1://Modify width
                            {
                                gPoint pt = new gPoint(GPut[1]);
                                pt = ECSMatrix.Transform(pt);
                                pt += new gPoint(dx, dy, 0);
                                // The moved grip's offset from Origin is projected on the rotated
                                // x axis, then doubled and multiplied by bili. For example, with
                                // origin (0,0), rotation 0 and scale 1, the grip at (6.25,0) moved
                                // dx = 1 gives distance 7.25, cos 0 = 1, width 14.5.
                                this.width = Math.Abs(gPoint.Distance2D(pt, Origin) * 2 * Math.Cos(Origin.GetAngle(pt) - Rotation) * bili);
                                break;
                            }
                        case 2://Modify height
                            {
                                gPoint pt = new gPoint(GPut[2]);
                                pt = ECSMatrix.Transform(pt);
                                pt += new gPoint(dx, dy, 0);
                                // The offset is projected on the rotated y axis and multiplied by
                                // bili. For example, the grip at (6.25,7.5) moved dy = 1 gives a
                                // distance of √(6.25² + 8.5²) and a sine of 8.5 over that
                                // distance, so height = 8.5.
                                this.height = Math.Abs(gPoint.Distance2D(pt, Origin) * Math.Sin(Origin.GetAngle(pt) - Rotation) * bili);
                                break;
                            }
                    }
                }
            }
            // The writes above go to the fields and skip the setters, so this call is what clears
            // the cached figures.
            Update();
        }
        /// <summary>
        /// Emptying allentites after the base update makes the next FillShapeEntities rebuild from
        /// the current sizes.
        /// </summary>
        public override void Update()
        {
            base.Update();
            allentites.Clear();
        }
    }
}
