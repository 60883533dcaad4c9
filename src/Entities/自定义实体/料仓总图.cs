/*
 * Holds the parameters of a silo general-arrangement drawing and keeps six child drawing entities
 * in step with them. DocumentChanged copies design parameters whose names start with sheji into a
 * hashtable. It then finds the shell, bottom, top view, material list, nozzle list and nozzle
 * table in the action layout, creating any that are absent at fixed offsets from basePoint.
 * UpdateHandleData appends name=value lines for the calculation template. UpdateFigures pushes
 * current values into each child, stacks the bottom under the shell, chains their start indices
 * and rebuilds the weighted material rows. The child references are only assigned in
 * DocumentChanged, which sets or clears all six together.
 */
using System;
using System.Collections.Generic; // List
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdPrimaries;
using System.Collections; // Hashtable
using System.Data;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Actions;
using System.Windows.Forms;
using 数据结构;
using System.IO; // Path

namespace 自定义实体
{
    /// <summary>
    /// 料仓总图
    /// </summary>
    [Serializable]
    public class 料仓总图:OPClass
    {
        #region 变量属性
        /// <summary>
        /// Anchor for the whole layout: the shell's top sits here and the other children are placed
        /// at fixed offsets from it. It is not serialized, and InitData assigns the same
        /// coordinates again.
        /// </summary>
        [NonSerialized]
        private gPoint basePoint = new gPoint(207.53, 677.57);

        // 1.基本要素
        // 筒体信息
        List<string> tongtifendai = new List<string>();
        // 料斗信息
        List<string> liaodoufendai = new List<string>();
        // 有没有小料斗
        private bool smallbottom = false; 
        /// <summary>
        /// Only a getter, so callers edit the list in place. Each entry is a band string read back
        /// through FDInfo.Content as height, thickness and material. UpdateFigures copies the
        /// entries into the shell and turns them into material rows.
        /// </summary>
        public List<string> 筒体分带
        {
            get { return tongtifendai; }
        }
        /// <summary>
        /// When true, UpdateFigures starts the shell numbering at 15 and shifts the material list
        /// up once.
        /// </summary>
        public bool 是否有小料斗
        {
            get { return smallbottom; }
            set { smallbottom = value; }
        }
        // 中心接管
        private double sD = 3500;
        // 底部过渡段
        private double sr = 300;
        /// <summary>
        /// Full apex angle in degrees; the hopper weight uses half of it, so 60 gives a 30°
        /// half-angle.
        /// </summary>
        private double angle = 60;
        // 底部类型
        private int qunzuoType = 5;
        private FDInfo jiaogang = new FDInfo("1", "1");
        // 小料斗信息
        private SmallBInfo smallb=new SmallBInfo("100","10","60","500","150");
        public SmallBInfo 小料斗信息
        {
            get { return smallb; }
        }
        public List<string> 料斗分带
        {
            get { return liaodoufendai; }
        }
        /// <summary>
        /// Setting the DN also overwrites sD with that flange series' pipe outer diameter when the
        /// 法兰 table has a row for it. With no match, sD keeps its previous value.
        /// </summary>
        public string 漏斗DN
        {
            get { return loudouDN; }
            set 
            {
                loudouDN = value;
                数据结构.DBDataDataSet.法兰Row r = DataDB.法兰.FindBy系列(loudouDN);
                if (r != null)
                {
                    sD = r.钢管外径;
                }
            }
        }
        private string loudouDN = "100-A";
        public double 漏斗外直径
        {
            get { return sD; }
            set { sD = value; }
        }

        public double 过渡段半径
        {
            get { return sr; }
            set { sr = value; }
        }
        public double 顶角
        {
            get { return angle; }
            set { angle = value; }
        }
        /// <summary>
        /// While the bottom entity exists, reading this first copies its value back, so the
        /// bottom's setting wins over a value stored here.
        /// </summary>
        public int 裙座类型
        {
            get 
            {
                if (guandi != null)
                {
                    qunzuoType = guandi.裙座类型;
                }
                return qunzuoType; 
            }
            set { qunzuoType = value; }
        }

