/*
 * Builds a custom shape from child figures that are made on demand and cached. A subclass
 * overrides CreateAllfigure, calls the base version to clear the cache, then passes figures to
 * AddFigure or AddFigures. FillShapeEntities builds the cache only when it is empty and hands
 * every cached figure to the drawing. Update empties the cache, so the next fill rebuilds from
 * current values. The drawing helpers only create and style figures. A figure reaches the shape
 * only when the caller passes it to AddFigure or AddFigures.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

using VectorDraw.Actions;
using VectorDraw.Geometry;
using VectorDraw.Serialize;

using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace 自定义实体
{
    public class BaseClass: vdShape
    {
        /// <summary>
        /// Layer names used by the helpers and subclasses. When a name is not a layer of the
        /// document, a figure keeps its default layer and style, except in AddDimension, which
        /// falls back to layer "0".
        /// </summary>
        protected string layer0 = "6阴影线";
        protected string layer1 = "2外轮廓线";
        protected string layer2 = "4标注线";
        protected string layer3 = "1中心线";
        protected string layer4 = "3虚线";
        protected string layer5 = "5截图线";
        protected string layerText = "_TEXT";

        /// <summary>
        /// Cache of child figures. It is filled by CreateAllfigure overrides, read by
        /// FillShapeEntities and emptied by Update.
        /// </summary>
        List<vdFigure> allentites = new List<vdFigure>();

        /// <summary>
        /// Subclasses override this and call the base first, so figures from an earlier build are
        /// not kept twice.
        /// </summary>
        virtual protected void CreateAllfigure()
        {
            allentites.Clear();
        }
        virtual protected void AddFigure(vdFigure fig)
        {
            this.allentites.Add(fig);
        }
        virtual protected void AddFigures(List<vdFigure> figs)
        {
            this.allentites.AddRange(figs);
        }

        
        public override void FillShapeEntities(ref vdEntities entities)
        {
            base.FillShapeEntities(ref entities);
            // Figures are built only on an empty cache. If an override adds nothing, the cache
            // stays empty and the build runs again on every fill.
            if (allentites.Count == 0)
            {
                this.CreateAllfigure();
            }
            foreach (vdFigure fig in allentites)
            {
                entities.AddItem(fig);
            }
        }

        public override void Update()
        {
            base.Update();

            // Clearing after base.Update makes the next FillShapeEntities call CreateAllfigure
            // again, so changed parameters show up.
            this.allentites.Clear();
        }

        /// <summary>
        /// One grip only: the ECS origin (0,0,0) moved into world coordinates by the shape's
        /// ECSMatrix.
        /// </summary>
        public override gPoints GetGripPoints()
        {
            gPoints ps = new gPoints();
            ps.Add(new gPoint());
            this.ECSMatrix.Transform(ps);
            return ps;
        }
        #region 常用画图
        /// <summary>
        /// The line is returned without being added to the shape. Pen color is ByLayer and line
        /// type is BYLAYER only when the layer exists; otherwise both stay at their defaults.
        /// </summary>
        public vdLine DrawLine(gPoint sp, gPoint ep, string layerName)
        {
            vdLine line = new vdLine(sp, ep);
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                line.Layer = oLayer;
                line.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                line.LineType = Document.LineTypes.FindName("BYLAYER");
            }
            return line;
        }

        public vdPolyline DrawPolyLine(gPoints gps, string layerName)
        {
            vdPolyline pl = new vdPolyline();
            pl.VertexList.AddRange(gps);
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                pl.Layer = oLayer;
                pl.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                pl.LineType = Document.LineTypes.FindName("BYLAYER");
            }
            return pl;
        }

        /// <summary>
        /// Builds a closed polyline and hatches it without a drawn boundary, using the ANSI31
        /// pattern at scale 0.2.
        /// </summary>
        public vdPolyline DrawPolyHatch(gPoints gps, string layerName, int direct)
        {
            vdPolyline pl = new vdPolyline();
            pl.VertexList.AddRange(gps);
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                pl.Layer = oLayer;
                pl.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                pl.LineType = Document.LineTypes.FindName("BYLAYER");
            }
            pl.Flag = VdConstPlineFlag.PlFlagCLOSE;

            vdHatchProperties hatch = new vdHatchProperties(VdConstFill.VdFillModePattern);
            hatch.HatchPattern = Document.HatchPatterns.FindName("ANSI31");
            // Fill color copies the pen color, so it is ByLayer only when the layer lookup
            // succeeded.
            hatch.FillColor = pl.PenColor;
            hatch.DrawBoundary = false;
            hatch.HatchScale = 0.2;
            // Only direct == 1 gives angle 0. Any other value, such as 0 or 2, gives π/2 (90°).
            if (direct == 1)
            {
                hatch.HatchAngle = 0;
            }
            else
            {
                hatch.HatchAngle = Math.PI / 2.0;
            }
            pl.HatchProperties = hatch;
            return pl;
        }

        public vdCircle DrawCircle(gPoint center, double radius, string layerName)
        {
            vdCircle cir = new vdCircle();
            cir.Center = center;
            cir.Radius = radius;
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                cir.Layer = oLayer;
                cir.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                cir.LineType = Document.LineTypes.FindName("BYLAYER");
            }
            return cir;
        }
        public vdArc DrawArc(gPoint center, double radius, double startAng, double endang, string layerName)
        {
            vdArc arc = new vdArc();
            arc.Center = center;
            arc.Radius = radius;
            arc.StartAngle = startAng;
            arc.EndAngle = endang;

            // Applies the same layer rule as the other helpers through SetFigureToLayer. Angles go
            // in unchanged.
            this.SetFigureToLayer(arc, layerName);
            return arc;
        }

        public vdText DrawCenterText(gPoint InsertPoint, string Text, String layerName)
        {
            vdText oText = new vdText();
            oText.TextString = Text;
            oText.InsertionPoint = InsertPoint;
            oText.VerJustify = VdConstVerJust.VdTextVerBaseLine;
            oText.HorJustify = VdConstHorJust.VdTextHorCenter;

            // Uses the text style named 中文 when the document has one, otherwise the Standard
            // style.
            vdTextstyle textstyle = Document.TextStyles.FindName("中文");
            if (textstyle != null)
            {
                oText.Style = textstyle;
            }
            else
            {
                oText.Style = Document.TextStyles.Standard;
            }
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                oText.Layer = oLayer;
                oText.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                oText.LineType = Document.LineTypes.FindName("BYLAYER");
            }

            return oText;
        }

        public vdText DrawCenterText(gPoint InsertPoint, string Text, String layerName, double height)
        {
            vdText text = this.DrawCenterText(InsertPoint, Text, layerName);
            // height is a factor on the Height that the first overload leaves on the text, not an
            // absolute size: Height 2.5 with height 2 gives 5.
            text.Height *= height;

            return text;
        }
        /// <summary>
        /// Shared form of the layer rule. It does nothing when the layer is not found.
        /// </summary>
        public void SetFigureToLayer(vdFigure fig, String layerName)
        {
            vdLayer oLayer = Document.Layers.FindName(layerName);
            if (oLayer != null)
            {
                fig.Layer = oLayer;
                fig.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                fig.LineType = Document.LineTypes.FindName("BYLAYER");
            }
        }
        #endregion

        #region 画标注
        /// <summary>
        /// Common setup for both dimension helpers. The definition points come from clones of sp
        /// and ep. Style is STANDARD$0 if present, else Standard. Layer is layer2, with layer "0"
        /// as the fallback.
        /// </summary>
        private vdDimension AddDimension(gPoint sp, gPoint ep)
        {
            vdDimension dim=new vdDimension();
            dim.DefPoint1 = sp.Clone() as gPoint;
            dim.DefPoint2 = ep.Clone() as gPoint;

            vdDimstyle pStyle = Document.DimStyles.FindName("STANDARD$0");
            if (pStyle != null)
            {
                dim.Style = pStyle;
            }
            else
            {
                dim.Style = Document.DimStyles.Standard;
            }

            vdLayer oLayer = Document.Layers.FindName(layer2);
            if (oLayer == null) oLayer = Document.Layers.FindName("0");


            dim.Layer = oLayer;
            dim.PenColor = new vdColor(vdColor.ColorType.ByLayer);
            dim.LineType = Document.LineTypes.FindName("BYLAYER");

            vdTextstyle textstyle = Document.TextStyles.FindName("中文");
            if (textstyle != null)
            {
                dim.TextStyle = textstyle;
            }
            else
            {
                dim.TextStyle = Document.TextStyles.Standard;
            }
            return dim;
        }

        public vdDimension DrawVDimension(gPoint sp, gPoint ep, gPoint textPos, String dimText)
        {
            vdDimension dim = AddDimension(sp, ep);
            // Rotation π/2 makes this rotated dimension measure along the vertical direction
            // between the two points. The text keeps its default position and is aligned
            // horizontally.
            dim.Rotation = Math.PI / 2.0;
            dim.UsingDefaultTextPosition = true;
            dim.dimText = dimText;
            // textPos serves as both the dimension-line position and the text position.
            dim.LinePosition = textPos;
            dim.TextPosition = textPos;
            dim.TextHorRotation = VdConstDimTextHorRot.vdAlignTextHor;

            dim.dimType = VdConstDimType.dimRotated;
            return dim;
        }

        public vdDimension DrawHDimension(gPoint sp, gPoint ep, gPoint textPos, String dimText)
        {
            vdDimension dim = AddDimension(sp, ep);
            // Rotation 0 measures along the horizontal direction. The text is not placed at its
            // default position, and moving it moves the dimension line with it.
            dim.Rotation = 0;
            dim.UsingDefaultTextPosition = false;
            dim.dimText = dimText;
            dim.LinePosition = textPos;
            dim.TextPosition = textPos;
            dim.TextMovement = VdConstDimTextMovement.MoveLineWithText;

            dim.dimType = VdConstDimType.dimRotated;

            return dim;
        }
        #endregion

        #region 图块
        public vdInsert DrawInsert(gPoint insertPoint,String blockfileName)
        {
            vdInsert insert = new vdInsert();
            // The document is attached and defaults are applied before the properties are set, so
            // the insert takes this document's defaults.
            insert.SetUnRegisterDocument(Document);
            insert.InitializeProperties();
            insert.setDocumentDefaults();
            insert.InsertionPoint = insertPoint;

            // The block name is the file name without folder or extension, so a path ending in
            // flange.dwg looks up a block named flange.
            string blkname = Path.GetFileNameWithoutExtension(blockfileName);
            vdBlock oBlock = Document.Blocks.FindName(blkname);
            // An existing block of that name is reused. The file is read only when the name is not
            // found.
            if (oBlock == null)
            {
                oBlock = Document.Blocks.AddFromFile(blockfileName, true);
            }
            insert.Block = oBlock;

            return insert;
        }
        #endregion
    }
}
