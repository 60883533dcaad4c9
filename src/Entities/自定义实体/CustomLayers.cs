using System;

namespace 自定义实体
{
    /// <summary>
    /// One line of layers.cfg: "name,colorInt,linetype,lineweight", for example
    /// "2外轮廓线,-989855737,Continuous,40". ToString writes the same line back, so a file saved by
    /// frmLayersSet is read again by the next load.
    /// </summary>
    public class CustomLayers
    {
        string name;
        int color;
        string lineType;
        int lineWeight;

        public CustomLayers(string line)
            : this(line, 0)
        {
        }
        /// <summary>
        /// index is the position of the name among the ','-separated fields; the other three
        /// follow it. The two numbers must parse as integers.
        /// </summary>
        public CustomLayers(string line, int index)
        {
            string[] ss = line.Split(',');
            name = ss[index];
            color = int.Parse(ss[index + 1]);
            lineType = ss[index + 2];
            lineWeight = int.Parse(ss[index + 3]);
        }
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// The value vdColor.ToInt32 gives and FromInt32 takes.
        /// </summary>
        public int Color
        {
            get { return color; }
            set { color = value; }
        }
        public string LineType
        {
            get { return lineType; }
            set { lineType = value; }
        }
        /// <summary>
        /// A VdConstLineWeight value as an integer, in hundredths of a millimetre.
        /// </summary>
        public int LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }
        public override string ToString()
        {
            return name + "," + color + "," + lineType + "," + lineWeight;
        }
    }
}