        //管口信息
        private List<管口> guankou = new List<管口>();
        /// <summary>
        /// These public fields go to the template unchanged as L_qztt, S, qztt_in_zhi and Njdb. The
        /// exhaust-pipe fields go as cl_10_xs, L_paiqi and N_paiqiguan.
        /// </summary>
        public double 裙座筒体高度 = 1525.0;
        public double 裙座筒体的厚度 = 50.0;
        public double 直裙座内直径 = 6500.0;
        public double 接地板个数 = 2;
        public string 排气管的类型 = "φ90×4";
        public double 排气管的长度 = 80.0;
        public double 排气管个数 = 4;
        // 2.长度参数
        // 2.1总图参数
        // 直边段长度
        double zbdlength = 50; // 直边段长度
        /// <summary>
        /// Sent to the shell as 起点高度 and to the bottom as 直边段长度.
        /// </summary>
        public double 直边段长度
        {
            get { return zbdlength; }
            set { zbdlength = value; }
        }
        public List<管口> 管口组
        {
            get { return guankou; }
        }
        string bbjg = "";
        public string 包边角钢材料
        {
            get { return bbjg; }
            set { bbjg = value; }
        }
        string bbjgxs = "";
        public string 包边角钢形式
        {
            get { return bbjgxs; }
            set { bbjgxs = value; }
        }
        // 地脚螺栓高度
        private double djlsHeight=3000;
        public double 地脚螺栓高度
        {
            get { return djlsHeight; }
            set { djlsHeight = value; }
        }
        // 地脚螺栓中心直径
        private double djdia=6700;
        public double 地脚螺栓中心直径
        {
            get { return djdia; }
            set { djdia = value; }
        }
        // 地脚螺栓个数
        private int djcount=35;
        /// <summary>
        /// No initializer, so these stay 0 until set, and 0 is what reaches the template as
        /// lsz_Din, lsz_Dout, HDlsz, qztt_dDin and qztt_xdin.
        /// </summary>
        public double 螺栓座的内直径;
        public double 螺栓座的外直径;
        public double 螺栓座的厚度;
        public double 裙座筒体的大端直径;
        public double 裙座筒体的小端直径;
        public int 地脚螺栓个数
        {
            get { return djcount; }
            set { djcount = value; }
        }
        //中心孔大小
        private double nzxdia=1410;
        public double 中心开孔内直径
        {
            get { return nzxdia; }
            set { nzxdia = value; }
        }
        private double wzxdia=1510;
        public double 中心开孔外直径
        {
            get { return wzxdia; }
            set { wzxdia = value; }
        }
        // 摇摆限位
        private double nfldia=1580;
        public double 法兰中心圆直径
        {
            get { return nfldia; }
            set { nfldia = value; }
        }
        private double wfldia=1620;
        /// <summary>
        /// Also sets the inner end of each longitudinal rib in the material list, whose length is
        /// D/2 minus half of this value.
        /// </summary>
        public double 法兰外直径
        {
            get { return wfldia; }
            set { wfldia = value; }
        }
        /// <summary>
        /// Exposed as 环向筋中心圆直径 and treated as a diameter: the ring-rib length halves it before use.
        /// </summary>
        private double huanxiangjinrad=4200;
        private double zongSta=7.5;
        private int zongJcount=16;
        private int diaoercount=5;
        private double diaoerweight=84.5;
        private string zongJXS="";
        private string zongJCL="";
        private string huanJXS="";
        private string huanJCL="";
        private string zjbh = "";
        private string hjbh = "";
        private string debh = "";
        private string cl_13_xs = "";
        private string cl_13_cl = "";
        // 纵向筋起始角
        public double 纵向筋起始角
        {
            get { return zongSta; }
            set { zongSta = value; }
        }
        // 纵向筋个数
        public int 纵向筋个数
        {
            get { return zongJcount; }
            set { zongJcount = value; }
        }
        // 纵筋形式
        public string 纵筋形式
        {
            get { return zongJXS; }
            set { zongJXS = value; }
        }
        // 纵筋材料
        public string 纵筋材料
        {
            get { return zongJCL; }
            set { zongJCL = value; }
        }
        // 环向筋中心圆距离
        public double 环向筋中心圆直径
        {
            get { return huanxiangjinrad; }
            set { huanxiangjinrad = value; }
        }
        // 环筋形式
        public string 环筋形式
        {
            get { return huanJXS; }
            set { huanJXS = value; }
        }
        // 环筋材料
        public string 环筋材料
        {
            get { return huanJCL; }
            set { huanJCL = value; }
        }
        // 吊耳个数
        public int 吊耳个数
        {
            get { return diaoercount; }
            set { diaoercount = value; }
        }
        // 吊耳单重
        public double 吊耳单重
        {
            get { return diaoerweight; }
            set { diaoerweight = value; }
        }
        // 纵筋编号
        public string 纵筋编号
        {
            get { return zjbh; }
            set { zjbh = value; }
        }
        // 环筋编号
        public string 环筋编号
        {
            get { return hjbh; }
            set { hjbh = value; }
        }
        // 吊耳编号
        public string 吊耳编号
        {
            get { return debh; }
            set { debh = value; }
        }
        // 筋板厚度
        public double 筋板厚度=12;
        // 罐壁板顶到包边角钢上端面距离
        public double 罐壁板顶到包边角钢上端面距离=20;
        // 纵向筋到中心线距离
        double L_b1 = 0;
        /// <summary>
        /// The four L_b/L_c distances and the 横向筋 form and material are sent to the template as
        /// L_b1, L_b2, L_c1, L_c2, cl_13_xs and cl_13_cl; nothing else here reads them.
        /// </summary>
        public double 纵向筋到中心线距离
        {
            get { return L_b1; }
            set { L_b1 = value; }
        }
        double L_b2 = 0;
        // 中心线同侧纵向筋间距离
        public double 中心线同侧纵向筋间距离
        {
            get { return L_b2; }
            set { L_b2 = value; }
        }
        double L_c1 = 0;
        // 横向筋到中心线距离
        public double 横向筋到中心线距离
        {
            get { return L_c1; }
            set { L_c1 = value; }
        }
        double L_c2 = 0;
        // 中心线同侧横向筋间距离
        public double 中心线同侧横向筋间距离
        {
            get { return L_c2; }
            set { L_c2 = value; }
        }
        // 横向筋形式
        public string 横向筋形式
        {
            get { return cl_13_xs; }
            set { cl_13_xs = value; }
        }
        // 横向筋材料
        public string 横向筋材料
        {
            get { return cl_13_cl; }
            set { cl_13_cl = value; }
        }
        // ==========================================================以下是计算相关参数
        #region 可计算材料
        // 可计算材料信息
        double th = 6; // 顶板厚度
        public double 罐顶厚度
        {
            get { return th; }
            set { th = value; }
        }
        // 罐顶r1段外端是距离下部罐体内壁的直径,一般与底部过渡段相同
        // 罐顶r1的内端在平行罐顶的投影到罐壁内壁的距离
        double c = 20;
        public double 罐顶到罐壁距离
        {
            get { return c; }
            set { c = value; }
        }
        /// <summary>
        /// Degrees; sent to the template as a.
        /// </summary>
        double a = 15; // 罐顶锥度角,单位度
        public double 罐顶锥升角
        {
            get { return a; }
            set { a = value; }
        }
        // 罐顶中心开孔外伸
        private double d_jg_waishen = 461;
        public double 罐顶中心接管外伸
        {
            get { return d_jg_waishen; }
            set { d_jg_waishen = value; }
        }
        //罐顶内接管
        private double d_jg = 1510;
        /// <summary>
        /// Private, so only the DN setter below and the field initializer change d_jg.
        /// </summary>
        private double 罐顶中心接管外直径
        {
            get { return d_jg; }
            set { d_jg = value; }
        }
        private string guandingDN = "100-A";
        /// <summary>
        /// Same lookup as 漏斗DN: a matching flange row replaces d_jg with its pipe outer diameter,
        /// otherwise d_jg is kept.
        /// </summary>
        public string 罐顶中心接管DN
        {
            get { return guandingDN; }
            set 
            {
                guandingDN = value;
                数据结构.DBDataDataSet.法兰Row r = DataDB.法兰.FindBy系列(guandingDN);
                if (r != null)
                {
                    d_jg = r.钢管外径;
                }
            }
        }
        // 罐顶曲面半径
        private double SR = 6500;
        public double 罐顶曲率半径
        {
            get { return SR; }
            set { SR = value; }
        }
        #endregion
        #region 加强圈
        // 加强圈高度
        private string jjqheight = "";
        /// <summary>
        /// Comma-separated heights, using either an ASCII or a full-width comma; empty pieces are
        /// dropped. Only the piece count is used here, for Njiaqq and the ring quantity, so
        /// "1000,2500，4000" counts as 3.
        /// </summary>
        public string 加强圈高度
        {
            get { return jjqheight; }
            set { jjqheight = value; }
        }
        // 加强圈材料
        private string jjqcl = "";
        public string 加强圈材料
        {
            get { return jjqcl; }
            set { jjqcl = value; }
        }
        // 加强圈形式
        private string jjqxs = "";
        public string 加强圈形式
        {
            get { return jjqxs; }
            set { jjqxs = value; }
        }
        // 加强圈类型
        private int jjqlx = 1;
        public int 加强圈类型
        {
            get { return jjqlx; }
            set { jjqlx = value; }
        }
        // 加强环厚度
        double thickness = 20;
        public double 加强环厚度
        {
            get { return thickness; }
            set { thickness = value; }
        }
        // 加强环内直径
        double t1 = 6300;
        public double 加强环内直径
        {
            get { return t1; }
            set { t1 = value; }
        }
        // 加强环外直径
        double t2 = 6700;
        public double 加强环外直径
        {
            get { return t2; }
            set { t2 = value; }
        }
        // 加强环材料
        private string jjhcl = "";
        public string 加强环材料
        {
            get { return jjhcl; }
            set { jjhcl = value; }
        }
        #endregion
        #region 材料可做选择的属性
        // 料仓材料
        private string lccl = "钢材";
        public string 料仓材料
        {
            get { return lccl; }
            set { lccl = value; }
        }
        #endregion

