/*
 * Draws a scaled silo wall section. The inner diameter is mapped to a fixed drawing width of 130
 * units. Every 分带 entry but the last is stacked upward from y = 0 as a hatched strip on both
 * sides, with height and thickness dimensions and a numbered leader. After the bands,
 * CreateAllfigure marks entries of 管口组 whose 位置 is "罐壁", then places stiffening-ring blocks at
 * each height listed in 加强圈高度. Band heights are scaled by trueWidth / D, while wall thickness is
 * drawn as Thickness / 20 regardless of scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;

namespace 自定义实体
{
    public class 料仓罐壁 : BaseClass
    {
        /// <summary>
        /// Every scale factor here is trueWidth / D, e.g. 130 / 6500 = 0.02 with the default
        /// diameter.
        /// </summary>
        private double trueWidth = 130;
        /// <summary>
        /// 分带 {高度,厚度}
        /// </summary>
        private List<string> fendai = new List<string>();
        /// <summary>
        /// 直径
        /// </summary>
        private double D = 6500.0;

        /// <summary>
        /// 管口位置方向
        /// </summary>
        private List<管口> guankou = new List<管口>();
        /// <summary>
        /// 起点高度
        /// </summary>
        private double starth = 50;
        /// <summary>
        /// 加强圈
        /// </summary>
        private string jjqheight = "";
        private string jjqcl = "";
        private string jjqxs = "";
        private int jjqlx = 1;
        public List<string> 分带
        {
            get
            {
                return this.fendai;
            }
        }
        /// <summary>
        /// 直径
        /// </summary>
        public double 内直径
        {
            get { return D; }
            set { D = value; }
        }
        /// <summary>
        ///管口位置
        /// </summary>
        public List<管口> 管口组
        {
            get
            {
                return this.guankou;
            }
        }
        /// <summary>
        /// 起点高度
        /// </summary>
        public double 起点高度
        {
            get { return starth; }
            set { starth = value; }
        }
        public string 加强圈高度
        {
            get { return jjqheight; }
            set { jjqheight = value; }
        }
        public string 加强圈材料
        {
            get { return jjqcl; }
            set { jjqcl = value; }
        }
        public string 加强圈形式
        {
            get { return jjqxs; }
            set { jjqxs = value; }
        }
        public int 加强圈类型
        {
            get { return jjqlx; }
            set { jjqlx = value; }
        }
        /// <summary>
        /// 得利得箱体总高度
        /// </summary>
        /// <returns></returns>
        public double GetTrueHeight()
        {
            // Runs the same band loop as CreateAllfigure, so each call also adds the band figures
            // through AddFigures. Example: with xs 0.02 and stacked heights 1500 and 1500, it
            // returns 3000 × 0.02 = 60.
            double xs = trueWidth / D;
            double top = 0;
            FDInfo fdInfo;
            fdInfo = new FDInfo();
            for (int i = 0; i < fendai.Count - 1; i++)
            {
                fdInfo.Content = fendai[i];
                AddFigures(CreateFDFigure(top, fdInfo, xs, i));
                top += fdInfo.Height;
            }
            return top * xs;
        }
        protected override void CreateAllfigure()
        {
            base.CreateAllfigure();
            // The loop stops one entry short of the end, so fewer than two entries leave nothing
            // to stack.
            if (fendai.Count < 2) return;
            double xs = trueWidth /D;
            double top = 0;
            FDInfo fdInfo;
            // One FDInfo is reused for every band; Height and Thickness are read after Content is
            // set. top accumulates unscaled heights, and CreateFDFigure scales them.
            fdInfo = new FDInfo();
            for (int i = 0; i < fendai.Count - 1; i++)
            {
                fdInfo.Content = fendai[i];
                AddFigures(CreateFDFigure(top, fdInfo, xs, i));

                top += fdInfo.Height;
            }
            //管口
            DrawGB(xs);
            //加强圈
            DrawJJQ(xs);
        }
        /// <summary>
        /// 创建详小图形
        /// </summary>
        /// <param name="startHeight">起始高度</param>
        /// <param name="fd">分带</param>
        /// <param name="xs">比例系数</param>
        /// <param name="idx">序号</param>
        /// <returns></returns>
        private List<vdFigure> CreateFDFigure(double startHeight, FDInfo fd, double xs, int idx)
        {
            // Alternates the hatch between neighbouring bands.
            int zx = idx % 2;//一左一右
            double height = fd.Height;
            List<vdFigure> alist = new List<vdFigure>();
            //上下的线
            gPoints pPointsup = new gPoints();
            double zongheight = height * xs;
            // Wall width in drawing units, not scaled by xs; for example, a thickness of 10
            // becomes 0.5.
            double WW = fd.Thickness / 20;


            // Line across the inner diameter at the band's bottom, which is also the top of the
            // band below it.
            vdLine linetop = DrawLine(new gPoint(-D / 2 * xs, startHeight * xs), new gPoint(D / 2 * xs, startHeight * xs), layer1);
            alist.Add(linetop);
            pPointsup.RemoveAll();

            // Left strip: a closed rectangle WW wide just outside x = -D/2·xs, spanning the band's
            // height. The right strip below mirrors it.
            pPointsup.Add(new gPoint(-WW - D / 2 * xs, startHeight * xs));
            pPointsup.Add(new gPoint(-D / 2 * xs, startHeight * xs));
            pPointsup.Add(new gPoint(-D / 2 * xs, startHeight * xs + zongheight));
            pPointsup.Add(new gPoint(-WW - D / 2 * xs, startHeight * xs + zongheight));
            vdPolyline polyuptemp = null;
            polyuptemp = DrawPolyLine(pPointsup, layer1);
            polyuptemp.Flag = VdConstPlineFlag.PlFlagCLOSE;
            alist.Add(polyuptemp);
            polyuptemp = DrawPolyHatch(pPointsup, layer0, zx);
            alist.Add(polyuptemp);
            pPointsup.RemoveAll();

            pPointsup.Add(new gPoint(WW + D / 2 * xs, startHeight * xs));
            pPointsup.Add(new gPoint(D / 2 * xs, startHeight * xs));
            pPointsup.Add(new gPoint(D / 2 * xs, startHeight * xs + zongheight));
            pPointsup.Add(new gPoint(WW + D / 2 * xs, startHeight * xs + zongheight));
            polyuptemp = DrawPolyLine(pPointsup, layer1);
            polyuptemp.Flag = VdConstPlineFlag.PlFlagCLOSE;
            alist.Add(polyuptemp);
            polyuptemp = DrawPolyHatch(pPointsup, layer0, zx);
            alist.Add(polyuptemp);
            vdDimension da;
            //垂直尺寸线
            da = DrawVDimension(new gPoint(-WW - D / 2 * xs, startHeight * xs), new gPoint(-WW - D / 2 * xs, (startHeight * xs + zongheight)), new gPoint(-100, (startHeight * xs + zongheight / 2)), fd.Height.ToString("#0"));
            alist.Add(da);
            da = DrawHDimension(new gPoint(-WW - D / 2 * xs, (startHeight * xs + zongheight / 2)), new gPoint(-D / 2 * xs, (startHeight * xs + zongheight / 2)), new gPoint(-75, startHeight * xs + zongheight / 2), fd.Thickness.ToString("#0"));
            alist.Add(da);
            //直线与引线
            gPoint point;
            point = new gPoint(-WW - D / 2 * xs, (startHeight * xs + zongheight / 2));
            vdLine line;
            // Leader at 9π/10 (162°), 50 units up and to the left from the wall's
            // mid-height.
            line = DrawLine(point, point.Polar(Math.PI * 0.9, 50), layer2);
            alist.Add(line);

            // Labels count up from StartIdx; with the default of 11, they read 11, 12, 13 and so
            // on.
            vdText vtext = DrawCenterText(line.EndPoint, (StartIdx + idx).ToString(), layer2, 3);
            vtext.VerJustify = VdConstVerJust.VdTextAlignBottom;
            alist.Add(vtext);
            return alist;
        }

        private void DrawGB(double xs)
        {
            // cirR is the gap from the wall line at x = trueWidth/2 to the first circle; tempR is
            // the circle radius.
            double cirR = 15;
            double tempR = 3;

            for (int i = 0; i < guankou.Count; i++)
            {
                管口 tempinfo = guankou[i];
                if (tempinfo.位置 != "罐壁")
                    continue;
                // id counts earlier 管口组 entries at the same 距离, whatever their 位置. Each match
                // shifts the circle right by one diameter: x = 65 + 15 + 6·id gives 80, 86, 92.
                int id = 0;
                int xi = 0;
                for (xi = 0; xi < i; xi++)
                {
                    if (guankou[xi].距离 == tempinfo.距离)
                    {
                        id++;
                    }
                }
                // 距离 is scaled by xs without subtracting 起点高度, unlike the ring heights in DrawJJQ.
                vdCircle cir = DrawCircle(new gPoint(trueWidth/2+ cirR+ tempR* 2*id, tempinfo.距离*xs), tempR, layer2);
                AddFigure(cir);
                vdText vtext = DrawCenterText(cir.Center, tempinfo.符号, layerText);
                AddFigure(vtext);
                // Only the first circle at a given height gets the leader from the wall and a
                // vertical dimension from that leader's midpoint down to y = 0, labelled with the
                // raw 距离.
                if (id == 0)
                {
                    vdLine line = DrawLine(new gPoint(trueWidth/2, cir.Center.y), cir.Center-new gPoint(tempR,0), layer2);
                    AddFigure(line);
                    gPoint dpoint11 = gPoint.MidPoint(line.StartPoint, line.EndPoint);
                    gPoint dpoint22 = new gPoint(trueWidth/2, 0);
                    gPoint dpointText = new gPoint(dpoint11.x, dpoint11.y / 2);
                    AddFigure(DrawVDimension(dpoint11, dpoint22, dpointText, tempinfo.距离.ToString()));
                }
            }
        }
        private void DrawJJQ(double xs)
        {
            //加强圈
            string pre = "";
            // 加强圈类型 selects the block file prefix; any value outside 1 to 6 leaves it empty.
            switch (jjqlx)
            {
                case 1://扁钢1
                    pre = "biangang";
                    break;
                case 2://角钢1
                    pre = "jiaogang1";
                    break;
                case 3://角钢2
                    pre = "jiaogang";
                    break;
                case 4://槽钢1
                    pre = "caogang1";
                    break;
                case 5://槽钢2
                    pre = "caogang";
                    break;
                case 6://扁钢2
                    pre = "biangang1";
                    break;
            }
            // Heights may be separated by ASCII or full-width commas; empty pieces and pieces that
            // do not parse are skipped.
            string[] gaos = jjqheight.Split(new char[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string s in gaos)
            {
                double h;
                if (double.TryParse(s, out h))
                {
                    // A thickness of 0 means the height is below 起点高度 or above every band, so no
                    // ring is drawn there.
                    double thickness = getHthickness(h);
                    if (thickness != 0)
                    {
                        // Rings sit against the outer face of each strip at y = (h - 起点高度)·xs;
                        // e.g. h 2050, 起点高度 50 and xs 0.02 give y = 40. The left and right blocks
                        // load from "l.vdcl" and "r.vdcl" files under Data\block in the
                        // application folder.
                        gPoint xypoint = new gPoint(-(D / 2 * xs + thickness / 20), (h - starth) * xs);
                        vdInsert xyInsert = DrawInsert(xypoint, System.Windows.Forms.Application.StartupPath + "\\Data\\block\\" + pre + "l.vdcl");
                        AddFigure(xyInsert);
                        xypoint = new gPoint(D / 2 * xs + thickness / 20, (h - starth) * xs);
                        xyInsert = DrawInsert(xypoint, System.Windows.Forms.Application.StartupPath + "\\Data\\block\\" + pre + "r.vdcl");
                        AddFigure(xyInsert);
                    }
                }
            }
        }
        private double getHthickness(double H)
        {
            // Accumulates band heights upward from 起点高度 and returns the thickness of the first
            // band whose top is above H. Example: with 起点高度 50 and bands of 1500 and 1500, H 1600
            // is past 1550 but under 3050, so the second band's thickness is returned. Unlike the
            // drawing loop, this includes the last entry.
            double f = starth;
            if (H < f)
                return 0;
            FDInfo fd;
            fd = new FDInfo();
            for (int i = 0; i < fendai.Count; i++)
            {
                fd.Content = fendai[i];
                f += fd.Height;
                if (H < f)
                {
                    return fd.Thickness;
                }
            }
            return 0;
        }

        public int StartIdx = 11;
    }
}
