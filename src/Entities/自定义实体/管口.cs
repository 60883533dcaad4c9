using System;

namespace 自定义实体
{
    /// <summary>
    /// One nozzle of the general drawing. The text fields of the nozzle table hold
    /// "Chinese;English"; 公称尺寸 is a flange series such as "100-A".
    /// </summary>
    [Serializable]
    public class 管口
    {
        string fuhao = "";
        string gongchengchicun = "";
        string gongchengyali = "";
        string lianjiebiaozhun = "";
        string falanxingshi = "";
        string lianjiemianxingshi = "";
        string yongtu = "";
        string zhongxinxian = "";
        string weizhi = "";
        double juli = 0;
        double fangweijiao = 0;
        double waishenchangdu = 0;
        double jieguanhoudu = 0;
        bool youbuqiangquan = false;
        double buqiangquanwaizhijing = 0;
        double buqiangquanhoudu = 0;

        public string 符号
        {
            get { return fuhao; }
            set { fuhao = value; }
        }
        public string 公称尺寸
        {
            get { return gongchengchicun; }
            set { gongchengchicun = value; }
        }
        public string 公称压力
        {
            get { return gongchengyali; }
            set { gongchengyali = value; }
        }
        public string 连接标准
        {
            get { return lianjiebiaozhun; }
            set { lianjiebiaozhun = value; }
        }
        public string 法兰型式
        {
            get { return falanxingshi; }
            set { falanxingshi = value; }
        }
        public string 连接面型式
        {
            get { return lianjiemianxingshi; }
            set { lianjiemianxingshi = value; }
        }
        public string 用途
        {
            get { return yongtu; }
            set { yongtu = value; }
        }
        /// <summary>
        /// Distance from the vessel centre line to the flange face, as shown in the nozzle table.
        /// </summary>
        public string 中心线
        {
            get { return zhongxinxian; }
            set { zhongxinxian = value; }
        }
        /// <summary>
        /// "罐顶", "罐壁" or "料斗": the view that draws the nozzle.
        /// </summary>
        public string 位置
        {
            get { return weizhi; }
            set { weizhi = value; }
        }
        public double 距离
        {
            get { return juli; }
            set { juli = value; }
        }
        /// <summary>
        /// In degrees.
        /// </summary>
        public double 方位角
        {
            get { return fangweijiao; }
            set { fangweijiao = value; }
        }
        public double 接管外伸长度
        {
            get { return waishenchangdu; }
            set { waishenchangdu = value; }
        }
        public double 接管厚度
        {
            get { return jieguanhoudu; }
            set { jieguanhoudu = value; }
        }
        public bool 是否有补强圈
        {
            get { return youbuqiangquan; }
            set { youbuqiangquan = value; }
        }
        public double 补强圈外直径
        {
            get { return buqiangquanwaizhijing; }
            set { buqiangquanwaizhijing = value; }
        }
        public double 补强圈厚度
        {
            get { return buqiangquanhoudu; }
            set { buqiangquanhoudu = value; }
        }
    }
}
