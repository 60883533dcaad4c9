/*
 * Builds a parametric nozzle drawing entity out of several part figures and keeps their sizes and
 * vertical stacking consistent. BaseClass caches child figures in local coordinates.
 * FillShapeEntities and Explode rebuild that cache through CreateAllfigure whenever Update has
 * emptied it, so a change flows from a property setter to Update and then to a fresh cache on the
 * next draw. Param接管 owns the part objects, copies shared flange values into falangai and
 * mifengmian, restacks the parts along y in SetPosition, and adds its own dimension figures to the
 * cache. Common creates the dimension and hatched polyline figures, and p把手 and p接管 forward
 * properties to a handle or a nozzle.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Serialize;
using VectorDraw.Render;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.PublicClasses;
using VectorDraw.Actions;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.Constants;

namespace ParamModal
{
    /// <summary>
    /// Subclasses fill allentites by overriding CreateAllfigure; the figures stay in local
    /// coordinates and the shape's ECS matrix places them.
    /// </summary>
    public class BaseClass:vdShape
    {
        /// <summary>
        /// The base version only empties the cache. Overrides call it first and then append their
        /// figures.
        /// </summary>
        protected virtual void CreateAllfigure()
        { 
            allentites.Clear();
        }

        /// <summary>
        /// The base fills first. The cache is rebuilt only when it is empty, so repeated draws
        /// reuse the same figure objects until Update clears them.
        /// </summary>
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            if (allentites.Count == 0)
            {
                CreateAllfigure();
            }
            foreach (vdFigure figure in allentites)
            {
                entities.AddItem(figure);
            }
        }

        /// <summary>
        /// Children are updated while they are still cached. The cache is then cleared so that the
        /// next FillShapeEntities or Explode rebuilds every figure, dimensions included, from
        /// current values. Null entries are skipped.
        /// </summary>
        public override void Update()
        {
            base.Update();
            foreach (vdFigure fig in allentites)
            {
                if (fig == null)
                    continue;
                fig.Update();            
            }
            allentites.Clear();
        }

        /// <summary>
        /// Gives a single grip at the local origin, moved into world coordinates by ECSMatrix. For
        /// example, an ECS that translates by (100,50) shows the grip at (100,50).
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints gps = new gPoints();
            gps.Add(new gPoint());
            ECSMatrix.Transform(gps);
            return gps;
        }
        /// <summary>
        /// Holds the cached child figures in local coordinates. An empty list means stale, and the
        /// next FillShapeEntities or Explode rebuilds it.
        /// </summary>
        public List<vdFigure> allentites = new List<vdFigure>();

        /// <summary>
        /// Nested BaseClass figures are exploded recursively, and other figures are cloned so the
        /// cached originals are not moved. Every result is then moved by this entity's ECS matrix,
        /// because the cached figures are in local coordinates. A cache emptied by Update is
        /// rebuilt first, as FillShapeEntities does.
        /// </summary>
        public override vdEntities Explode()
        {
            vdEntities allfigures = new vdEntities();
            if (allentites.Count == 0)
                CreateAllfigure();
            foreach (vdFigure obj in allentites)
            {
                if(obj is BaseClass)
                {
                    foreach (vdFigure fig in (obj as BaseClass).Explode())
                    {
                        allfigures.AddItem(fig);
                    }
                    continue;                
                }
                allfigures.AddItem(obj.Clone(null) as vdFigure);
            }
            foreach (vdFigure fig in allfigures)
            {
                fig.Transformby(ECSMatrix);
            }
            return allfigures;
        }

        public override void Serialize(Serializer serializer)
        {
            // Any exception from the base serializer is swallowed, so Origin is still written
            // under "Origin1", the name DeSerialize reads back.
            try
            {
                base.Serialize(serializer);
            }
            catch
            {
            }
            serializer.Serialize(Origin, "Origin1");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Fields the base recognises take priority. "Origin1" is applied through the Origin
            // property, so its Update also runs, and any other unknown name returns false.
            if (base.DeSerialize(deserializer, fieldname, value)) 
                return true;
            if (fieldname == "Origin1")
            {
                Origin = (gPoint)value;
            }
            else
                return false;
            return true;
        }

        public override gPoint Origin
        {
            get
            {
                return base.Origin;
            }
            set
            {
                // Moving the origin invalidates the cached figures through Update.
                base.Origin = value;
                Update();
            }
        }

        public override void Transformby(Matrix mat)
        {
            // An identity matrix returns early and skips the base transform entirely.
            if (mat.IsUnitMatrix())
                return;
            base.Transformby(mat);
        }
    }

    public class Param接管 : BaseClass
    {
        /// <summary>
        /// Part figures. The constructor creates guanti, falan, falangai and mifengmian, 是否有法兰盖
        /// creates and clears falangai and mifengmian together, and the 是否有把手 setter creates bashou
        /// only while falangai exists.
        /// </summary>
        管体 guanti;
        法兰 falan;
        法兰盖 falangai;
        密封面 mifengmian;
        接管把手 bashou;
        /// <summary>
        /// No handle is built by default. Every part has showDim turned off because CreateAllfigure
        /// adds the assembly's own dimensions, and SetPosition stacks the default parts before the
        /// first draw.
        /// </summary>
        public Param接管()
        {
            guanti = new 管体();
            guanti.showDim = false;
            falan = new 法兰();
            falan.showDim = false;
            falangai = new 法兰盖();
            falangai.showDim = false;
            mifengmian = new 密封面();
            mifengmian.showDim = false;
            SetPosition();
        }

        public bool 是否有把手
        {
            get
            {
                return bashou != null;
            }
            set
            {
                // A true value builds a fresh handle only when a blind flange exists, and it
                // replaces any handle already present. Any other case removes the handle.
                // Assigning 比例 to itself reruns its setter so the new handle gets the current
                // scale.
                if (value && 是否有法兰盖)
                {
                    bashou = new 接管把手();
                    bashou.showDim = false;
                    比例 = 比例;    //重设比例
                }
                else
                    bashou = null;
                SetPosition();
                Update();
            }
        }

        public bool 是否有法兰盖
        {
            get
            {
                return falangai != null;
            }
            set
            {
                // A true value always builds a new blind flange and gasket, even if both already
                // exist. The gasket's inner diameter comes from the flange, and its outer diameter
                // is the flange outer diameter when there is no raised face, otherwise the raised
                // face outer diameter.
                if (value)
                {
                    falangai = new 法兰盖();
                    falangai.showDim = false;
                    mifengmian = new 密封面();
                    mifengmian.showDim = false;
                    mifengmian.内直径 = falan.内直径;
                    if (falan.突台高度.Equals(0))
                        mifengmian.外直径 = falan.外直径;
                    else
                        mifengmian.外直径 = falan.突台外径;
                    // Each self-assignment reruns that property's setter, which pushes the
                    // flange's current value into the new blind flange and gasket. Every one of
                    // these calls also runs Update.
                    比例 = 比例;    //重设比例
                    法兰外径 = 法兰外径;
                    法兰厚度 = 法兰厚度;
                    螺母中心线直径 = 螺母中心线直径;
                    螺栓孔数 = 螺栓孔数;
                    螺栓孔直径 = 螺栓孔直径;
                    突台高度 = 突台高度;
                    突台外径 = 突台外径;
                }
                else
                {
                    // The handle sits on the blind flange, so it goes with it.
                    falangai = null;
                    mifengmian = null;
                    bashou = null;
                }
                SetPosition();
                Update();
            }
        }

        public double 法兰外径
        {
            get
            {
                return falan.外直径;
            }
            set
            {
                // The blind flange always follows the flange outer diameter. The gasket follows it
                // only while 突台高度 is exactly zero; with a raised face the gasket takes 突台外径
                // instead.
                falan.外直径 = value;
                if (falangai != null)
                    falangai.外直径 = value;
                if (mifengmian != null && falan.突台高度.Equals(0))
                    mifengmian.外直径 = value;
                Update();
            }
        }

        public double 螺母中心线直径
        {
            get
            {
                return falan.螺拴中心线直径;
            }
            set
            {
                falan.螺拴中心线直径 = value;
                // mifengmian is written without a null check once falangai exists. This relies on
                // the two being created and cleared together.
                if (falangai != null)
                {
                    falangai.螺拴中心线直径 = value;
                    mifengmian.螺拴中心线直径 = value;
                }
                Update();
            }
        }

        public double 螺栓孔直径
        {
            get
            {
                return falan.螺栓DN;
            }
            set
            {
                falan.螺栓DN = value;
                if (falangai != null)
                {
                    falangai.螺栓DN = value;
                    // Equals(0) is an exact comparison, so a raised face height of 0.0001 already
                    // counts as a raised face.
                    if (falan.突台高度.Equals(0))
                        mifengmian.螺栓DN = value;
                    else
                        mifengmian.螺栓DN = 0;  //有突台高度不显示螺栓孔
                }
                Update();
            }
        }

        public int 螺栓孔数
        {
            get
            {
                return falan.螺栓孔数;
            }
            set
            {
                // The count is copied as given to every present part; nothing here checks its
                // range.
                falan.螺栓孔数 = value;
                if (falangai != null)
                {
                    falangai.螺栓孔数 = value;
                    mifengmian.螺栓孔数 = value;
                }
                Update();
            }
        }

        public double 法兰厚度
        {
            get
            {
                return falan.厚度;
            }
            set
            {
                // falan.厚度 is not used in SetPosition, but falangai.厚度 is, so the restack moves
                // the handle above the blind flange.
                falan.厚度 = value;
                if (falangai != null)
                    falangai.厚度 = value;
                SetPosition();
                Update();
            }
        }

        public double 法兰内径
        {
            get
            {
                return falan.内直径;
            }
            set
            {
                // Only falan changes here. The gasket copies this value only when 是否有法兰盖 builds a
                // new gasket.
                falan.内直径 = value;
                Update();
            }
        }

        public double 法兰颈大端
        {
            get
            {
                return falan.法兰颈大端;
            }
            set
            {
                falan.法兰颈大端 = value;
                Update();
            }
        }

        public double 法兰高度
        {
            get
            {
                return falan.高度;
            }
            set
            {
                // SetPosition places the flange so that its top stays fixed at pipe height + 1 +
                // wall thickness. A taller flange therefore moves its own origin down, and the
                // parts above it stay where they are.
                falan.高度 = value;
                SetPosition();
                Update();
            }
        }

        public double 垫片内径
        {
            get
            {
                // Reads 0 while there is no gasket, and the setter then does nothing, not even
                // Update.
                if (mifengmian == null)
                    return 0;
                return mifengmian.内直径;
            }
            set
            {
                if (mifengmian != null)
                {
                    mifengmian.内直径 = value;
                    Update();
                }
            }
        }

        public double 垫片外径
        {
            get
            {
                if (mifengmian == null)
                    return 0;
                return mifengmian.外直径;
            }
            set
            {
                if (mifengmian != null)
                {
                    mifengmian.外直径 = value;
                    Update();
                }
            }
        }

        public double 垫片厚度
        {
            get
            {
                if (mifengmian == null)
                    return 0;
                return mifengmian.厚度;
            }
            set
            {
                if (mifengmian != null)
                {
                    mifengmian.厚度 = value;
                    // Gasket thickness lifts the blind flange and the handle by 厚度/比例.
                    SetPosition();
                    Update();
                }
            }
        }

        public double 突台外径
        {
            get
            {
                return falan.突台外径;
            }
            set
            {
                // The flange always takes the new value, whether or not a raised face exists.
                falan.突台外径 = value;
                // The blind flange's inner diameter tracks the raised face outer diameter, and so
                // does the gasket's outer diameter while there is a raised face.
                if (falangai != null)
                    falangai.内直径 = value;
                if (mifengmian != null && !falan.突台高度.Equals(0))
                    mifengmian.外直径 = value;
                Update();
            }
        }

        public double 突台高度
        {
            get
            {
                return falan.突台高度;
            }
            set
            {
                // A nonzero height removes the gasket's bolt holes and narrows it to the raised
                // face. A zero height restores the holes, the outer diameter and the bolt circle
                // from the flange. Restacking follows because falangai.突台高度 shifts the handle.
                falan.突台高度 = value;
                if (falangai != null)
                    falangai.突台高度 = value;
                if (!value.Equals(0))
                {
                    if (mifengmian != null)
                    {
                        mifengmian.螺栓DN = 0;
                        mifengmian.外直径 = falan.突台外径;
                    }
                }
                else
                {
                    if (mifengmian != null)
                    {
                        mifengmian.螺栓DN = falan.螺栓DN;
                        mifengmian.外直径 = falan.外直径;
                        mifengmian.螺拴中心线直径 = falan.螺拴中心线直径;

                    }
                }
                SetPosition();
                Update();
            }
        }

        public double 比例
        {
            get
            {
                return guanti.比例;
            }
            set
            {
                // One scale is used for every part, and the getter reads it back from guanti. The
                // gasket is scaled inside the falangai check, which relies on the two existing
                // together.
                guanti.比例 = value;
                falan.比例 = value;
                if (falangai != null)
                {
                    falangai.比例 = value;
                    mifengmian.比例 = value;
                }
                if (bashou != null)
                {
                    bashou.比例 = value;
                }
                Update();
            }
        }

        public double 管外直径
        {
            get
            {
                return guanti.外直径;
            }
            set
            {
                // No explicit SetPosition here: the Update override restacks anyway, so a pipe
                // change still moves the parts above.
                guanti.外直径 = value;
                Update();
            }
        }

        public double 管壁厚度
        {
            get
            {
                return guanti.厚度;
            }
            set
            {
                guanti.厚度 = value;
                Update();
            }
        }

        public double 管高度
        {
            get
            {
                return guanti.高度;
            }
            set
            {
                // A new pipe height moves the flange and everything above it, because SetPosition
                // starts the stack from guanti.高度.
                guanti.高度 = value;
                Update();
            }
        }

        public double 把手直径
        {
            get
            {
                // The handle values read 0 without a handle, and their setters then do nothing.
                if (bashou != null)
                    return bashou.把手直径;
                return 0;
            }
            set
            {
                if (bashou != null)
                {
                    bashou.把手直径 = value;
                    Update();
                }
            }
        }

        public double 把手高度
        {
            get
            {
                if (bashou != null)
                    return bashou.高度;
                return 0;
            }
            set
            {
                if (bashou != null)
                {
                    bashou.高度 = value;
                    Update();
                }
            }
        }


        public double 把手宽度
        {
            get
            {
                if (bashou != null)
                    return bashou.宽度;
                return 0;
            }
            set
            {
                if (bashou != null)
                {
                    bashou.宽度 = value;
                    Update();
                }
            }
        }

        public double 把手弯度半径
        {
            get
            {
                if (bashou != null)
                    return bashou.弯度半径;
                return 0;
            }
            set
            {
                if (bashou != null)
                {
                    bashou.弯度半径 = value;
                    Update();
                }
            }
        }

        /// <summary>
        /// Stacks the parts along y in local units, dividing each model size by its part's 比例.
        /// Example: pipe 高度 500, 厚度 10, flange 高度 40, 突台高度 0, gasket 厚度 3, all 比例 10. The flange
        /// origin is then 50+1+1-4 = 48, the gasket sits at 52, the blind flange at 52.3, and the
        /// handle sits on top of the blind flange. Any exception is swallowed, so parts placed
        /// before the failure keep their new origins.
        /// </summary>
        private void SetPosition()
        {
            try
            {
                //设置管体的位置 顶端直边1米
                double hight = guanti.高度 / guanti.比例;
                hight += 1 + guanti.厚度 / guanti.比例 - (falan.高度 + falan.突台高度) / falan.比例;

                //设置法兰的位置
                falan.Origin = new gPoint(0, hight);
                hight += (falan.高度 + falan.突台高度) / falan.比例;
                //设置密封面的位置
                if (mifengmian != null)
                {
                    mifengmian.Origin = new gPoint(0, hight);
                    hight += mifengmian.厚度 / mifengmian.比例;
                }
                if (falangai != null)
                {
                    falangai.Origin = new gPoint(0, hight);
                    hight += (falangai.厚度 + falangai.突台高度) / falangai.比例;
                }

                if (bashou != null)
                {
                    bashou.Origin = new gPoint(0, hight);
                }
            }
            catch 
            {   
            }
        }

        public override void Update()
        {
            // Restacking runs before the base clears the cache and updates the children, so they
            // update at their new origins. Because every setter ends in Update, each change
            // restacks.
            SetPosition();
            base.Update();
        }

        protected override void CreateAllfigure()
        {
            // Parts are added from top to bottom, followed by the dimensions. Dimension points use
            // scaled local units, while their texts show the unscaled model values formatted with
            // "N3". The method reads Document.DimStyles, so the entity must belong to a document.
            base.CreateAllfigure();
            if (bashou != null)
                allentites.Add(bashou);
            if (falangai != null)
                allentites.Add(falangai);
            if (mifengmian != null)
                allentites.Add(mifengmian);
            if (falan != null)
                allentites.Add(falan);
            if (guanti != null)
                allentites.Add(guanti);
            // Flange thickness, measured at the flange outer radius over the top 厚度 of the flange.
            // AddVDimension places the line at ep.x minus the offset, so a negative offset puts it
            // to the right, outside the flange. An outer diameter of 300 at 比例 10 gives x = 15.
            vdDimension fig = Common.AddVDimension(
                new gPoint(falan.外直径 / falan.比例 / 2, falan.Origin.y + (falan.高度 - falan.厚度) / falan.比例),
                new gPoint(falan.外直径 / falan.比例 / 2, falan.Origin.y + falan.高度 / falan.比例),
                -Document.DimStyles.Standard.TextHeight, falan.厚度.ToString("N3"), Document);
            allentites.Add(fig);
            // Flange height, measured from the neck's large-end radius at the flange base to the
            // outer radius at the flange top, 2.5 text heights out so it clears the thickness
            // dimension.
            fig = Common.AddVDimension(
                new gPoint(falan.法兰颈大端 / falan.比例 / 2, falan.Origin.y),
                new gPoint(falan.外直径 / falan.比例 / 2, falan.Origin.y + falan.高度 / falan.比例),
                -Document.DimStyles.Standard.TextHeight * 2.5, falan.高度.ToString("N3"), Document);
            allentites.Add(fig);
            // The raised face height is dimensioned only when it is nonzero, from the flange top
            // to the raised face top, 4.5 text heights out.
            if(!falan.突台高度.Equals(0))
            {
                fig = Common.AddVDimension(
                    new gPoint(falan.突台外径 / falan.比例 / 2, falan.Origin.y + (falan.高度 + falan.突台高度) / falan.比例),
                    new gPoint(falan.外直径 / falan.比例 / 2, falan.Origin.y + falan.高度 / falan.比例),
                    -Document.DimStyles.Standard.TextHeight * 4.5, falan.突台高度.ToString("N3"), Document);
                allentites.Add(fig);
            }

            if (mifengmian != null)
            {
                // Gasket thickness is drawn on the left side at negative x. A positive offset
                // there moves the line further left.
                fig = Common.AddVDimension(
                    new gPoint(-mifengmian.外直径 / mifengmian.比例 / 2, mifengmian.Origin.y),
                    new gPoint(-mifengmian.外直径 / mifengmian.比例 / 2, mifengmian.Origin.y + mifengmian.厚度 / mifengmian.比例),
                    Document.DimStyles.Standard.TextHeight * 1.5, mifengmian.厚度.ToString("N3"), Document);
                allentites.Add(fig);
            }

            // Pipe height is drawn on the left at the pipe outer radius, from the pipe top down to
            // y = 0.
            fig = Common.AddVDimension(
                new gPoint(-(guanti.外直径 / 2) / guanti.比例,guanti.高度 / guanti.比例),
                new gPoint(-(guanti.外直径 / 2)/ guanti.比例, 0),
                Document.DimStyles.Standard.TextHeight, guanti.高度.ToString("N3"), Document);
            allentites.Add(fig);
            // Pipe outer diameter, drawn across y = 0. The offset is half the scaled diameter, so
            // the text x is ep.x minus the radius, which is 0. Example: diameter 200 at 比例 10
            // gives ep.x 10 and text x 0.
            fig = Common.AddHDimension(
                new gPoint(-(guanti.外直径 / 2) / guanti.比例, 0),
                new gPoint(guanti.外直径/2/guanti.比例, 0),
                guanti.外直径 / guanti.比例 / 2, guanti.外直径.ToString("N3"), Document);
            allentites.Add(fig);
            if (bashou != null)
            {
                // Handle diameter, a vertical span at x = 0 centred on 高度 above the handle origin,
                // with no offset.
                fig = Common.AddVDimension(
                    new gPoint(0, (bashou.高度 - bashou.把手直径 / 2) / bashou.比例 + bashou.Origin.y),
                    new gPoint(0, (bashou.高度 + bashou.把手直径 / 2) / bashou.比例 + bashou.Origin.y),
                    0, bashou.把手直径.ToString("N3"), Document);
                allentites.Add(fig);
            }
        }

        public override void Serialize(Serializer serializer)
        {
            base.Serialize(serializer);
            // Each present part is written as its string form under its own field name; an absent
            // part writes nothing. The blind flange and gasket exist by default, so their absence
            // is written as well.
            serializer.Serialize(是否有法兰盖, "是否有法兰盖");
            if (bashou != null)
                serializer.Serialize(bashou.ToString(), "bashou");
            if (falangai != null)
                serializer.Serialize(falangai.ToString(), "falangai");
            if (mifengmian != null)
                serializer.Serialize(mifengmian.ToString(), "mifengmian");
            if (falan != null)
                serializer.Serialize(falan.ToString(), "falan");
            if (guanti != null)
                serializer.Serialize(guanti.ToString(), "guanti");
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // Each part is rebuilt from its serialized string with showDim turned off. A stored
            // 是否有法兰盖 of true is ignored, so parts loaded from their own fields are not replaced. A
            // false value runs the setter, which clears falangai, mifengmian and bashou.
            if (base.DeSerialize(deserializer, fieldname, value))
                return true;
            if (fieldname == "bashou")
            {
                bashou = new 接管把手((string)value);
                bashou.showDim = false;
            }
            else if (fieldname == "falangai")
            {
                falangai = new 法兰盖((string)value);
                falangai.showDim = false;
            }
            else if (fieldname == "mifengmian")
            {
                mifengmian = new 密封面((string)value);
                mifengmian.showDim = false;
            }
            else if (fieldname == "falan")
            {
                falan = new 法兰((string)value);
                falan.showDim = false;
            }
            else if (fieldname == "guanti")
            {
                guanti = new 管体((string)value);
                guanti.showDim = false;
            }
            else if (fieldname == "是否有法兰盖")
            {
                if (!(bool)value)
                    是否有法兰盖 = false;
            }
            else
                return false;
            return true;
        }

    };

    /// <summary>
    /// The helpers return new dimension or polyline figures without adding them to any document
    /// collection; Param接管 puts its dimensions into its own cache.
    /// </summary>
    public static class Common
    {
        public static vdDimension AddHDimension(gPoint sp, gPoint ep, double pianyi, string dimText, vdDocument doc)
        {
            // Horizontal dimension with manually placed text: the offset moves the text left of
            // ep, and line and text sit 3 units above ep. MoveLineWithText keeps the line attached
            // to the text.
            vdDimension dim = AddDimension(sp, ep, doc);
            dim.Rotation = 0;
            dim.UsingDefaultTextPosition = false;
            dim.dimText = dimText;
            dim.LinePosition = new gPoint(ep.x, ep.y + 3);
            dim.TextMovement = VdConstDimTextMovement.MoveLineWithText;
            dim.TextPosition = new gPoint(ep.x - pianyi, ep.y + 3);
            dim.dimType = VdConstDimType.dimAligned;
            return dim;
        }

        public static vdDimension AddRDimension(gPoint sp, gPoint ep, double pianyi, string dimText, double angle, vdDocument doc)
        {
            // Uses the same placement as AddHDimension, but rotated by angle radians.
            vdDimension dim = AddDimension(sp, ep, doc);
            dim.Rotation = angle;
            dim.UsingDefaultTextPosition = false;
            dim.dimText = dimText;
            dim.LinePosition = new gPoint(ep.x, ep.y + 3);
            dim.TextMovement = VdConstDimTextMovement.MoveLineWithText;
            dim.TextPosition = new gPoint(ep.x - pianyi, ep.y + 3);
            dim.dimType = VdConstDimType.dimAligned;
            return dim;
        }

        public static vdDimension AddVDimension(gPoint sp, gPoint ep, double pianyi, string dimText, vdDocument doc)
        {
            // A rotation of π/2 measures the y distance between the points. The line sits offset
            // units left of ep (right when the offset is negative), and the text uses the style's
            // default position.
            vdDimension dim = AddDimension(sp, ep, doc);
            dim.Rotation = Math.PI/2;
            dim.UsingDefaultTextPosition = true;
            dim.dimText = dimText;
            dim.LinePosition = new gPoint(ep.x - pianyi, ep.y);
            dim.dimType = VdConstDimType.dimAligned;
            return dim;
        }

        private static vdDimension AddDimension(gPoint sp, gPoint ep, vdDocument doc)
        {
            // The points are cloned, so later changes to the caller's gPoints do not move the
            // dimension.
            vdDimension dim = new vdDimension();

            dim.DefPoint1 = sp.Clone() as gPoint;
            dim.DefPoint2 = ep.Clone() as gPoint;

            // Style "STANDARD$0" is preferred when present, otherwise the document's Standard
            // style is used. Layer "1" is applied only if it exists; otherwise the dimension keeps
            // its default layer.
            vdDimstyle ds = doc.DimStyles.FindName("STANDARD$0");
            if (ds != null)
                dim.Style = ds;
            else
                dim.Style = doc.DimStyles.Standard;

            vdLayer lay = doc.Layers.FindName("1");
            if (lay != null)
            {
                dim.Layer = lay;
            }
            dim.PenColor = new vdColor(System.Drawing.Color.Yellow);//设置颜色为黄色
            return dim;
        }

        public static vdDimension AddArcDimension(gPoint center,gPoint sp, gPoint ep, gPoint mp,string dimText, vdDocument doc)
        {
            // Three-point angular dimension: DefPoint1 is the centre, DefPoint3 and DefPoint4 are
            // the arc ends, and the dimension arc passes through mp. Style, layer and colour
            // follow the same rules as AddDimension.
            vdDimension dim = new vdDimension();

            dim.DefPoint1 =center.Clone() as gPoint;
            dim.LinePosition = mp.Clone() as gPoint;
            dim.DefPoint3 = sp.Clone() as gPoint;
            dim.DefPoint4 = ep.Clone() as gPoint;
            vdDimstyle ds = doc.DimStyles.FindName("STANDARD$0");
            if (ds != null)
                dim.Style = ds;
            else
                dim.Style = doc.DimStyles.Standard;

            vdLayer lay = doc.Layers.FindName("1");
            if (lay != null)
            {
                dim.Layer = lay;
            }
            dim.PenColor = new vdColor(System.Drawing.Color.Yellow);//设置颜色为黄色
            dim.dimType = VdConstDimType.dimAngular3P;
            dim.UsingDefaultTextPosition = true;
            dim.dimText = dimText;
            return dim;
        }

        public static vdDimension AddRadDimension(gPoint center, gPoint endp,string dimText, vdDocument doc)
        {
            // Radial dimension from the centre to endp, which is stored as the line position.
            vdDimension dim = new vdDimension();

            dim.DefPoint1 = center.Clone() as gPoint;
            dim.LinePosition = endp.Clone() as gPoint;
            vdDimstyle ds = doc.DimStyles.FindName("STANDARD$0");
            if (ds != null)
                dim.Style = ds;
            else
                dim.Style = doc.DimStyles.Standard;
            
            vdLayer lay = doc.Layers.FindName("1");
            if (lay != null)
            {
                dim.Layer = lay;
            }
            dim.dimType = VdConstDimType.dimRadial;
            dim.UsingDefaultTextPosition = true;
            dim.dimText = dimText;
            dim.PenColor = new vdColor(System.Drawing.Color.Yellow);//设置颜色为黄色
            return dim;
        }

        public static vdPolyline FillLine(gPoints gps, vdDocument doc)
        {
            // Builds a closed polyline filled with the "ANSI31" pattern, colour index 1, scale 1,
            // angle 0. The FindName result is assigned as it is.
            vdPolyline line = new vdPolyline();
            line.VertexList.AddRange(gps);
            line.Flag = VdConstPlineFlag.PlFlagCLOSE;
            VectorDraw.Professional.vdObjects.vdHatchProperties hp;
            hp = new vdHatchProperties(VdConstFill.VdFillModePattern);
            hp.HatchPattern = doc.HatchPatterns.FindName("ANSI31");
            hp.FillColor.ColorIndex = 1;
            hp.HatchScale = 1;
            hp.HatchAngle = 0;
            line.HatchProperties = hp;
            return line;
        }

        public static vdPolyline FillLine(gPoints gps, vdDocument doc, string hatchname)
        {
            // Same as the other overload, except that the hatch pattern is looked up by the given
            // name.
            vdPolyline line = new vdPolyline();
            line.VertexList.AddRange(gps);
            line.Flag = VdConstPlineFlag.PlFlagCLOSE;
            VectorDraw.Professional.vdObjects.vdHatchProperties hp;
            hp = new vdHatchProperties(VdConstFill.VdFillModePattern);
            hp.HatchPattern = doc.HatchPatterns.FindName(hatchname);
            hp.FillColor.ColorIndex = 1;
            hp.HatchScale = 1;
            hp.HatchAngle = 0;
            line.HatchProperties = hp;
            return line;
        }

    }
    /// <summary>
    /// 把手属性
    /// </summary>
    public class p把手
    {
        /// <summary>
        /// The setters write straight to the wrapped handle and call no Update, so an owning
        /// Param接管 keeps its cached figures until something else updates it.
        /// </summary>
        接管把手 fig;
        public p把手(接管把手 f)
        {
            fig = f;
        }
        public double 把手直径
        {
            get
            {
                return fig.把手直径;
            }
            set
            {
                fig.把手直径 = value;
            }
        }
        public double 比例
        {
            get
            {
                return fig.比例;
            }
            set
            {
                fig.比例 = value;
            }
        }
        public double 宽度
        {
            get
            {
                return fig.宽度;
            }
            set
            {
                fig.宽度 = value;
            }
        }
        public double 高度
        {
            get
            {
                return fig.高度;
            }
            set
            {
                fig.高度 = value;
            }
        }
        public double 弯度半径
        {
            get
            {
                return fig.弯度半径;
            }
            set
            {
                fig.弯度半径 = value;
            }
        }

    }
    /// <summary>
    /// 参数化接管属性
    /// </summary>
    public class p接管
    {
        /// <summary>
        /// Every member forwards to the Param接管 property of the same name. Those setters run
        /// Update, so each write here restacks the parts and rebuilds the cache on the next draw.
        /// </summary>
        Param接管 fig;
        public p接管(Param接管 f)
        {
            fig = f;
        }
        public bool 是否有把手
        {
            get
            {
                return fig.是否有把手;
            }
            set
            {
                fig.是否有把手 = value;
            }
        }
        /// <summary>
        /// Clearing this also removes the handle. Setting it true replaces any existing blind
        /// flange and gasket with new ones built from the current flange values.
        /// </summary>
        public bool 是否有法兰盖
        {
            get
            {
                return fig.是否有法兰盖;
            }
            set
            {
                fig.是否有法兰盖 = value;
            }
        }
        public double 法兰外径
        {
            get
            {
                return fig.法兰外径;
            }
            set
            {
                fig.法兰外径 = value;
            }
        }
        public double 螺母中心线直径
        {
            get
            {
                return fig.螺母中心线直径;
            }
            set
            {
                fig.螺母中心线直径 = value;
            }
        }
        public double 螺栓孔直径
        {
            get
            {
                return fig.螺栓孔直径;
            }
            set
            {
                fig.螺栓孔直径 = value;
            }
        }
        public int 螺栓孔数
        {
            get
            {
                return fig.螺栓孔数;
            }
            set
            {
                fig.螺栓孔数= value;
            }
        }
        public double 法兰厚度
        {
            get
            {
                return fig.法兰厚度;
            }
            set
            {
                fig.法兰厚度 = value;
            }
        }
        public double 法兰内径
        {
            get
            {
                return fig.法兰内径;
            }
            set
            {
                fig.法兰内径 = value;
            }
        }

        public double 法兰颈大端
        {
            get
            {
                return fig.法兰颈大端 ;
            }
            set
            {
                fig.法兰颈大端 = value;
            }
        }
        
        public double 法兰高度
        {
            get
            {
                return fig.法兰高度;
            }
            set
            {
                fig.法兰高度 = value;
            }
        }
        /// <summary>
        /// The gasket values read 0 while there is no blind flange, and writes are then dropped.
        /// </summary>
        public double 垫片内径
        {
            get
            {
                return fig.垫片内径;
            }
            set
            {
                fig.垫片内径 = value;
            }
        }
        public double 垫片外径
        {
            get
            {
                return fig.垫片外径;
            }
            set
            {
                fig.垫片外径 = value;
            }
        }
        public double 垫片厚度
        {
            get
            {
                return fig.垫片厚度;
            }
            set
            {
                fig.垫片厚度 = value;
            }
        }
        public double 突台外径
        {
            get
            {
                return fig.突台外径;
            }
            set
            {
                fig.突台外径 = value;
            }
        }
        public double 突台高度
        {
            get
            {
                return fig.突台高度;
            }
            set
            {
                fig.突台高度 = value;
            }
        }
        /// <summary>
        /// Rescales every part at once.
        /// </summary>
        public double 比例
        {
            get
            {
                return fig.比例;
            }
            set
            {
                fig.比例 = value;
            }
        }
        public double 管外直径
        {
            get
            {
                return fig.管外直径;
            }
            set
            {
                fig.管外直径 = value;
            }
        }
        public double 管壁厚度
        {
            get
            {
                return fig.管壁厚度;
            }
            set
            {
                fig.管壁厚度 = value;
            }
        }
        public double 管高度
        {
            get
            {
                return fig.管高度;
            }
            set
            {
                fig.管高度 = value;
            }
        }

        /// <summary>
        /// The handle values read 0 while the nozzle has no handle, and writes are then dropped.
        /// 是否有把手 must be set first, and that needs 是否有法兰盖 to be true.
        /// </summary>
        public double 把手直径
        {
            get
            {
                return fig.把手直径;
            }
            set
            {
                fig.把手直径 = value;
            }
        }
        public double 把手高度
        {
            get
            {
                return fig.把手高度;
            }
            set
            {
                fig.把手高度 = value;
            }
        }


        public double 把手宽度
        {
            get
            {
                return fig.把手宽度;
            }
            set
            {
                fig.把手宽度 = value;
            }
        }
        public double 把手弯度半径
        {
            get
            {
                return fig.把手弯度半径;
            }
            set
            {
                fig.把手弯度半径 = value;
            }
        }
    }
}
