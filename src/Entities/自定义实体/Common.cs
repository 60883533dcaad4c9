/*
 * Builds VectorDraw entities for callers to place in a drawing: dimensions, a labelled leader,
 * text, an arc and a block insert. The dimension helpers share one pattern: copy the defining
 * points, then, when a document is given, use the "STANDARD$0" dimension style or fall back to the
 * standard one, put the entity on layer "0" if it exists and use the standard text style. Only
 * DrawInsert adds its entity to the document; the others return entities that the caller must add.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using System.IO;

namespace 自定义实体
{
    public static class Common
    {
        /// <summary>
        /// Shared base for AddHDimension and AddVDimension. With a null document, no style, layer
        /// or text style is assigned and the library defaults remain.
        /// </summary>
        private static vdDimension AddDimension( gPoint sp,gPoint ep,vdDocument doc )
        {
             vdDimension dim = new vdDimension();
             dim.DefPoint1 = sp.Clone() as gPoint;
             dim.DefPoint2 = ep.Clone() as gPoint;
             if (doc != null)
             {
                 var dm = doc.DimStyles.FindName("STANDARD$0");
                 if (dm != null)
                     dim.Style = dm;
                 else
                     dim.Style = doc.DimStyles.Standard;
                 var ly = doc.Layers.FindName("0");
                 if (ly != null)
                     dim.Layer = ly;
                 dim.TextStyle = doc.TextStyles.Standard;
             }
             return dim;
        }

        /// <summary>
        /// 增加圆弧尺寸
        /// </summary>
        /// <returns></returns>
        public static vdDimension AddArcDimension(gPoint cent, gPoint sp, gPoint ep, gPoint lposition,string DimText,vdDocument doc)
        {
            // Repeats AddDimension's style and layer lookup inline because it sets angular points
            // instead of a linear pair: DefPoint1 takes cent, DefPoint3 and DefPoint4 the two
            // ends, and LinePosition where the arc line runs.
            vdDimension dim = new vdDimension();
            dim.dimType = VdConstDimType.dim_Angular3P;
            dim.DefPoint1 = cent.Clone() as gPoint;
            dim.DefPoint3 = sp.Clone() as gPoint;
            dim.DefPoint4 = ep.Clone() as gPoint;
            dim.LinePosition = lposition.Clone() as gPoint;
            dim.dimText = DimText;
            dim.TextHorRotation = VdConstDimTextHorRot.vdAlignTextHor;
            if (doc != null)
             {
                 var dm = doc.DimStyles.FindName("STANDARD$0");
                 if (dm != null)
                     dim.Style = dm;
                 else
                     dim.Style = doc.DimStyles.Standard;
                 var ly = doc.Layers.FindName("0");
                 if (ly != null)
                     dim.Layer = ly;
                 dim.TextStyle = doc.TextStyles.Standard;
             }
            return dim;
        }

        public static vdDimension AddHDimension(gPoint sp, gPoint ep, gPoint textPos, string dimText,vdDocument doc)
        {
            // Rotation 0 measures the horizontal distance between the points;
            // UsingDefaultTextPosition is turned off so the given textPos applies, and textPos
            // also sets where the dimension line runs.
            vdDimension dim = AddDimension(sp, ep,doc);
            dim.Rotation = 0;
            dim.UsingDefaultTextPosition = false;
            dim.dimText = dimText;
            dim.LinePosition = textPos;
            dim.TextMovement = VdConstDimTextMovement.vdCenter;
            dim.TextPosition = textPos;
            dim.dimType = VdConstDimType.dim_Rotated;
            return dim;
        }

         public static vdDimension AddVDimension(gPoint sp, gPoint ep, gPoint textPos, string dimText,vdDocument doc)
        {
            vdDimension dim = AddDimension(sp, ep,doc);
            // Rotation π/2 measures along the vertical axis; unlike AddHDimension, this keeps the
            // default text position and holds the text horizontal.
            dim.Rotation = Math.PI / 2;
            dim.UsingDefaultTextPosition = true;
            dim.dimText = dimText;
            dim.LinePosition = textPos;
            dim.TextPosition = textPos;
            dim.TextHorRotation = VdConstDimTextHorRot.vdAlignTextHor;
            dim.dimType = VdConstDimType.dim_Rotated;
            return dim;
        }

         public static List<vdFigure> DrawDesc(gPoint insertP,double Length,string Text,int direct,double TextHeight,vdDocument doc)
         {
             vdColor colorLime = new vdColor(System.Drawing.Color.Lime);
             List<vdFigure> alist = new List<vdFigure>();
             gPoint p1, p2;
             // direct picks the direction of the first 25-unit leg, 18° off the horizontal: 1
             // up-right, 2 up-left, 3 down-left, any other value down-right; the second leg of
             // length Length then runs level, to the right for 1 and the default, to the left for
             // 2 and 3. For example, direct 2 from (0,0) gives p1 ≈ (-23.8, 7.7).
             switch (direct)
             {
                 case 1: p1 = insertP.Polar(Math.PI / 10, 25); p2 = p1.Polar(0, Length); break;
                 case 2: p1 = insertP.Polar(Math.PI * 9 / 10, 25); p2 = p1.Polar(Math.PI, Length); break;
                 case 3: p1 = insertP.Polar(Math.PI * 11 / 10, 25); p2 = p1.Polar(Math.PI, Length); break;
                 default: p1 = insertP.Polar(-Math.PI / 10, 25); p2 = p1.Polar(0, Length); break;
             }
             vdPolyline poly1 = new vdPolyline();
             poly1.VertexList.Add(insertP);
             poly1.VertexList.Add(p1);
             poly1.VertexList.Add(p2);
             alist.Add(poly1);
             // The text is anchored at the bend p1 with left-bottom justification; only the text
             // gets the lime pen colour.
             vdText vtext = drawText(p1, Text,TextHeight, doc);
             vtext.PenColor = colorLime;
             alist.Add(vtext);
             return alist;
         }

        /// <summary>
        /// 中文写字函数
        /// </summary>
        public static vdText drawText(gPoint insertp, string Text, double height, vdDocument doc)
        {
            vdText vtext = new vdText();
            if (doc != null)
            {
                vdTextstyle temp = doc.TextStyles.FindName("中文");
                if (temp != null)
                    vtext.Style = temp;
                else
                    vtext.Style = doc.TextStyles.Standard;
            }
            vtext.HorJustify = VdConstHorJust.VdTextAlignLeft;
            vtext.VerJustify = VdConstVerJust.VdTextAlignBottom; 
            vtext.TextString = Text;
            vtext.InsertionPoint = insertp;
            vtext.Height = height;
            return vtext;
        }
        /// <summary>
        /// doc is dereferenced, so it must not be null. Blocks are matched by file name without
        /// folder or extension, so a later call with the same name reuses the block already in the
        /// document instead of reading the file. No insertion point is set here.
        /// </summary>
        public static vdInsert DrawInsert(string blockfileName,vdDocument doc)
        {
            vdInsert insert = new vdInsert();//创建块Insert
            insert.SetUnRegisterDocument(doc);
            doc.ActionLayout.Entities.AddItem(insert);
            insert.InitializeProperties();
            insert.setDocumentDefaults();
            string filename = Path.GetFileNameWithoutExtension(blockfileName);
            vdBlock vblock = doc.Blocks.FindName(filename);
            if (vblock == null)
                vblock = doc.Blocks.AddFromFile(blockfileName, true);
            insert.Block = vblock;
            return insert;
        }

        /// <summary>
        /// Sets geometry only; unlike the other helpers, no layer, style or colour is applied.
        /// </summary>
        public static vdArc DrawArc(gPoint center, double startAngle, double endAngle, double rad)
        {
            vdArc arc = new vdArc();
            arc.Center = center;
            arc.StartAngle = startAngle;
            arc.EndAngle = endAngle;
            arc.Radius = rad;
            return arc;
        }
    }
}
