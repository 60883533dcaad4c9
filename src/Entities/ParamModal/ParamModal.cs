/*
 * Wraps four figure types, 管体, 法兰盖, 密封面 and 法兰, in classes whose properties only forward to the
 * wrapped object: each getter returns the figure's current value and each setter writes to it
 * directly. The wrappers keep no state beyond the reference passed to the constructor. Several
 * wrappers over one figure, or code holding the figure itself, all see the same values. No
 * property validates or converts what it forwards.
 */
namespace ParamModal
{
    /// <summary>
    /// 装置参数模型
    /// </summary>
    public class p管体
    {
        /// <summary>
        /// The wrapped figure; every property reads and writes through it, so nothing is cached
        /// here and a change made on either side is seen by the other.
        /// </summary>
        private 管体 fig;
        /// <summary>
        /// Stores f as given with no null check; with null, construction succeeds but the first
        /// property access throws NullReferenceException.
        /// </summary>
        public p管体(管体 f)
        {
            fig = f;
        }

        public double 外直径
        {
            get { return fig.外直径; }
            // Writes straight to the figure with no range check, so zero or negative values pass
            // through unchanged.
            set { fig.外直径 = value; }
        }

        public double 厚度
        {
            get { return fig.厚度; }
            set { fig.厚度 = value; }
        }
        public double 高度
        {
            get { return fig.高度; }
            set { fig.高度 = value; }
        }
        public double 比例
        {
            get { return fig.比例; }
            set { fig.比例 = value; }
        }
    }
    /// <summary>
    /// Same forwarding pattern as p管体, over a 法兰盖, adding members such as 螺栓孔数, 螺栓DN and 突台高度.
    /// </summary>
    public class p法兰盖
    {
        private 法兰盖 fig;
        public p法兰盖(法兰盖 f)
        {
            fig = f;
        }

        public double 内直径
        {
            get { return fig.内直径; }
            set { fig.内直径 = value; }
        }

        /// <summary>
        /// 螺栓孔数
        /// </summary>
        public int 螺栓孔数
        {
            get { return fig.螺栓孔数; }
            set { fig.螺栓孔数 = value; }
        }

        public double 外直径
        {
            get { return fig.外直径; }
            set { fig.外直径 = value; }
        }

        public double 螺拴中心线直径
        {
            get { return fig.螺拴中心线直径; }
            set { fig.螺拴中心线直径 = value; }
        }

        public double 厚度
        {
            get { return fig.厚度; }
            set { fig.厚度 = value; }
        }

        public double 螺栓DN
        {
            get { return fig.螺栓DN; }
            set { fig.螺栓DN = value; }
        }

        /// <summary>
        /// 突台角度
        /// </summary>
        public 突台拐角 突台角度
        {
            // 突台角度 is the only property in these classes whose type is neither double nor int; the
            // 突台拐角 value is passed through unchanged.
            get { return fig.突台角度;}
            set { fig.突台角度= value; }
        }

        /// <summary>
        /// 突台高度
        /// </summary>
        public double 突台高度
        {
            get { return fig.突台高度; }
            set { fig.突台高度 = value; }
        }
        public double 比例
        {
            get { return fig.比例; }
            set { fig.比例 = value; }
        }
    }
    /// <summary>
    /// Mirrors p法兰盖 without the 突台 members; each property forwards to the wrapped 密封面.
    /// </summary>
    public class p密封面
    {
        private 密封面 fig;
        public p密封面(密封面 f)
        {
            fig = f;
        }

        public double 内直径
        {
            get { return fig.内直径; }
            set { fig.内直径 = value; }
        }

        /// <summary>
        /// 螺栓孔数
        /// </summary>
        public int 螺栓孔数
        {
            get { return fig.螺栓孔数; }
            set { fig.螺栓孔数 = value; }
        }

        public double 外直径
        {
            get { return fig.外直径; }
            set { fig.外直径 = value; }
        }

        public double 螺拴中心线直径
        {
            get { return fig.螺拴中心线直径; }
            set { fig.螺拴中心线直径 = value; }
        }

        public double 厚度
        {
            get { return fig.厚度; }
            set { fig.厚度 = value; }
        }

        public double 螺栓DN
        {
            get { return fig.螺栓DN; }
            set { fig.螺栓DN = value; }
        }

        public double 比例
        {
            get { return fig.比例; }
            set { fig.比例 = value; }
        }

    }
    /// <summary>
    /// Besides the members it shares with p法兰盖 and p密封面, this wrapper also forwards 法兰颈大端, 突台外径 and
    /// 高度, which those two do not expose.
    /// </summary>
    public class p法兰
    {
        private 法兰 fig;
        public p法兰(法兰 f)
        {
            fig = f;
        }
        public double 内直径
        {
            get { return fig.内直径; }
            set { fig.内直径 = value; }
        }

        /// <summary>
        /// 螺栓孔数
        /// </summary>
        public int 螺栓孔数
        {
            get { return fig.螺栓孔数; }
            set { fig.螺栓孔数 = value; }
        }

        public double 法兰颈大端
        {
            get { return fig.法兰颈大端; }
            set { fig.法兰颈大端 = value; }
        }

        public double 外直径
        {
            get { return fig.外直径; }
            set { fig.外直径 = value; }
        }

        public double 螺拴中心线直径
        {
            get { return fig.螺拴中心线直径; }
            set { fig.螺拴中心线直径 = value; }
        }

        public double 厚度
        {
            get { return fig.厚度; }
            set { fig.厚度 = value; }
        }

        public double 螺栓DN
        {
            get { return fig.螺栓DN; }
            set { fig.螺栓DN = value; }
        }

        /// <summary>
        /// 突台高度
        /// </summary>
        public double 突台高度
        {
            get { return fig.突台高度; }
            set { fig.突台高度 = value; }
        }

        public double 比例
        {
            get { return fig.比例; }
            set { fig.比例 = value; }
        }
        public double 突台外径
        {
            get { return fig.突台外径; }
            set { fig.突台外径 = value; }
        }

        public double 高度
        {
            get { return fig.高度; }
            set { fig.高度 = value; }
        }
    }
}