        // 设计参数
        Hashtable shejicanshu = new Hashtable();
        /// <summary>
        /// Keys are the sheji parameter names gathered in DocumentChanged; values are written to
        /// the template as quoted strings.
        /// </summary>
        public Hashtable 材料型号
        {
            get { return shejicanshu; }
        }
        #endregion
        #region 函数
        /// <summary>
        /// Density in kg/m³: 7850 for 钢材, 2700 for any other material string. Weights below
        /// multiply mm³ by this and divide by 1e9 to get kg.
        /// </summary>
        private double GetMiDu()
        {
            double MiDu=7850;
            if (lccl != "钢材")
            {
                MiDu = 2700; // 2.7*10-3kg/cm3
            }
            return MiDu;
        }
        #region 总图
        /// <summary>
        /// Restores basePoint to the same default used by the field initializer.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            basePoint = new gPoint(207.53, 677.57);
        }
        /// <summary>
        /// Runs when the owning document changes. It merges design parameters first, then rebinds
        /// or creates the child entities.
        /// </summary>
        protected override void DocumentChanged()
        {
            base.DocumentChanged();
            // 添加设计参数
            DataView dv = new DataView(calYT.HDataSet.ParamsTable,"ParamName like \'sheji%\'","",DataViewRowState.CurrentRows);
            可计算哑图数据.ParamsTableRow r;
            foreach (DataRowView drv in dv)
            {
                r = drv.Row as 可计算哑图数据.ParamsTableRow;
                // Existing keys are not overwritten, so values already in the hashtable survive;
                // only new names are added.
                if (shejicanshu.Contains(r.ParamName) == false)
                {
                    shejicanshu[r.ParamName] = r.ParamValue;
                }
            }

            if (document != null)
            {
                // 查询原来的实体存在不,分别赋值给罐壁和罐底,然后注意别漏了他的连接什么的
                guanbi = null;
                guandi = null;
                ding = null;
                cailiaolist = null;
                jieguanlist = null;
                guankoubiao = null;
                // If the layout holds several entities of one type, the last one found is the one
                // kept.
                foreach (vdFigure figure in document.ActionLayout.Entities)
                {
                    if (figure is 料仓罐壁)
                    {
                        guanbi = figure as 料仓罐壁;
                    }
                    if (figure is 料仓罐底)
                    {
                        guandi = figure as 料仓罐底;
                    }
                    if (figure is 顶视图)
                    {
                        ding = figure as 顶视图;
                    }
                    if (figure is 材料列表)
                    {
                        cailiaolist = figure as 材料列表;
                    }
                    if (figure is 接管列表)
                    {
                        jieguanlist = figure as 接管列表;
                    }
                    if (figure is 管口表)
                    {
                        guankoubiao = figure as 管口表;
                    }
                }
                if (guanbi == null)
                {
                    guanbi = new 料仓罐壁();
                    guanbi.SetUnRegisterDocument(document);
                    guanbi.setDocumentDefaults();
                    // Shifting down by the shell's own height puts its top edge at basePoint.
                    guanbi.Origin = basePoint + new gPoint(0, -guanbi.GetTrueHeight());
                    document.ActionLayout.Entities.AddItem(guanbi);
                }
                if (guandi == null)
                {
                    guandi = new 料仓罐底();
                    guandi.SetUnRegisterDocument(document);
                    guandi.setDocumentDefaults();
                    // Placed at the shell origin for now; UpdateFigures moves it below the shell
                    // by its own height.
                    guandi.Origin = guanbi.Origin.Clone() as gPoint;
                    document.ActionLayout.Entities.AddItem(guandi);
                    // The bottom gets the hopper band list only when it is created here;
                    // UpdateFigures does not assign it again.
                    guandi.分带 = liaodoufendai;
                }
                if (ding == null)
                {
                    ding = new 顶视图();
                    ding.SetUnRegisterDocument(document);
                    ding.setDocumentDefaults();
                    // 原点
                    ding.Origin = basePoint - new gPoint(207.53,677.57) + new gPoint(207.53, 140.39);
                    document.ActionLayout.Entities.AddItem(ding);
                }
                if (cailiaolist == null)
                {
                    cailiaolist = new 材料列表();
                    cailiaolist.SetUnRegisterDocument(document);
                    cailiaolist.setDocumentDefaults();
                    // 原点
                    cailiaolist.Origin =basePoint-new gPoint(207.53,677.57)+ new gPoint(394.17, 227.18);
                    document.ActionLayout.Entities.AddItem(cailiaolist);
                }
                if (jieguanlist == null)
                {
                    jieguanlist = new 接管列表();
                    jieguanlist.SetUnRegisterDocument(document);
                    jieguanlist.setDocumentDefaults();
                    // 原点 
                    jieguanlist.Origin = basePoint - new gPoint(207.53, 677.57) + new gPoint(289, 0);
                    document.ActionLayout.Entities.AddItem(jieguanlist);
                }
                if (guankoubiao == null)
                {
                    guankoubiao = new 管口表();
                    guankoubiao.SetUnRegisterDocument(document);
                    guankoubiao.setDocumentDefaults();
                    // 原点
                    guankoubiao.Origin = basePoint - new gPoint(207.53, 677.57)+ new gPoint(394, 456.24);
                    document.ActionLayout.Entities.AddItem(guankoubiao);
                }
            }
            else
            {
                // Without a document no child is bound, and each null check in UpdateFigures skips
                // its block.
                guanbi = null;
                guandi = null;
                ding = null;
                cailiaolist = null;
                jieguanlist = null;
                guankoubiao = null;
            }
        }
        [NonSerialized]
        private 料仓罐壁 guanbi=null;
        [NonSerialized]
        private 料仓罐底 guandi=null;
        [NonSerialized]
        private 顶视图 ding=null;
        [NonSerialized]
        private 材料列表 cailiaolist = null;
        [NonSerialized]
        private 接管列表 jieguanlist = null;
        [NonSerialized]
        private 管口表 guankoubiao = null;
        /// <summary>
        /// Appends template parameter lines to calYT.参数值 as name=value, with string values wrapped
        /// in double quotes.
        /// </summary>
        protected override void UpdateHandleData()
        {
            base.UpdateHandleData();
            // 准备要列出的模板参数
            // 公共的
            List<string> lst = calYT.参数值;
            lst.Add("gang_midu = "+GetMiDu().ToString());
            lst.Add("SR=" + SR.ToString());
            // Only the number of ring heights is passed on, under Njiaqq.
            string[] tmp = 加强圈高度.Split(new char[] { ',' ,'，'},StringSplitOptions.RemoveEmptyEntries);
            lst.Add("Njiaqq=" + tmp.Length.ToString());
            lst.Add("cl_5_xs=\"" + 加强圈形式 + "\"");
            lst.Add("d_jg_waishen=" + d_jg_waishen.ToString());
            lst.Add("lsz_Din=" + 螺栓座的内直径.ToString());
            lst.Add("lsz_Dout=" + 螺栓座的外直径.ToString());
            lst.Add("HDlsz=" + 螺栓座的厚度.ToString());
            lst.Add("qztt_dDin=" + 裙座筒体的大端直径.ToString());
            lst.Add("qztt_xdin=" + 裙座筒体的小端直径.ToString());
            lst.Add("qztt_in_zhi=" + 直裙座内直径.ToString());
            lst.Add("Hqz=" + 地脚螺栓高度.ToString());
            lst.Add("L_qztt=" + 裙座筒体高度.ToString());
            lst.Add("S=" + 裙座筒体的厚度.ToString());
            lst.Add("Njdb=" + 接地板个数.ToString());
            #region 料斗和筒体
            FDInfo fdinfo = new FDInfo();
            // 约定第一个圆筒体是和封头相接的
            lst.Add("Di=" + D.ToString());
            lst.Add("cl_10_xs=\"" + 排气管的类型 + "\"");
            lst.Add("L_paiqi=" + 排气管的长度.ToString());
            lst.Add("N_paiqiguan=" + 排气管个数.ToString());
            lst.Add("Njl=16");
            // t1 and Hn are written only when shell bands exist. Here t1 is the first band's
            // thickness, not the field t1, and Hn is the last band's height.
            if (tongtifendai.Count > 0)
            {
                fdinfo.Content = tongtifendai[0];
                lst.Add("t1=" + fdinfo.Thickness.ToString());

                fdinfo.Content = tongtifendai[tongtifendai.Count - 1];
                lst.Add("Hn=" + fdinfo.Height.ToString());
            }
            #endregion
            lst.Add("hc=" + 罐壁板顶到包边角钢上端面距离.ToString());
            lst.Add("d_zhongxin=" + sD.ToString());
            lst.Add("th=" + th.ToString());
            lst.Add("njb=" + zongJcount.ToString());
            #region 纵向筋加劲板
            lst.Add("Ngzl=" + 纵向筋个数.ToString());
            lst.Add("t_jinban=" + 筋板厚度.ToString());
            #endregion
            lst.Add("c=" + c.ToString());
            lst.Add("a=" + a.ToString());
            #region 环筋数量自动计算
            lst.Add("d_huan=" + huanxiangjinrad.ToString());
            #endregion
            #region 增加可计算材料信息
            // Hashtable enumeration order is not defined, so these lines can come out in any
            // order.
            foreach (DictionaryEntry entry in shejicanshu)
            {
                lst.Add(entry.Key.ToString() + "=\"" + entry.Value.ToString()+"\"");
            }
            #endregion
            lst.Add("d_jg_waishen=" + d_jg_waishen.ToString());
            #region 横向筋计算参数
            lst.Add("L_b1=" + L_b1.ToString());
            lst.Add("L_b2=" + L_b2.ToString());
            lst.Add("L_c1=" + L_c1.ToString());
            lst.Add("L_c2=" + L_c2.ToString());
            lst.Add("cl_13_xs=\"" + cl_13_xs+"\"");
            lst.Add("cl_13_cl=\"" + cl_13_cl + "\"");
            #endregion
        }
        /// <summary>
        /// Pushes values into the children in a fixed order: shell, bottom, top view, then the
        /// tables. The bottom's position and numbering read the shell's, and the top view's
        /// numbering reads the bottom's.
        /// </summary>
        protected override void UpdateFigures()
        {
            base.UpdateFigures();
            if (guanbi != null)
            {
                // Only a small hopper changes the start index; otherwise the shell keeps whatever
                // StartIdx it already has.
                if (是否有小料斗)
                {
                    guanbi.StartIdx = 15;
                }
                // The shell's band and nozzle lists are cleared and refilled from this object's
                // lists on every update.
                guanbi.分带.Clear();
                guanbi.分带.AddRange(tongtifendai);
                guanbi.内直径 = D;
                guanbi.起点高度 = zbdlength;
                guanbi.加强圈材料 = 加强圈材料;
                guanbi.加强圈高度 = 加强圈高度;
                guanbi.加强圈类型 = 加强圈类型;
                guanbi.加强圈形式 = 加强圈形式;
                guanbi.管口组.Clear();
                guanbi.管口组.AddRange(guankou);
                // Repositioned each time, because the shell's height depends on the bands just
                // copied.
                guanbi.Origin = basePoint+ new gPoint(0,-guanbi.GetTrueHeight());
                guanbi.Update();
            }
            if (guandi != null)
            {
                guandi.内直径 = D;
                guandi.顶角 = angle;
                guandi.过渡段半径 = sr;
                guandi.漏斗外直径 = sD;
                guandi.裙座类型 = qunzuoType;
                guandi.直边段长度 = zbdlength;
                guandi.地脚螺栓高度 = djlsHeight;
                guandi.是否有小料斗 = smallbottom;
                guandi.小料斗信息 = smallb;
                guandi.管口组.Clear();
                guandi.管口组.AddRange(guankou);
                // Stacks the bottom directly under the shell: its origin is the shell origin
                // lowered by the bottom's height.
                guandi.Origin = guanbi.Origin + new gPoint(0, -guandi.GetTrueHeight());
                if (guanbi != null)
                {
                    // Numbering continues from the shell: StartIdx 15 with 3 shell bands makes the
                    // bottom start at 18.
                    guandi.StartIdx = guanbi.StartIdx + guanbi.分带.Count;
                }
                guandi.Update();
            }
            if (ding != null)
            {
                ding.地脚螺栓中心直径 = 地脚螺栓中心直径;
                ding.螺柱个数 = 地脚螺栓个数;
                ding.吊耳编号 = 吊耳编号;
                ding.吊耳单重 = 吊耳单重;
                ding.吊耳个数 = 吊耳个数;
                ding.法兰外直径 = 法兰外直径;
                ding.法兰中心圆直径 = 法兰中心圆直径;
                ding.环筋编号 = 环筋编号;
                ding.环筋材料 = 环筋材料;
                ding.环筋形式 = 环筋形式;
                ding.环向筋中心圆直径 = 环向筋中心圆直径;
                ding.筒体内直径 = D;
                FDInfo fdinfo;
                fdinfo=new FDInfo();
                // Outer diameter is the inner diameter plus twice the first band's thickness. For
                // example, D=6500 and S=10 give 6520. With no shell band it is left as it was.
                if (guanbi.分带.Count > 0)
                {
                    fdinfo.Content=guanbi.分带[0];
                    ding.筒体外直径 = D+fdinfo.Thickness*2;
                }
                ding.中心开孔内直径 = 中心开孔内直径;
                ding.中心开孔外直径 = 中心开孔外直径;
                ding.纵筋编号 = 纵筋编号;
                ding.纵筋材料 = 纵筋材料;
                ding.纵筋形式 = 纵筋形式;
                ding.纵向筋个数 = 纵向筋个数;
                ding.纵向筋起始角 = 纵向筋起始角;
                // The file name is compared without extension and upper-cased; names 11, 22, 33
                // and 44 switch the top view to draw everything.
                if ((new string[] { "11", "22","33","44" }).Contains(Path.GetFileNameWithoutExtension(document.FileName).ToUpper()))
                {
                    ding.绘制全部 = true;
                }
                else
                {
                    ding.绘制全部 = false;
                }
                // Continues the chain: a bottom starting at 18 with 2 bands makes the top view
                // start at 20.
                ding.StartIdx = guandi.StartIdx + guandi.分带.Count;
                ding.管口组.Clear();
                ding.管口组.AddRange(guankou);
                ding.Update();
            }
            if (cailiaolist != null)
            {
                // The list moves up once, on the first update that numbers it from 15.
                if (smallbottom && cailiaolist.StartIdx != 15)
                {
                    cailiaolist.StartIdx = 15;
                    cailiaolist.Origin.y += 32;
                }
                // Material rows are rebuilt from scratch each update. Each row is a comma-joined
                // line with a leading empty column, then name, quantity, material, unit weight and
                // total weight.
                cailiaolist.材料.Clear();
                string line = "";
                FDInfo fdinfo = new FDInfo();
                string prevline = "";
                int number = 1;
                string cailiaotype = "";
                double weight = 0;
                string newrowtext;
                // Consecutive bands with the same text and material are merged into one row with a
                // count. For bands A, A, B, the first A only records itself, the second raises the
                // count to 2, and B writes the A row with 2. The B row is written after the loop.
                foreach (string s in tongtifendai)
                {
                    fdinfo.Content = s;
                    newrowtext = "筒体 DN" + D.ToString() + " L=" + fdinfo.Height.ToString()
                            + " S=" + fdinfo.Thickness.ToString();
                    if (prevline == newrowtext && fdinfo.CaiLiao==cailiaotype)
                    {
                        number += 1;
                    }
                    else
                    {
                        // prevline is empty only on the first band, so nothing is written before a
                        // group exists.
                        if (prevline != "")
                        {
                            line = "," + prevline + "," + number.ToString() + ","
                                + cailiaotype + ","
                                + "" + weight.ToString("#0") + ","
                                + "" + (weight * number).ToString("#0");
                            cailiaolist.材料.Add(line);
                        }
                        prevline = newrowtext;
                        number = 1;
                        cailiaotype = fdinfo.CaiLiao;
                        weight = 0;
                    }
                    // Unit weight is the annulus area times the band height times density. For
                    // example, D=6500, S=10, L=2000 gives π(3260²−3250²)·2000 ≈ 4.09e8 mm³, and at
                    // 7850 that is about 3211 kg.
                    weight = GetMiDu()
                        * (Math.PI*(D / 2 + fdinfo.Thickness) * (D / 2 + fdinfo.Thickness) 
                        - Math.PI * (D / 2 * D / 2))
                        * fdinfo.Height / 1000000000;
                }
                // Writes the last group, which the loop never flushes.
                line = "," + prevline + "," + number.ToString() + ","
                    + cailiaotype + ","
                    + "" + weight.ToString("#0") + ","
                    + "" + (weight * number).ToString("#0");
                cailiaolist.材料.Add(line);
                #region 料斗
                // Running height of the hopper bands already handled, so each band's radius is
                // taken at its own mid-height.
                double waibuL = 0;
                for (int i = 0; i < liaodoufendai.Count; i++)
                {
                    fdinfo.Content = liaodoufendai[i];
                    string name;
                    if (liaodoufendai.Count == 1)
                    {
                        name = "料斗";
                    }
                    else
                    {
                        name = "料斗-" + (i + 1).ToString();
                    }
                    double Tiji = 0;
                    // Half the apex angle in radians.
                    double alpha = angle / 2 / 180 * Math.PI;
                    // Mean radius at the band's mid-height: distance up the cone times tan(alpha),
                    // plus half the thickness and half of sD. With sD=3500, angle 60, and a first
                    // band H=1000, S=10, this is 500·0.577+5+1750 ≈ 2043.7.
                    double R = (waibuL + fdinfo.Height / 2) * Math.Tan(alpha) 
                        + fdinfo.Thickness / 2+sD/2;
                    // Cone shell volume is slant length H/cos(alpha) times thickness times the
                    // mean circumference. With the numbers above, this is about 1.48e8 mm³, or
                    // about 1164 kg at 7850.
                    Tiji = fdinfo.Height/Math.Cos(alpha)* fdinfo.Thickness*R
                        *2*Math.PI;
                    // Hopper rows are listed one per band with quantity 1 and an empty unit-weight
                    // column; only the total is filled.
                    double zhongliang = Tiji * GetMiDu() / 1000000000;
                    cailiaolist.材料.Add("," + name + ",1,"
                        + fdinfo.CaiLiao + ",,"
                        + zhongliang.ToString("#0"));
                    // Advances the height so the next band's radius starts where this band ends.
                    waibuL += fdinfo.Height;
                }
                #endregion
                #region 罐壁加强圈和纵向筋,环筋
                #region 罐壁加强圈
                // Same split as in UpdateHandleData, so the ring quantity matches Njiaqq; with no
                // heights no ring row is written.
                string[] jiaqiangquarr=加强圈高度.Split(new char[] { ',','，'}, StringSplitOptions.RemoveEmptyEntries);
                if (jiaqiangquarr.Length > 0)
                {
                    // 看有几个分带数据,就有几排加强圈,明细也是一样
                    string mingcheng="罐壁加强圈-" + 加强圈形式;
                    // Unit weight is one full circumference π·D times the section area looked up
                    // for the ring form, times density.
                    double Zhongliang = Math.PI * D * 查询材料截面积(加强圈形式) * GetMiDu() 
                        / 1000000000;
                    cailiaolist.材料.Add("," + mingcheng
                        + "," + jiaqiangquarr.Length.ToString()
                        + "," + 加强圈材料 + "," + Zhongliang.ToString("#0") + ","
                        + (Zhongliang * jiaqiangquarr.Length).ToString("#0"));
                }
                #endregion
                #region 纵向筋
                {
                    double length;
                    // Each rib runs from the flange's outer edge out to D/2; with D=6500 and the
                    // default 1620 this is 2440.
                    length = D / 2 - 法兰外直径 / 2;
                    double danzhong;
                    danzhong = length * 查询材料截面积(纵筋形式) * GetMiDu() / 1000000000;
                    cailiaolist.材料.Add(",纵向筋 " + 纵筋形式 + " L=" + length.ToString("#0") + ","
                        + 纵向筋个数.ToString() + "," + 纵筋材料 + ","
                        + danzhong.ToString("#0") + ","
                        + (danzhong * 纵向筋个数).ToString("#0"));
                }
                #endregion
                #region 环筋
                {
                    double length;
                    // Length is 2r·tan(π/n), the side of an n-sided polygon around the ring
                    // circle. With the defaults 4200 and 16, that is 2100·0.1989·2 ≈ 835.
                    length = 环向筋中心圆直径 / 2 * Math.Tan(Math.PI / 纵向筋个数) * 2;
                    double danzhong;
                    danzhong = length * 查询材料截面积(环筋形式) * GetMiDu() / 1000000000;
                    cailiaolist.材料.Add(",环向筋 " + 环筋形式 + " L=" + length.ToString("#0") + ","
                        + 纵向筋个数.ToString() + "," + 环筋材料 + ","
                        + danzhong.ToString("#0") + ","
                        + (danzhong * 纵向筋个数).ToString("#0"));
                }
                #endregion
                #region 包边角钢
                // The edge-angle row is added only for file names 11, 22 and 33; 44 draws the full
                // top view but gets no edge angle.
                string docName=Path.GetFileNameWithoutExtension(document.FileName).ToUpper();
                if (docName == "11" || docName == "22" || docName=="33")
                {
                    {
                        double length;
                        // One piece running the full circumference π·D; the unit-weight column is
                        // left blank and only the total is filled.
                        length = D * Math.PI;
                        double danzhong;
                        danzhong = length * 查询材料截面积(包边角钢形式) * GetMiDu() / 1000000000;
                        cailiaolist.材料.Add(",包边角钢 " + 包边角钢形式 + " L=" + length.ToString("#0") + ",1,"
                            + 包边角钢材料 + ", ," + danzhong.ToString("#0"));
                    }
                }
                #endregion
                #endregion
                cailiaolist.Update();
            }
            if (jieguanlist != null)
            {
                jieguanlist.管口组.Clear();
                jieguanlist.管口组.AddRange(guankou);
                // The nozzle list gets the database and density here so it can work out nozzle
                // weights itself.
                jieguanlist.dataDB = DataDB;
                jieguanlist.MiDu = GetMiDu();
                jieguanlist.Update();
            }
            if (guankoubiao != null)
            {
                guankoubiao.管口组.Clear();
                guankoubiao.管口组.AddRange(guankou);
                guankoubiao.Update();
            }
        }
        #endregion
        #endregion
    }
}
