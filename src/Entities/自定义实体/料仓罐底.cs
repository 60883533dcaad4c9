/*
 * Draws a hopper's conical bottom as a VectorDraw figure: a half-section on the left mirrored to
 * the right, with skirt and anchor-bolt blocks, an optional small hopper below, and nozzle
 * callouts. CreateAllfigure first calls CreateLastFD, which rewrites the band list so the bands
 * add up exactly to the cone height from CalVailedValue. It then draws each band with
 * CreateFDFigure, stacking them upward from the opening at y = 0. Real millimetres become drawing
 * units through xs = trueWidth / D, while plate thickness uses a fixed 1/20 factor. The band list
 * and the small-hopper data are shared state that must be set before a redraw.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Professional;
using VectorDraw.Professional.vdCollections;                   // for polyline vertex & bulge collection
using VectorDraw.Professional.vdPrimaries;                     // for vdline and vdariculation
using VectorDraw.Geometry;                                     // for g3d object
using VectorDraw.Professional.vdObjects;                      // for addline
using VectorDraw.Professional.vdFigures;                      // for vdline
using VectorDraw.Professional.Constants;                      // for systemvariables
using VectorDraw.Professional.vdUCS;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdViewPort;                      // for gettabrecord
using VectorDraw.Professional.vdDocument;
using VectorDraw.Professional.vdXDatas;
using VectorDraw.Render;
using VectorDraw.Professional.Control;

namespace 自定义实体
{
    /// <summary>
    /// 料仓罐底自定义类
    /// </summary>
    public class 料仓罐底 : BaseClass
    {
        /// <summary>
        /// 加强筋个数
        /// </summary>
        private double zbh = 1;
        /// <summary>
        /// 加强筋宽度
        /// </summary>
        private double w =2.61;
        /// <summary>
        /// 加强筋高度
        /// </summary>
        private double h = 9.75;
        /// <summary>
        /// 加强筋真实宽度
        /// </summary>
        private double trueWidth = 130;

        /// <summary>
        /// When true, CreateAllfigure adds the small hopper, and CreateFDFigure skips the bottom
        /// nozzle, its dimension and the bevel on the first band.
        /// </summary>
        private bool smallbottom = false;
        /// <summary>
        /// 是否有小料斗
        /// </summary>
        public bool 是否有小料斗 
        {
            get { return smallbottom; }
            set { smallbottom = value; }
        }

        /// <summary>
        /// Read only when smallbottom is true; if sD exceeds its Dia, CreateSmallDFigure draws
        /// nothing.
        /// </summary>
        private SmallBInfo smallb;
        /// <summary>
        /// 小料斗信息
        /// </summary>
        public SmallBInfo 小料斗信息
        {
            get { return smallb; }
            set { smallb = value; }
        }

        /// <summary>
        /// Each entry is parsed through FDInfo.Content, bottom band first. CreateLastFD edits these
        /// entries in place on every redraw, so callers see the adjusted heights afterwards.
        /// </summary>
        private List<string> fendai = new List<string>();
        /// <summary>
        /// 分带信息 壁厚,分带高度
        /// </summary>
        public List<string> 分带
        {
            get { return fendai; }
            set { fendai = value; }
        }

        /// <summary>
        /// Also fixes the drawing scale xs = trueWidth / D; with the defaults that is 130 / 6500 =
        /// 0.02.
        /// </summary>
        private double D = 6500;
        /// <summary>
        /// 内直径
        /// </summary>
        public double 内直径 
        {
            get { return D; }
            set { D = value; }
        }

        /// <summary>
        /// The cone's inner radius starts at sD / 2 at y = 0, and the bottom nozzle block is scaled
        /// from it.
        /// </summary>
        private double sD = 300;
        /// <summary>
        /// 漏斗外直径
        /// </summary>
        public double 漏斗外直径 
        {
            get { return sD; }
            set { sD = value; }
        }

        /// <summary>
        /// A value of exactly zero switches GetTrueHeight and CreateFDFigure to their formulas
        /// without the transition block.
        /// </summary>
        private double sr = 200;
        /// <summary>
        /// 过渡段半径
        /// </summary>
        public double 过渡段半径
        {
            get { return sr; }
            set { sr = value; }
        }

        /// <summary>
        /// Full apex angle in degrees; every method halves it and converts it to radians as cg.
        /// </summary>
        private double angle = 60;
        /// <summary>
        /// 顶角
        /// </summary>
        public double 顶角
        {
            get { return angle; }
            set { angle = value; }
        }

        /// <summary>
        /// Base of the part numbers: band i is labelled StartIdx + i, so with the default the bands
        /// read 16, 17 and so on.
        /// </summary>
        public int StartIdx = 16;

        /// <summary>
        /// Only values 1 to 6 select skirt and anchor-bolt blocks; any other value leaves both
        /// strings empty, so neither is drawn.
        /// </summary>
        private int qunzuoType = 5;
        /// <summary>
        /// 裙座类型
        /// </summary>
        public int 裙座类型
        {
            get { return qunzuoType; }
            set { qunzuoType = value; }
        }

        /// <summary>
        /// Used only as label text; the straight edge is drawn with the fixed height zbh.
        /// </summary>
        private double zbdLength = 50;
        /// <summary>
        /// 直边段长度
        /// </summary>
        public double 直边段长度
        {
            get { return zbdLength; }
            set { zbdLength = value; }
        }

        /// <summary>
        /// No setter exists, so callers add nozzles to this list; DrawGD reads every entry.
        /// </summary>
        private List<管口> guankou = new List<管口>();
        /// <summary>
        /// 管口组
        /// </summary>
        public List<管口> 管口组
        {
            get { return guankou; }
        }

        /// <summary>
        /// Given in real units; CreateFDFigure scales it by xs.
        /// </summary>
        private double djlsHeight = 3000;
        /// <summary>
        /// 地脚螺栓高度
        /// </summary>
        public double 地脚螺栓高度
        {
            get { return djlsHeight; }
            set { djlsHeight = value; }
        }

        /// <summary>
        /// Gives the real vertical height of the cone, from the opening up to the top of the
        /// transition arc. hy is the arc's rise, and hg is the straight slope over the remaining
        /// radius. For D=6500, sD=300, sr=200 and angle=60: hx≈26.8, hy=100 and
        /// hg=(3100-26.8)/tan30°≈5323, which returns ≈5423.
        /// </summary>
        public double CalVailedValue(double pD, double psD, double psr, double pangle)
        {
            //计算力矩高度
            double cg = pangle / 2 / 180 * Math.PI;
            double hx = psr - psr * Math.Cos(cg);
            double hy = psr * Math.Sin(cg);
            double hg = ((pD / 2 - psD / 2) - hx) / Math.Tan(cg);

            return hy + hg;
        }

        /// <summary>
        /// 获取真实的高度
        /// </summary>
        /// <returns></returns>
        public double GetTrueHeight()
        {
            double cg = angle / 2 / 180 * Math.PI;
            // a is the scaled cone height up to the point where the plate's radius, less w,
            // reaches the shell radius; CreateFDFigure uses the same expression as the top of the
            // last band.
            double a = ((D / 2 - sD / 2) * trueWidth / D - w) / Math.Tan(cg);

            // With the defaults, the sr≠0 branch gives (62-2.61)/0.577+9.75+1≈113.6 drawing units.
            // With sr=0 the result is 5369*0.02+1≈108.4. The skirt and bolt blocks are placed at
            // this y.
            if (sr.Equals(0))
                return CalVailedValue(D, sD, sr, angle) * trueWidth / D + zbh;
            else
                return a + h + zbh;
        }

        /// <summary>
        /// Makes the band heights sum to CalVailedValue. A shortfall is added to the top band. Any
        /// excess removes whole top bands and then trims the next one. Afterwards the top band is
        /// made taller than the transition arc.
        /// </summary>
        void CreateLastFD()
        {
            //填补高度
            if (fendai.Count == 0) return;
            double totalheight = 0;
            FDInfo onef = new FDInfo();

            // After this loop onef holds the last (top) band, which the branches below adjust.
            for (int i = 0; i < fendai.Count; i++)
            {
                onef.Content = fendai[i];
                totalheight += onef.Height;
            }

            double vh = CalVailedValue(D, sD, sr, angle);
            if (vh > totalheight)
            {
                // Example: with bands summing to 5000 and vh≈5423, the top band grows by about
                // 423.
                onef.Height += vh - totalheight;
                fendai[fendai.Count - 1] = onef.Content;
            }
            else
            {
                while (true)
                {
                    // Removes top bands while the excess still covers the whole band, then takes
                    // the next band down as the one to trim.
                    if ((totalheight - vh) >= onef.Height)
                    {
                        //删除上一分带
                        fendai.RemoveAt(fendai.Count - 1);
                        totalheight -= onef.Height;
                        //取上一分带
                        onef.Content = fendai[fendai.Count - 1];
                    }
                    else
                    {
                        // The remaining excess is smaller than this band, so trimming it leaves
                        // the total equal to vh.
                        onef.Height -= (totalheight - vh);
                        fendai[fendai.Count - 1] = onef.Content;
                        break;
                    }
                }
            }

            //需要加下去
            double cg = angle / 2 / 180 * Math.PI;
            // h1 is the arc's rise; the top band must be taller than it to hold the transition.
            double h1 = sr * Math.Sin(cg);
            if (h1 > onef.Height)
            {
                // Example: h1=100 and a top band of 80 give ch=30. The top band becomes 110 and
                // the band below loses 30, so the total stays the same.
                double ch = h1 + 10 - onef.Height;
                onef.Height = h1 + 10;
                fendai[fendai.Count - 1] = onef.Content;

                onef.Content = fendai[fendai.Count - 2];
                onef.Height -= ch;
                fendai[fendai.Count - 2] = onef.Content;
            }
        }

        /// <summary>
        /// 创建所有符合图形
        /// </summary>
        protected override void CreateAllfigure()
        {
            // The base figures are created first, and the band list is normalised before anything
            // reads its heights.
            base.CreateAllfigure();

            CreateLastFD();

            if (fendai.Count < 1) return;

            // xs maps real millimetres to drawing units, so the shell's inner diameter is always
            // drawn trueWidth wide.
            double xs = trueWidth / D;
            // Kept in real units and scaled inside CreateFDFigure; each band starts where the
            // previous one ends.
            double startHeight = 0;
            FDInfo onef = new FDInfo();

            //画各节筒体
            for (int i = 0; i < fendai.Count; i++)
            {
                onef.Content = fendai[i];
                AddFigures(CreateFDFigure(startHeight, onef, xs, i));

                startHeight += onef.Height;
            }
            //画小料斗
            if (smallbottom)
            {
                // The small hopper's plate offsets use the first (bottom) band's thickness,
                // because that band is the one it joins.
                onef.Content = fendai[0];
                AddFigures(CreateSmallDFigure(xs, onef.Thickness));
            }

            //画管口
            DrawGD(xs);
        }

        /// <summary>
        /// Draws a band like CreateFDFigure, but shortens the top band by the arc rise and draws
        /// only the outline, the hatch and a height dimension.
        /// </summary>
        List<vdFigure> CreateFDFigure_true(double startHeight, FDInfo fd, double xs,int idx)
        {
            double cg = angle / 2 / 180 * Math.PI;
            int zt = idx % 2;
            double dfh = fd.Height;

            List<vdFigure> flist = new List<vdFigure>();
            gPoints pts = new gPoints();

            double th = dfh * xs;
            if (idx == fendai.Count - 1)
            {
                // The arc rise is taken off the top band's drawn height and added back to the
                // dimension point below, so the label still spans the full band.
                th -= sr * Math.Sin(cg) * xs;
            }

            //绘制漏斗
            gPoint pt1 = new gPoint(-1 * (sD / 2 * xs + Math.Tan(cg) * startHeight * xs),
                                     startHeight * xs);
            gPoint pt2 = new gPoint(-1 * (sD / 2 * xs + Math.Tan(cg) * (startHeight * xs + th)),
                                    startHeight * xs + th);
            // The plate is drawn at thickness/20 rather than xs, widened by 1/cos(cg) into its
            // horizontal width on the slope.
            double width = fd.Thickness / Math.Cos(cg) / 20;
            gPoint pt3 = new gPoint(pt2.x - width, pt2.y);
            gPoint pt4 = new gPoint(pt1.x - width, pt1.y);
            vdLine line = DrawLine(pt1, new gPoint(-pt1.x, pt1.y), layer1);
            flist.Add(line);

            pts.RemoveAll();
            pts.Add(pt1);
            pts.Add(pt2);
            pts.Add(pt3);
            pts.Add(pt4);
            vdPolyline pline = DrawPolyLine(pts, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);
            pline =DrawPolyHatch(pts, layer0, zt);
            flist.Add(pline);

            //另一半当前的点
            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;
            pts.RemoveAll();
            pts.Add(pt1); pts.Add(pt2); pts.Add(pt3); pts.Add(pt4);
            pline = DrawPolyLine(pts, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);
            pline = DrawPolyHatch(pts, layer0, zt);
            flist.Add(pline);
            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;

            //进行标注
            if (idx == fendai.Count - 1)
            {
                pt3.y += sr * Math.Sin(cg) * xs;
            }
            vdDimension dm = DrawVDimension(pt3, pt4, new gPoint(-100, startHeight * xs + fd.Height* xs / 2), fd.Height.ToString("#0"));
            flist.Add(dm);
            return flist;
        }

        /// <summary>
        /// Builds one band as two mirrored hatched plate sections with a seam line, thickness and
        /// height dimensions, and a part-number leader. The top band also carries the straight-edge
        /// dimension. The bottom nozzle, skirt and anchor-bolt blocks are added on every call,
        /// whatever idx is.
        /// </summary>
        List<vdFigure> CreateFDFigure(double startHeight, FDInfo fd, double xs, int idx)
        {
            double cg = angle / 2 / 180 * Math.PI;
            int zt = idx % 2;
            double dfh =fd.Height;

            List<vdFigure> flist = new List<vdFigure>();
            gPoints pts = new gPoints();
            
            double th = dfh * xs;
            if (idx == fendai.Count - 1 && !sr.Equals(0))
            {
                // Ends the top band where GetTrueHeight's a ends, so the transition block drawn h
                // above it meets the skirt blocks.
                double topHeight = ((D / 2 - sD / 2) * xs - w) / Math.Tan(cg);
                th = topHeight - startHeight * xs;
            }

            //绘制漏斗
            gPoint pt1 = new gPoint(-1 * (sD / 2 * xs + Math.Tan(cg) * startHeight * xs),
                                     startHeight * xs);
            gPoint pt2 = new gPoint(-1 * (sD / 2 * xs + Math.Tan(cg) * (startHeight * xs + th)),
                                    startHeight * xs + th);
            // Example: thickness 10 at cg=30° gives 10/0.866/20≈0.58 drawing units.
            double width = fd.Thickness / Math.Cos(cg) / 20;
            gPoint pt3 = new gPoint(pt2.x - width, pt2.y);
            gPoint pt4 = new gPoint(pt1.x - width, pt1.y);

            // Without a small hopper, the bottom band's outer lower corner drops below pt1 by
            // thickness/sin(cg)/20, so the plate's lower end is bevelled.
            if (idx == 0 && !smallbottom)
            {
                pt4.x = pt1.x;
                pt4.y = pt1.y - fd.Thickness / Math.Sin(cg) / 20;
            }

            // The horizontal seam at the band's start height runs across the full inner width.
            vdLine line = DrawLine(pt1, new gPoint(-pt1.x, pt1.y), layer1);
            flist.Add(line);

            pts.RemoveAll();
            pts.Add(pt1);
            pts.Add(pt2);
            pts.Add(pt3);
            pts.Add(pt4);
            vdPolyline pline = DrawPolyLine(pts, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);
            // zt alternates with idx parity, so neighbouring bands get different hatch styles.
            pline = DrawPolyHatch(pts, layer0, zt);
            flist.Add(pline);

            //另一半当前的点
            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;
            pts.RemoveAll();
            pts.Add(pt1); pts.Add(pt2); pts.Add(pt3); pts.Add(pt4);
            pline = DrawPolyLine(pts, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);
            pline = DrawPolyHatch(pts, layer0, zt);
            flist.Add(pline);

            // pt4 is set back to pt1's height before the mirror is undone, so the bevel on the
            // first band does not change the height-dimension end point.
            pt4.x = pt1.x - width;
            pt4.y = pt1.y;

            //还原点
            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;

            //进行标注
            gPoint mdPt = gPoint.MidPoint(pt1, pt2);
            // The thickness dimension starts at the inner edge's midpoint, is drawn across the
            // plate and is rotated by cg to match the slope.
            vdDimension dm = DrawHDimension(mdPt, mdPt.Polar(cg + Math.PI, fd.Thickness / 20), mdPt.Polar(cg + Math.PI, 5),
                fd.Thickness.ToString("#0"));
            dm.Rotation = cg;
            flist.Add(dm);

            if (idx == fendai.Count - 1 && !sr.Equals(0))
            {
                // On the top band the height dimension is raised by h, so it reaches the top of
                // the transition block.
                pt3.y += h;
            }

            dm = DrawVDimension(pt3, pt4, new gPoint(-100, startHeight * xs + fd.Height* xs / 2), fd.Height.ToString("#0"));
            flist.Add(dm);

            //父板编号
            mdPt = gPoint.MidPoint(pt3, pt4);
            // The leader runs 50 units at 162° from the outer edge's midpoint to the part number.
            line = DrawLine(mdPt, mdPt.Polar(Math.PI * 0.9, 50), layer2);
            flist.Add(line);
            vdText text = DrawCenterText(line.EndPoint, (StartIdx+idx).ToString(), layer2, 3);
            text.VerJustify = VdConstVerJust.Top;
            flist.Add(text);

            //如果是最后一节，还要画出直边段信息
            if (idx == fendai.Count - 1)
            {
                // The straight edge is shown zbh units tall above the top band but labelled with
                // zbdLength.
                dm = DrawVDimension(new gPoint(pt3.x,pt3.y+zbh),pt3,new gPoint(-80,pt3.y-3),zbdLength.ToString("#0"));
                dm.TextMovement=VdConstDimTextMovement.Centerline;
                dm.UsingDefaultTextPosition = false;
                flist.Add(dm);
            }

            vdInsert block;
            if (!smallbottom)
            {
                //接管信息
                block = DrawInsert(new gPoint(), Application.StartupPath + "\\Data\\block\\接管\\dijg.vdcl");
                block.Rotation = Math.PI;
                block.Xscale = sD * xs;
                block.Yscale = sD * xs / 4;
                flist.Add(block);

                //下接管尺寸标注
                dm = DrawHDimension(new gPoint(-sD / 2 * xs, 0), new gPoint(sD / 2 * xs, 0), new gPoint(0, 10),
                    sD.ToString("#0"));
                dm.TextMovement = VdConstDimTextMovement.Centerline;
                dm.UsingDefaultTextPosition = false;
                flist.Add(dm);
            }

            //裙座
            string groupStr = "";
            string djlsStr = "";
            // Each skirt style maps to a skirt block prefix and one of two anchor-bolt blocks; the
            // l and r suffixes select the left and right drawings.
            switch (qunzuoType)
            {
                case 1:
                    groupStr = "qunzuo5"; djlsStr = "djls1";
                    break;
                case 2:
                    groupStr = "qunzuo6"; djlsStr = "djls2";
                    break;
                case 3:
                    groupStr = "qunzuo1"; djlsStr = "djls1";
                    break;
                case 4:
                    groupStr = "qunzuo2"; djlsStr = "djls2";
                    break;
                case 5:
                    groupStr = "qunzuo3"; djlsStr = "djls1";
                    break;
                case 6:
                    groupStr = "qunzuo4"; djlsStr = "djls2";
                    break;
            }
            if (groupStr != "")
            {
                // The skirt blocks sit at the scaled shell radius at the top-of-cone height from
                // GetTrueHeight.
                gPoint p1 = new gPoint(-D / 2 * xs, GetTrueHeight());
                block = DrawInsert(p1,  Application.StartupPath + "\\Data\\block\\" + groupStr + "l.vdcl");
                flist.Add(block);
                p1.x *= -1;
                block = DrawInsert(p1, Application.StartupPath + "\\Data\\block\\" + groupStr + "r.vdcl");
                flist.Add(block);
            }

            //地脚螺栓
            if (djlsStr != "")
            {
                double mh = GetTrueHeight();
                double djh = djlsHeight*xs;
                // Anchor bolts hang djh below the skirt height; the default 3000 gives 60 units at
                // xs=0.02.
                gPoint p1 = new gPoint(-D / 2 * xs,mh-djh);
                if(djlsStr=="djls2")
                {
                    // For djls2 the bolt moves outward by djh*tan5°, which is about 5.25 units at
                    // djh=60.
                    p1.x -= djh * Math.Tan(5 / 180.0 * Math.PI);
                }
                if (qunzuoType < 3)
                {
                    // Skirt styles 1 and 2 move the bolt one more unit outward.
                    p1.x -= 1;
                }
                block = DrawInsert(p1, Application.StartupPath+"\\Data\\block\\地脚螺栓\\"+djlsStr+ "l.vdcl");
                flist.Add(block);
                p1.x *= -1;
                block = DrawInsert(p1, Application.StartupPath + "\\Data\\block\\地脚螺栓\\" + djlsStr + "r.vdcl");
                flist.Add(block);

                //标注地脚螺栓高度
                dm = DrawVDimension(p1, new gPoint(D / 2 * xs, mh-zbh), new gPoint(100, (mh-djh)/2), djlsHeight.ToString("#0"));
                flist.Add(dm);
            }

            return flist;
        }

        /// <summary>
        /// Draws the small hopper under the main opening. An upper vertical band joins the main
        /// cone's outer surface, and a lower cone narrows to the small outlet, which gets a nozzle
        /// block and a width dimension. The upper band has callouts 12 to 14 and a stiffener note.
        /// st is the main plate thickness, used to offset radii to the cone's outer face.
        /// </summary>
        List<vdFigure> CreateSmallDFigure(double xs,double st)
        {
            double cg = angle / 2 / 180 * Math.PI;
            double scg = smallb.Angle / 2 / 180 * Math.PI;
            double height = (smallb.Height) * xs;
            // dia and tdia add the main plate's horizontal thickness, so the radii are measured to
            // the outer face of the main cone.
            double dia = smallb.Dia * xs / 2 + st / Math.Cos(cg) / 20;
            double sdia = smallb.SDia * xs / 2;
            double tdia = sD * xs / 2 + st / Math.Cos(cg) / 20;

            List<vdFigure> flist = new List<vdFigure>();
            // Returns an empty list when the main opening is wider than the small hopper, and
            // draws nothing.
            if (sD > smallb.Dia)
                return flist; //不能绘制

            //绘制小料斗漏斗段
            gPoint pt1 = new gPoint(-dia, height);
            gPoint pt2 = new gPoint(-dia - smallb.Thickness / 20, height);
            // y=(x-tdia)/tan(cg) is where the outer surface of the main cone reaches radius x, so
            // the band's lower end sits on that surface.
            gPoint pt3 = new gPoint(-dia - smallb.Thickness / 20, (dia + smallb.Thickness / 20 - tdia) / Math.Tan(cg));
            gPoint pt4 = new gPoint(-dia, (dia - tdia) / Math.Tan(cg));

            gPoint mdp = gPoint.MidPoint(pt2, pt3);
            vdLine line = DrawLine(mdp, new gPoint(mdp.x-50, mdp.y+10), layer2);
            flist.Add(line);
            vdText text = DrawCenterText(line.EndPoint, "13", layer2, 3);
            text.HorJustify=VdConstHorJust.Right;
            flist.Add(text);

            gPoint pteend = new gPoint(mdp.x-3, mdp.y);
            line = DrawLine(mdp, pteend, layer1);
            flist.Add(line);
            // This point is the stiffener's top end, above the 3-unit horizontal tick; its label
            // midpoint carries callout 14 and the stiffener count.
            gPoint pts = new gPoint(pteend.x, 3 / Math.Tan(cg) + pteend.y + mdp.Distance2D(pt2));
            line = DrawLine(pts,pteend , layer1);
            flist.Add(line);
            mdp = gPoint.MidPoint(pteend, pts);
            line = DrawLine(mdp, new gPoint(mdp.x - 50, mdp.y + 10), layer2);
            flist.Add(line);
            text = DrawCenterText(line.EndPoint, "14", layer2, 3);
            text.HorJustify = VdConstHorJust.Right;
            flist.Add(text);

            line = DrawLine(mdp, new gPoint(mdp.x - 10, mdp.y + 8), layer2);
            flist.Add(line);
            text = DrawCenterText(line.EndPoint, smallb.JCount.ToString() + "个加强筋均布", layer2, 3);
            text.VerJustify = VdConstVerJust.Top;
            flist.Add(text);

            gPoints pts2 = new gPoints();
            pts2.Add(pt1);
            pts2.Add(pt2);
            pts2.Add(pt3);
            pts2.Add(pt4);
            vdPolyline pline = DrawPolyLine(pts2, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);

            if (height > 0)
            {
                // p9 follows the main cone's slope from pt3 up to the band's top height, and the
                // line from pt2 to it closes the top; if height is not positive, one line spans
                // the whole width.
                gPoint p9 = new gPoint(-dia - smallb.Thickness / 20+ Math.Tan(cg) *((dia + smallb.Thickness / 20 - tdia) / Math.Tan(cg) - height), height);
                line = DrawLine(pt2, p9, layer1);
                flist.Add(line);
                p9.x *= -1;
                line = DrawLine(new gPoint(-pt2.x, pt2.y), p9, layer1);
                flist.Add(line);
            }
            else
            {
                line = DrawLine(pt2, new gPoint(-pt2.x, pt2.y), layer1);
                flist.Add(line);
            }

            //另一半漏斗段
            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;
            pts2.RemoveAll();
            pts2.Add(pt1);
            pts2.Add(pt2);
            pts2.Add(pt3);
            pts2.Add(pt4);
            pline = DrawPolyLine(pts2, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);

            //绘制小料斗下段
            sdia += st / Math.Cos(cg) / 20;
            pt1 = new gPoint(-dia, height);
            pt2 = new gPoint(-dia - smallb.Thickness / 20, height);
            // pth is how far below y=0 the outlet lies: the cone drops (dia-sdia)/tan(scg) from
            // the band top at height.
            double pth = (dia - sdia) / Math.Tan(scg) - height;
            pt4 = new gPoint(-sdia, -pth);
            pt3 = new gPoint(-sdia - smallb.Thickness / 20, -pth);

            mdp = gPoint.MidPoint(pt2, pt3);
            line = DrawLine(mdp, new gPoint(mdp.x - 50, mdp.y + 10), layer2);
            flist.Add(line);
            text = DrawCenterText(line.EndPoint, "12", layer2, 3);
            text.HorJustify = VdConstHorJust.Right;
            flist.Add(text);

            pts2.RemoveAll();
            pts2.Add(pt1);
            pts2.Add(pt2);
            pts2.Add(pt3);
            pts2.Add(pt4);
            pline =DrawPolyLine(pts2, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);

            pt1.x *= -1; pt2.x *= -1; pt3.x *= -1; pt4.x *= -1;
            pts2.RemoveAll();
            pts2.Add(pt1);
            pts2.Add(pt2);
            pts2.Add(pt3);
            pts2.Add(pt4);
            pline = DrawPolyLine(pts2, layer1);
            pline.Flag = VdConstPlineFlag.Closed;
            flist.Add(pline);

            //计算管子实际信息
            sdia += smallb.Thickness / 20;
            vdInsert insert = DrawInsert(new gPoint(0,- pth), Application.StartupPath + "\\Data\\block\\接管\\dijg.vdcl");
            insert.Rotation = Math.PI;
            insert.Xscale = sdia * 2;
            insert.Yscale = sdia / 2;
            flist.Add(insert);

            //小料斗下端尺寸
            vdDimension dm = DrawHDimension(new gPoint(-sdia, -pth), new gPoint(sdia, -pth),
                new gPoint(0, 10-pth),  smallb.SDia.ToString("#0"));
            dm.TextMovement = VdConstDimTextMovement.Centerline;
            dm.UsingDefaultTextPosition = false;
            flist.Add(dm);

            return flist;
        }
        
        /// <summary>
        /// Adds a numbered circle for each nozzle that is placed on the hopper cone with a nonzero
        /// distance. Its figures go straight onto the entity rather than into a returned list.
        /// </summary>
        void DrawGD(double xs)
        {
            //绘制管口实际信息
            double ys = 15;
            double r = 3;

            double cg = angle / 2 / 180 * Math.PI;

            for (int i = 0; i < guankou.Count; i++)
            {
                管口 g = guankou[i];
                if (g.位置 == "料斗" && g.距离 != 0)
                {
                    //查找上面的管口数
                    int sCount = 0;
                    for (int j = 0; j < i; j++)
                    {
                        if (guankou[j].位置 == "料斗" && guankou[j].距离 == g.距离)
                        {
                            sCount++;
                        }
                    }
                    // This local h, the distance beyond the opening radius in drawing units,
                    // shadows the field h; h/tan(cg) is then the height where the cone's inner
                    // radius equals 距离.
                    double h = (g.距离 - sD / 2) * xs;

                    if (h >= 0)
                    {
                        // The circle sits 15 units below the cone point, plus 6 units (one
                        // diameter) per earlier nozzle: 15, 21, 27 and so on.
                        gPoint pts = new gPoint(g.距离 * xs, h / Math.Tan(cg) - (ys + r * 2 * sCount));
                        vdCircle circle = DrawCircle(pts, r, layer2);
                        AddFigure(circle);

                        vdText vt = DrawCenterText(circle.Center, g.符号, layerText);
                        AddFigure(vt);
                        // Only the first nozzle at a given distance gets the leader line and the
                        // horizontal dimension from the axis to its point.
                        if (sCount == 0)
                        {
                            //画线
                            vdLine line = DrawLine(new gPoint(g.距离 * xs, h / Math.Tan(cg)),
                                circle.Center + new gPoint(0, r), layer2);
                            AddFigure(line);

                            //画下接管尺寸标注里面的尺寸标注值
                            gPoint p1 = new gPoint(g.距离 * xs, h / Math.Tan(cg));
                            gPoint p2 = new gPoint(0, h / Math.Tan(cg));
                            vdDimension dm = DrawHDimension(p1, p2, new gPoint(p1.x / 2, p1.y), g.距离.ToString("#0"));
                            AddFigure(dm);
                        }
                    }
                }
            }
        }
    }
}
