/*
 * Builds a nozzle table drawing from a list of 管口 objects. It also defines two serializable value
 * holders, FDInfo and SmallBInfo, that pack their fields into a ';'-separated Content string and
 * unpack them again. CreateAllfigure stacks rows of height width/20 downward from y=0: a title
 * band, a header row, then one row per nozzle. drawline places the row borders and drawText writes
 * the two-language cell text. Height reports the same total extent, and the width field and the
 * guankou list are the state that every one of these members reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using System.Data.SqlClient;
using VectorDraw.Professional.ActionUtilities;
using System.Drawing;
using System.Drawing.Drawing2D;
using C1.Win.C1FlexGrid;
using VectorDraw.Actions;

namespace 自定义实体
{
    public class 管口表:BaseClass
    {
        /// <summary>
        /// Every row height and column position is a fraction of this width, so changing 宽 rescales
        /// the whole table; the default 180 gives rows 9 units high.
        /// </summary>
        double width = 180;
        public double 宽{get{return width;}set{width=value;}}
        /// <summary>
        /// The band from 0 to -h holds the title, -h to -2h holds the header, and nozzle k
        /// (1-based) fills -h(k+1) to -h(k+2); for example 3 nozzles at width 180 give a table 45
        /// high. Row content is read from guankou each time this runs.
        /// </summary>
        protected override void CreateAllfigure()
        {
            base.CreateAllfigure();
            int n = guankou.Count;
            double h = width / 20;

            // The outer verticals span all n+2 rows, matching Height.
            vdLine line = DrawLine(new gPoint(0, 0), new gPoint(0, -h * (n+2)), layer1);
            AddFigure(line);

             line = DrawLine(new gPoint(width, 0), new gPoint(width, -h * (n+2)), layer1);
            AddFigure(line);

            // drawline adds 2 to its index, so -2 and -1 give the top edge at y=0 and the line
            // under the title at y=-h. The returned lines are not used because drawline already
            // adds them to the figure.
            line = drawline(-2);
            line = drawline(-1);

            vdText text = DrawCenterText(new gPoint(width/4, -h*3/4), "管口表         LIST OF NOZZLE", layerText, 3);

            AddFigure(text);


            // The dividers start at -h, so the title band stays undivided. They split the width at
            // tenths 1, 2, 3, 4, 5, 6 and 8.5, giving eight columns whose centres are the left
            // values passed to drawText; for example 14.5/20 lies midway between 6/10 and 8.5/10.
            line = DrawLine(new gPoint(width / 2, -h), new gPoint(width / 2, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width /10, -h), new gPoint(width / 10, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 2/10, -h), new gPoint(width * 2/10, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 3/10, -h), new gPoint(width * 3 / 10, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 4 / 10, -h), new gPoint(width * 4 / 10, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 6 / 10, -h), new gPoint(width * 6 / 10, -h * (n+2)), layer1);
            AddFigure(line);
            line = DrawLine(new gPoint(width * 8.5/ 10, -h), new gPoint(width * 8.5 / 10, -h * (n+2)), layer1);
            AddFigure(line);
            // Index 0 places the line at y=-2h, which closes the header row.
            line = drawline(0);
            drawText(0, width/20, "符号","ITEM");
            drawText(0, width * 3 / 20, "公称尺寸", "N. SIZE");
            drawText(0, width * 5 / 20, "公称压力", "PN");
            drawText(0, width * 7 / 20, "连 接 标 准", " CON. STD.");
            drawText(0, width * 9 / 20, "法兰型式", "TYPE");
            drawText(0, width * 11 / 20, "连接面型式", "FACING");
            drawText(0, width * 14.5 / 20, "用途或名称", "SERVICE");
            drawText(0, width * 18.5 / 20, "设备中心线至法兰面", "PROJ. FROM   TO F.F.");
         

            for (int i = 1; i <= n; i++)
            {
                line = drawline(i);
                // Each text field is split at ';' into a Chinese upper line and an English lower
                // line. A value without ';', such as "100-A", leaves the English part empty, and
                // drawText then centres the Chinese part as a single line.
                string[] ss=guankou[i-1].符号.Split(';');
                drawText(i, width / 20, ss.Length>0?ss[0]:"",ss.Length>1?ss[1]:"");
                ss = guankou[i - 1].公称尺寸.Split(';');
                drawText(i, width * 3 / 20,ss.Length>0?ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss=guankou[i - 1].公称压力.Split(';');
                drawText(i, width * 5 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss=guankou[i - 1].连接标准.Split(';');
                drawText(i, width * 7 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss=guankou[i - 1].法兰型式.Split(';');
                drawText(i, width * 9 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss=guankou[i - 1].连接面型式.Split(';');
                drawText(i, width * 11 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss=guankou[i - 1].用途.Split(';');
                drawText(i, width * 14.5 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
                ss = guankou[i - 1].中心线.Split(';');
                drawText(i, width * 18.5 / 20, ss.Length > 0 ? ss[0] : "", ss.Length > 1 ? ss[1] : "");
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so entries added to it appear the next time
        /// CreateAllfigure runs.
        /// </summary>
        public List<管口> 管口组
        {
            get { return guankou; }
        }


        /// <summary>
        /// i is the row index, with 0 for the header, and left is the horizontal centre of the
        /// column. Both lines are centred and bottom-justified; Chinese text is h/3 high and
        /// English text is h/5 high.
        /// </summary>
        private void drawText(double i, double left, string zhongwen,string yingwen)
        {
            vdLayer layer = Document.Layers.FindName(layerText);
            double h = width / 20;
           
            vdColor color = new vdColor(Color.Yellow);

            vdText text = new vdText();
            text.TextString = zhongwen;
            text.HorJustify = VdConstHorJust.VdTextMid;
            text.VerJustify = VdConstVerJust.vdTextBottom;
            // With h=9 and i=1 the row spans -18 to -27. A single line sits at -22.5, half way
            // down the row. With two lines, the Chinese line sits at -21.375, three eighths down,
            // and the English line sits at -24.75, three quarters down.
            if (yingwen == "")
            {
                text.InsertionPoint = new gPoint(left, -(h * (i + 1) + h / 2));
            }
            else
            {
                text.InsertionPoint = new gPoint(left, -(h * (i + 1) + h *3/ 8));
            }
            text.Height = h/3;

            // If the layer named by layerText is not in the document, the text gets no layer and
            // is drawn yellow explicitly; otherwise its colour follows the layer.
            if (layer != null)
            {
                text.Layer = layer;
                text.PenColor = new vdColor(vdColor.ColorType.ByLayer);
            }
            else { text.PenColor = color; }
            // Falls back to the Standard style when no "中文" style exists; the English line does
            // the same with "字母数字".
            text.Style = Document.TextStyles.Standard;
            if (Document.TextStyles.FindName("中文") != null)
            {
                text.Style = Document.TextStyles.FindName("中文");
            }
            AddFigure(text);

            if (yingwen != "")
            {
                text = new vdText();
                text.TextString =yingwen;
                
                text.InsertionPoint = new gPoint(left, -(h * (i + 1) + h *3/ 4));
                text.Height = h / 5;

                if (layer != null)
                {
                    text.Layer = layer;
                    text.PenColor = new vdColor(vdColor.ColorType.ByLayer);
                }
                else { text.PenColor = color; }
                text.Style = Document.TextStyles.Standard;
                if (Document.TextStyles.FindName("字母数字") != null)
                {
                    text.Style = Document.TextStyles.FindName("字母数字");
                }
                text.HorJustify = VdConstHorJust.VdTextMid;
                text.VerJustify = VdConstVerJust.vdTextBottom;
                AddFigure(text);
            }
        }

        /// <summary>
        /// Index i maps to y = -h(i+2), which is the bottom edge of nozzle row i; the line is added
        /// to the figure as well as returned.
        /// </summary>
        private vdLine drawline(int i)
        {
            double h = width / 20;
     
            i = i + 2;
            vdLine line = DrawLine(new gPoint(0, -h * i), new gPoint( width, -h * i), layer1);
            AddFigure(line);
            return line;
        }

        /// <summary>
        /// With no nozzles this still gives 2h, covering the title and header rows, for example 18
        /// at width 180.
        /// </summary>
        public double Height
        {
            get
            {
                double h = width / 20;
                return h* (guankou.Count+2);
            }
        }
    
        List<管口> guankou = new List<管口>();
    }


    /// <summary>
    /// The constructor uses double.Parse, which throws on null or non-numeric input and follows the
    /// current culture. Material and spec start empty.
    /// </summary>
    [Serializable]
    public struct FDInfo
    {
        double height;
        double thickness;
        string cailiao;
        string guige;

        public FDInfo(string h, string t)
        {
            height = double.Parse(h);
            thickness = double.Parse(t);
            cailiao = "";
            guige = "";
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
        public string CaiLiao
        {
            get { return cailiao; }
            set { cailiao = value; }
        }
        public string Guige
        {
            get { return guige; }
            set { guige = value; }
        }
        /// <summary>
        /// Packs the fields as "height;thickness;cailiao;guige". Height is formatted with "#0" and
        /// so is rounded to a whole number: 1200.6 becomes "1201", and the fraction is lost on a
        /// round trip.
        /// </summary>
        public string Content
        {
            get
            {
                return height.ToString("#0") + ";" + thickness +
                    ";" + cailiao+";"+guige; 
            }
            // Needs at least three parts, otherwise indexing throws. With exactly three parts,
            // guige keeps its previous value.
            set
            {
                string[] ss = value.Split(';');

                height = double.Parse(ss[0]);
                thickness = double.Parse(ss[1]);
                cailiao = ss[2];

                if (ss.Length >= 4) guige = ss[3];
            }
        }
    }


    /// <summary>
    /// Holds five numbers plus material, spec and a count; it is a class, unlike FDInfo.
    /// </summary>
    [Serializable]
    public class SmallBInfo
    {
        double height;
        double thickness;
        double angle;
        double dia;
        double sdia;
        string cailiao;
        string guige;

        /// <summary>
        /// The count defaults to 5 through this initializer and through the constructor, and the
        /// Content setter also resets it to 5 when the count is missing.
        /// </summary>
        int jcount = 5;
        public SmallBInfo(string h, string t, string a, string d, string sd)
        {
            height = double.Parse(h);
            thickness = double.Parse(t);
            angle = double.Parse(a);
            dia = double.Parse(d);
            sdia = double.Parse(sd);
            cailiao = "";
            guige = "";
            jcount = 5;
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; }
        }
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }
        public double Dia
        {
            get { return dia; }
            set { dia = value; }
        }
        public double SDia
        {
            get { return sdia; }
            set { sdia = value; }
        }
        public string CaiLiao
        {
            get { return cailiao; }
            set { cailiao = value; }
        }

        public string Guige
        {
            get { return guige; }
            set { guige = value; }
        }
        public int JCount
        {
            get { return jcount; }
            set { jcount = value; }
        }

        /// <summary>
        /// Writes eight fields in the order height;thickness;angle;dia;sdia;cailiao;guige;jcount,
        /// with height rounded as in FDInfo, so a round trip through the setter restores every
        /// field except the fraction of height.
        /// </summary>
        public string Content
        {
            get
            {
                return height.ToString("#0") + ";" + thickness +
                    ";" + angle + ";" + dia + ";" + sdia +
                    ";" + cailiao+";"+guige+";"+jcount;
            }
            // Needs at least six parts. Given "1000;8;60;500;100;A", guige keeps its old value
            // while jcount is reset to 5; a seventh part sets guige, and an eighth part is parsed
            // as the count.
            set
            {
                string[] ss = value.Split(';');

                height = double.Parse(ss[0]);
                thickness = double.Parse(ss[1]);
                angle = double.Parse(ss[2]);
                dia = double.Parse(ss[3]);
                sdia = double.Parse(ss[4]);
                cailiao = ss[5];
                if (ss.Length >= 7) guige = ss[6];
                if (ss.Length >= 8) jcount = int.Parse(ss[7]);
                else
                    jcount = 5;
            }
        }
    }
}
