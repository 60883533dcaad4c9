using System;

namespace 自定义实体
{
    /// <summary>
    /// One line of fontstyles.cfg: "name,font,bigfont,height,widthfactor", for example
    /// "中文,romans.shx,Hztxt.shx,4,0.7". An empty big-font field means no big font. ToString
    /// writes the same line back, so a file saved by frmFontStyleSet is read again by the next
    /// load.
    /// </summary>
    public class CustomFontStyle
    {
        string name;
        string ttfFont;
        string bigFont;
        double height;
        double widthFactor;

        /// <summary>
        /// The two numbers are read and written in the current culture, as frmFontStyleSet does.
        /// </summary>
        public CustomFontStyle(string line)
        {
            string[] ss = line.Split(',');
            name = ss[0];
            ttfFont = ss[1];
            bigFont = ss[2];
            height = double.Parse(ss[3]);
            widthFactor = double.Parse(ss[4]);
        }
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// The SHX font file, such as "romans.shx".
        /// </summary>
        public string TTFFont
        {
            get { return ttfFont; }
            set { ttfFont = value; }
        }
        /// <summary>
        /// "" when the style has no big font.
        /// </summary>
        public string BigFont
        {
            get { return bigFont; }
            set { bigFont = value; }
        }
        public double Height
        {
            get { return height; }
            set { height = value; }
        }
        public double WidthFactor
        {
            get { return widthFactor; }
            set { widthFactor = value; }
        }
        public override string ToString()
        {
            return name + "," + ttfFont + "," + bigFont + "," + height + "," + widthFactor;
        }
    }
}
