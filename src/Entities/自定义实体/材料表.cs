/*
 * Draws a materials table with the header at the bottom and one row per 材料组 entry stacked upward;
 * all sizes come from the width, with row height WW = width / 25. Serialize writes each item as
 * one comma-joined string, and DeSerialize rebuilds it through the 材料 string constructor.
 * CreateAllfigure draws the column lines, then the header lines and labels, then one row line and
 * its cell texts per item. drawText and drawline turn a row index into a y coordinate so that
 * cells fall between the row lines.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Serialize;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Constants;

namespace 自定义实体
{
    /// <summary>
    /// 材料表
    /// </summary>
    public class 材料表 : BaseClass
    {
        /// <summary>
        /// With the default of 200, WW is 8, so three items give a height of 8 × 4.5 = 36.
        /// </summary>
        private double width = 200.0;
        private List<材料> cailia = new List<材料>();
        /// <summary>
        /// 宽
        /// </summary>
        public double 宽
        {
            get { return width; }
            set { width = value; }
        }

        //序列化
        public override void Serialize(VectorDraw.Serialize.Serializer serializer)
        {
            base.Serialize(serializer);
            // Items are written as fields named cailiao0, cailiao1 and so on, in list order.
            serializer.Serialize(width, "width");
            for (int s = 0; s < cailia.Count; s++)
            {
                serializer.Serialize(cailia[s].ToString(), "cailiao" + s.ToString());
            }
        }

        public override bool DeSerialize(DeSerializer deserializer, string fieldname, object value)
        {
            // The base class gets the first chance at each field; here only width and names
            // starting with cailiao are claimed.
            if (base.DeSerialize(deserializer, fieldname, value)) return true;
            if (fieldname == "width")
            {
                width = (double)(value);
            }
            else if (fieldname.StartsWith("cailiao"))
            {
                // Each cailiao field appends an item, so items return in the order the fields are
                // read.
                cailia.Add(new 材料(value as string));
            }
            else
            {
                return false;
            }
            return true;
        }
        protected override void CreateAllfigure()
        {
            base.CreateAllfigure();
            int ncount = cailia.Count;
            // The header spans y = 0 to 1.5·WW; item i occupies WW·(i + 0.5) to WW·(i + 1.5).
            double WW = width / 25;

            // Columns break at 0, 1/10, 3/10, 5.5/10, 6/10, 7.5/10, 8.5/10 and the full width.
            vdLine line = DrawLine(new gPoint(), new gPoint(0, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width, 0), new gPoint(width, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            // Bottom edge at y = 0; the returned line is not used further.
            line = drawline(-1.5);
            line = DrawLine(new gPoint(width / 10, 0), new gPoint(width / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 3 / 10, 0), new gPoint(width * 3 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 5.5 / 10, 0), new gPoint(width * 5.5 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 6 / 10, 0), new gPoint(width * 6 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 7.5 / 10, 0), new gPoint(width * 7.5 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            // Starts at 0.75·WW, on the split line, so it divides the unit and total mass columns
            // in the upper part of the header only.
            line = DrawLine(new gPoint(width * 8 / 10, WW * 0.75), new gPoint(width * 8 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 8.5 / 10, 0), new gPoint(width * 8.5 / 10, WW * (ncount + 1.5)), layer1);
            AddFigure(line);
            // Splits the mass column at 0.75·WW: the unit and total labels sit above, and the
            // shared mass label below.
            line = DrawLine(new gPoint(width * 7.5 / 10, WW * 0.75), new gPoint(width * 8.5 / 10, WW * 0.75), layer1);
            AddFigure(line);
            line = drawline(0);
            // Header offsets -0.75, -0.375 and -1.125 map to y = 0.75·WW, 1.125·WW and 0.375·WW:
            // the header's middle, its upper half and its lower half.
            drawText(-0.75, width / 20, "序号");
            drawText(-0.75, width / 5, "图号及标准号");
            drawText(-0.75, width * 4.25 / 10, "名称及规格");
            drawText(-0.75, width * 5.75 / 10, "数量");
            drawText(-0.75, width * 6.75 / 10, "材料");
            drawText(-0.375, width * 7.75 / 10, "单");
            drawText(-0.375, width * 8.25 / 10, "总");
            drawText(-1.125, width * 8 / 10, "质量 (Kg)");
            drawText(-0.75, width * 9.25 / 10, "备注");
            for (int i = 1; i <= ncount; i++)
            {
                line = drawline(i);
                // Offset i - 0.5 centres the text at y = WW·(i + 1), midway between drawline(i -
                // 1) and drawline(i).
                drawText(i - 0.5, width / 20, i.ToString());
                材料 cailiao = cailia[i - 1];
                drawText(i - 0.5, width / 5, cailiao.图号);
                drawText(i - 0.5, width * 4.25 / 10, cailiao.名称);
                drawText(i - 0.5, width * 5.75 / 10, cailiao.数量);
                drawText(i - 0.5, width * 6.75 / 10, cailiao.所用材料);
                // Unit mass is left blank when the trimmed quantity is exactly "1".
                if (cailiao.数量.Trim() != "1")
                    drawText(i - 0.5, width * 7.75 / 10, cailiao.单重);
                drawText(i - 0.5, width * 8.25 / 10, cailiao.总重);
                drawText(i - 0.5, width * 9.25 / 10, cailiao.备注);
            }
        }
        public List<材料> 材料组
        {
            get
            {
                return this.cailia;
            }
        }
        private void drawText(double i, double left, string zhongwen)
        {
            // The text layer is looked up by name on every call; if it is missing, the text is
            // yellow instead of taking the layer colour.
            vdLayer layerText = Document.Layers.FindName(this.layerText);
            double WW = width / 25;
            vdColor colorYellow = new vdColor(System.Drawing.Color.Yellow);
            vdText vtext = new vdText();
            vtext.WidthFactor = 0.8;
            vtext.TextString = zhongwen;
            vtext.HorJustify = VdConstHorJust.VdTextAlignCenter;
            vtext.VerJustify = VdConstVerJust.VdTextAlignVCenter;
            // Uses the same y = WW·(i + 1.5) mapping as drawline, so callers pass half-row offsets
            // to land between lines; the text height is one third of a row.
            vtext.InsertionPoint = new gPoint(left, WW * (i + 1) + WW / 2);
            vtext.Height = WW / 3;
            if (layerText != null)
            {
                vtext.Layer = layerText;
                vtext.PenColor = new vdColor(vdColor.ColorType.ByLayer);
            }
            else
            {
                vtext.PenColor = colorYellow;
            }
            vtext.Style = Document.TextStyles.Standard;
            if (Document.TextStyles.FindName("中文") != null)
                vtext.Style = Document.TextStyles.FindName("中文");
            AddFigure(vtext);
        }

        private vdLine drawline(double i)
        {
            double WW = width / 25;
            // Shifts past the 1.5-row header, so i = 0 is the header's top line and i = n is the
            // top of item n.
            i += 1.5;
            vdLine line = DrawLine(new gPoint(0, WW * i), new gPoint(width, WW * i), layer1);
            AddFigure(line);
            return line;
        }
        public double Height
        {
            get
            {
                double WW = width / 25;
                // Matches the length of the vertical column lines.
                return WW * (cailia.Count + 1.5);
            }
        }
        /// <summary>
        /// 材料
        /// </summary>
        public class 材料
        {
            private string tuhao = "";
            private string mingcheng = "";
            private string shuliang = "";
            private string cailiao = "";
            private string danzhong = "";
            private string zongzhong = "";
            private string memo = "";
            public 材料() { }
            public 材料(string content)
            {
                // ToString ends with a comma, so its output splits into eight parts and the first
                // seven are read back. A string with fewer than seven parts leaves every field
                // empty.
                string[] alist = content.Split(',');
                if (alist.Length < 7) return;
                this.tuhao = alist[0];
                this.mingcheng = alist[1];
                this.shuliang = alist[2];
                this.cailiao = alist[3];
                this.danzhong = alist[4];
                this.zongzhong = alist[5];
                this.memo = alist[6];
            }
            /// <summary>
            /// Fields are joined in the same order the string constructor reads them back.
            /// </summary>
            public override string ToString()
            {
                string result = "";
                result += tuhao + ",";
                result += mingcheng + ",";
                result += shuliang + ",";
                result += cailiao + ",";
                result += danzhong + ",";
                result += zongzhong + ",";
                result += memo + ",";
                return result;
            }

            public string 图号
            {
                get { return tuhao; }
                set { tuhao = value; }
            }
            public string 名称
            {
                get { return mingcheng; }
                set { mingcheng = value; }
            }
            public string 数量
            {
                get { return shuliang; }
                set { shuliang = value; }
            }
            public string 所用材料
            {
                get { return cailiao; }
                set { cailiao = value; }
            }
            public string 单重
            {
                get { return danzhong; }
                set { danzhong = value; }
            }
            public string 总重
            {
                get { return zongzhong; }
                set { zongzhong = value; }
            }
            public string 备注
            {
                get { return memo; }
                set { memo = value; }
            }
        }
    }

}
