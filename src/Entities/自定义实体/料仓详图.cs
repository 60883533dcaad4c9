/*
 * Fills values into CAD drawings from expressions. 扩充哑图 loads variables into a CalculateExpress,
 * evaluates each row of a 可计算哑图数据 set and writes the result into the text or dimension entity
 * whose handle the row names. OPClass owns that calculator, opens a drawing under the
 * application's Data folder into a frmChild's control, applies layer and text-style config files
 * and reads the drawing's .ytd data set. 料仓详图 holds many drawing parameters and, after loading,
 * copies the listed block files into Data\temp, evaluates each with its own cached data set and
 * inserts them. Update runs subclass hooks before the calculator.
 */
using System;
using System.Collections.Generic;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.Components;
using 数据结构;
using VectorDraw.Render;
using VectorDraw.Geometry;
using System.IO;
using VectorDraw.Actions;
using System.Windows.Forms;

namespace 自定义实体
{
    /// <summary>
    /// Evaluates expression rows against a document: variables come from the data set's ParamsTable
    /// and from 参数值, and results go into entities found by handle. Document and HDataSet can be
    /// swapped between calls, which 料仓详图 uses to run one calculator over several drawings.
    /// </summary>
    public class 扩充哑图
    {
        /// <summary>
        /// Kept for the object's lifetime; Reset runs at the start of each update, while
        /// ClearCaiLiao runs only in AddJieMianji.
        /// </summary>
        private CalculateExpress calComp;
        private vdDocument document;
        private 可计算哑图数据 Data;
        /// <summary>
        /// Extra assignment strings in the same name=value form, applied after the table variables
        /// on each update; OPClass clears the list before its subclasses refill it.
        /// </summary>
        private List<string> paramValues;

        public 扩充哑图()
        {
            calComp = new CalculateExpress();
            paramValues = new List<string>();
            Data = new 可计算哑图数据();
        }
        public vdDocument Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }
        public 可计算哑图数据 HDataSet
        {
            get
            {
                return Data;
            }
            set
            {
                Data = value;
            }
        }
        /// <summary>
        /// Replaces the calculator's material table with every 规格/截面积 pair from bData's 材料形式 table;
        /// bData must not be null, since its table is read directly.
        /// </summary>
        public void AddJieMianji(DBDataDataSet bData)
        {
            calComp.ClearCaiLiao();
            foreach (DBDataDataSet.材料形式Row c in bData.材料形式)
            {
                calComp.AddCaiLiaoJieMianJi(c.规格, c.截面积);
            }         
        }
        public List<string> 参数值
        {
            get
            {
                return paramValues;
            }
        }
        /// <summary>
        /// Callers must set Document and HDataSet first; with no document nothing happens.
        /// </summary>
        public void Update()
        {
            UpdateFigures();
        }
        /// <summary>
        /// Rebuilds the variable set, then evaluates every BaseDataTable row and writes its result
        /// into the entity with the matching handle. Rows whose entity is missing or whose
        /// expression fails are skipped, leaving that entity's text as it was.
        /// </summary>
        private void UpdateFigures()
        {
            if (document == null)
            {
                return;
            }
            calComp.Reset();
            foreach (可计算哑图数据.ParamsTableRow r in Data.ParamsTable.Rows)
            {
                // ParamType 0 is assigned as a bare value, any other type as a quoted string: a
                // row W with value 150 becomes W=150 for type 0 and W="150" otherwise.
                if (r.ParamType == 0)
                {
                    calComp.SetVar(r.ParamName + "=" + r.ParamValue);
                }
                else
                {
                    calComp.SetVar(r.ParamName + "=\"" + r.ParamValue + "\"");                    
                }
            }
            // These run after the table rows, so an entry naming the same variable is set last.
            foreach (string v in paramValues)
            {
                calComp.SetVar(v);
            }
            vdFigure fig;
            object oRs;
            foreach (可计算哑图数据.BaseDataTableRow r in Data.BaseDataTable.Rows)
            {
                fig = GetFigureByHandle(r.FHandle);
                if (fig == null)
                {
                    continue;
                }
                if (calComp.CalExpress(r.FExpress, out oRs))
                {
                    string nValue ;
                    // A string result is written as is; any other result is unboxed as double, so
                    // the calculator must return a string or a boxed double. "#0" rounds to a
                    // whole number and keeps at least one digit: 12.6 gives "13", 0.3 gives "0".
                    if (oRs is string)
                    {
                        nValue = oRs as string;
                    }
                    else
                    {
                        nValue = ((double)oRs).ToString("#0");
                    }
                    SetFigureText(fig, nValue);
                }
            }           
        }
        /// <summary>
        /// Linear scan of the active layout's entities, returning the first with that handle or
        /// null; entities inside blocks or in other layouts are not searched.
        /// </summary>
        private vdFigure GetFigureByHandle(ulong fhandle)
        {
            foreach (vdFigure fig in document.ActiveLayOut.Entities)
            {
                if (fig.HandleId == fhandle)
                {
                    return fig;
                }
            }
            return null;
        }
        /// <summary>
        /// Only vdText, vdMText and vdDimension take the value; any other entity type is left
        /// unchanged. Each match calls Update so the entity shows the new text.
        /// </summary>
        private void SetFigureText(vdFigure fig, string nValue)
        {
            if (fig is vdText)
            {
                (fig as vdText).TextString = nValue;
                fig.Update();
            }
            if (fig is vdMText)
            {
                (fig as vdMText).TextString = nValue;
                fig.Update();
            }
            if (fig is vdDimension)
            {
                (fig as vdDimension).dimText = nValue;
                fig.Update();
            }
        }
    }
    /// <summary>
    /// Base for drawing objects: keeps the calculator, form, database and document, and loads a
    /// drawing by a path under the application folder. Fields marked NonSerialized are not restored
    /// by binary deserialization, which also skips the constructor, so calYT is null there until
    /// InitData runs again; FileName, zongzhongliang and D are kept.
    /// </summary>
    [Serializable]
    public class OPClass
    {
        [NonSerialized]
        protected 扩充哑图 calYT;
        [NonSerialized]
        private frmChild form;
        [NonSerialized]
        private DBDataDataSet dataDB;
        [NonSerialized]
        protected vdDocument document;
        /// <summary>
        /// Path under the application folder, starting at \Data\; empty means no drawing has been
        /// loaded.
        /// </summary>
        private string FileName = "";
        protected double zongzhongliang = 0;
        protected double D = 6500;
        public OPClass()
        {
            InitData();
        }
        /// <summary>
        /// An override runs from the base constructor; by then a subclass's field initializers have
        /// already run, but its constructor body has not.
        /// </summary>
        public virtual void InitData()
        {
            calYT = new 扩充哑图();
        }
        public frmChild 窗体
        {
            get
            {
                return form;
            }
            set
            {
                // Attaching a form takes the control's active document, creating one if needed,
                // and reopens any drawing loaded earlier, so LoadDoc can be called before a form
                // exists. Detaching sets document to null but does not call DocumentChanged, so
                // calYT keeps its previous document until the next load.
                form = value;
                if (form != null)
                {
                    form.vdraw.EnsureDocument();
                    document = form.vdraw.ActiveDocument;
                    if (FileName != "")
                    {
                        LoadDoc(FileName);
                    }
                }
                else
                {
                    document = null;
                }
            }
        }
        public DBDataDataSet DataDB
        {
            get
            {
                return dataDB;
            }
            set
            {
                dataDB = value;
            }
        }
        public double 罐内直径
        {
            get { return D; }
            set { D = value; }
        }
        /// <summary>
        /// Hands the current document to the calculator; LoadDoc calls it after the drawing and its
        /// data set are read.
        /// </summary>
        protected virtual void DocumentChanged()
        {
            if (document != null)
            {
                calYT.Document = document;
            }
            else
            {
                calYT.Document = null;
            }
        }
        /// <summary>
        /// Order matters: subclasses prepare figures, then UpdateHandleData refills 参数值, and only
        /// then does the calculator evaluate expressions with those values.
        /// </summary>
        public void Update()
        {
            UpdateFigures();
            UpdateHandleData();
            calYT.Update();
        }
        protected virtual void UpdateFigures()
        {
        }
        /// <summary>
        /// Clears the extra assignments; overrides should call this first and then add their own,
        /// or values from the previous update stay in effect.
        /// </summary>
        protected virtual void UpdateHandleData()
        {
            calYT.参数值.Clear();
        }
        /// <summary>
        /// Looks up a section area by 规格; returns 0 when no database is attached or the name is not
        /// found, so a caller cannot tell a missing entry from a zero area.
        /// </summary>
        protected double 查询材料截面积(string clName)
        {
            if (dataDB != null)
            {
                DBDataDataSet.材料形式Row drMatter = dataDB.材料形式.FindBy规格(clName);
                if (drMatter != null)
                {
                    return drMatter.截面积;
                }
                return 0;
            }
            return 0;
        }

        public double 获取总重
        {
            get
            {
                return zongzhongliang;
            }
        }
        #region 文件部分 2008年10月21日
        public string DocumentFileName
        {
            get
            {
                return FileName;
            }
        }
        public virtual void LoadDoc(string fName)
        {
            // Keeps the part from the last \Data\ on: "D:\app\Data\bin\a.vdcl" gives
            // "\Data\bin\a.vdcl". A name without \Data\ makes LastIndexOf return -1 and Substring
            // throw. The drawing is then opened under the startup folder, whatever root the given
            // path had.
            FileName = fName.Substring(fName.LastIndexOf("\\Data\\"));
            string nfName = Application.StartupPath + FileName;
            // Without a document the name is only stored; the 窗体 setter opens it once a form is
            // attached.
            if (document != null)
            {
                document.SupportPath = Application.StartupPath + ";";
                document.Open(nfName);
                document.ZoomExtents();
                #region 颜色属性
                // Each line of layers.cfg is parsed by CustomLayers; layers the drawing lacks are
                // skipped, and for matching ones the colour, line type and line weight are
                // overwritten, so these files take precedence over what the drawing stored.
                if (File.Exists(Application.StartupPath + "\\layers.cfg"))
                {
                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\layers.cfg"))
                    {
                        string rLine = sr.ReadLine();
                        while (rLine != null)
                        {
                            CustomLayers layer = new CustomLayers(rLine);
                            vdLayer lr = document.Layers.FindName(layer.Name);
                            if (lr != null)
                            {
                                lr.PenColor.FromInt32(layer.Color);
                                lr.LineType = document.LineTypes.FindName(layer.LineType);
                                lr.LineWeight = (VdConstLineWeight)layer.LineWeight;
                            }
                            rLine = sr.ReadLine();
                        }
                    }
                }
                // Same pattern for text styles: only styles the drawing already defines are
                // changed.
                if (File.Exists(Application.StartupPath + "\\fontstyles.cfg"))
                {
                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\fontstyles.cfg"))
                    {
                        string rLine = sr.ReadLine();
                        while (rLine != null)
                        {
                            CustomFontStyle fontstyle = new CustomFontStyle(rLine);
                            vdTextstyle fts = document.TextStyles.FindName(fontstyle.Name);
                            if (fts != null)
                            {
                                fts.FontFile = fontstyle.TTFFont;
                                fts.BigFontFile = fontstyle.BigFont;
                                fts.Height = fontstyle.Height;
                                fts.WidthFactor = fontstyle.WidthFactor;
                            }
                            rLine = sr.ReadLine();
                        }
                    }
                }
                #endregion
                // Data set file with the drawing's base name: "...\Data\bin\a.vdcl" pairs with
                // "...\Data\bin\a.ytd". Without it, HDataSet keeps its previous contents.
                string tfName = Path.GetDirectoryName(nfName) + "\\" + Path.GetFileNameWithoutExtension(nfName) + ".ytd";
                if (File.Exists(tfName))
                {
                    calYT.HDataSet.Clear();
                    calYT.HDataSet.ReadXml(tfName);
                    // Reloads material areas after each data set read; DataDB must be set before
                    // loading.
                    calYT.AddJieMianji(dataDB);
                }
                DocumentChanged();
            }
        }
        /// <summary>
        /// Reopens the stored drawing; does nothing if none was loaded.
        /// </summary>
        public void LoadDoc()
        {
            if (FileName != "")
            {
                LoadDoc(FileName);
            }
        }
        #endregion
    }

    /// <summary>
    /// Drawing parameters plus a layout of named blocks: each block is copied into Data\temp,
    /// evaluated with its own data set, saved back and inserted into the main drawing.
    /// </summary>
    [Serializable]
    public class 料仓详图 : OPClass
    {
        #region variablies
        /// <summary>
        /// Not serialized, so InitData sets it again to the same point as this initializer.
        /// </summary>
        [NonSerialized]
        private gPoint basePoint = new gPoint(207.53, 677.57);
        private double sD = 3500;
        private double sr = 300;
        private double angle = 60;
        private int qunzuoType = 5;
        private double zbdlength = 50;
        private string loudouDN = "100-A";
        private double djlsHeight = 3000;
        private double djdia = 6700;
        private int djcount = 35;
        private double nzxdia = 1410;
        private double wzxdia = 1510;
        private double nfldia = 1580;
        private double wfldia = 1620;
        private double huanxiangjinrad = 4200;
        private int zongJcount = 16;
        private int diaoercount = 5;
        private double diaoerweight = 84.5;
        private string zongJXS = "";
        private string zongJCL = "";
        private string huanJXS = "";
        private string huanJCL = "";
        private string zjbh = "";
        private string hjbh = "";
        private string debh = "";
        #region 横向筋
        private double L_b1 = 0, L_b2 = 0, L_c1 = 0, L_c2 = 0;
        private string cl_13_xs = "";
        private string cl_13_cl = "";
        #endregion

        #region 锥顶
        private double th = 6, c = 20, a = 15;
        private double d_jg_waishen = 461;
        private double d_jg = 1510;
        private string guandingDN = "100-A";
        private double SR = 6500;
        #endregion
        #region 加强圈
        private string jjqheight = "";
        private string jjqcl = "";
        private string jjqxs = "";
        private int jjqlx = 1;
        #endregion
        #region 加强环
        private double thickness = 20;
        private double t1 = 6300;
        private double t2 = 6700;
        private string jjhcl = "";
        #endregion
        private string lccl = "钢材";
        public double 直裙座内直径 = 6500;
        public double 裙座筒体高度 = 1525;
        public double 裙座筒体的厚度 = 50;
        public double 接地板个数 = 2;
        public string 排气管的类型 = "φ90×4";
        public double 排气管的长度 = 80;
        public double 排气管个数 = 4;
        public double 罐壁板顶到包边角钢上端面距离 = 20;
        public double 筋板厚度 = 12;
        public double 螺栓座的内直径;
        public double 螺栓座的外直径;
        public double 螺栓座的厚度;
        public double 裙座筒体的大端直径=0;
        public double 裙座筒体的小端直径=0;
        #endregion
        public string 料仓材料
        {
            get
            {
                return lccl;
            }
            set
            {
                lccl = value;
            }
        }
        public string 漏斗DN
        {
            get
            {
                return loudouDN;
            }
            set
            {
                loudouDN = value;
                // DataDB must be set before this setter runs; when the 系列 has a row, its 钢管外径
                // replaces 漏斗外直径, otherwise the old diameter stays.
                DBDataDataSet.法兰Row r = DataDB.法兰.FindBy系列(loudouDN);
                if (r != null)
                {
                    sD = r.钢管外径;
                }
            }
        }
        private double 漏斗外直径
        {
            get
            {
                return sD;
            }
            set
            {
                sD = value;
            }
        }
        public double 过渡段半径
        {
            get
            {
                return sr;
            }
            set
            {
                sr = value;
            }
        }
        public double 顶角
        {
            get
            {
                return angle;
            }
            set
            {
                angle = value;
            }
        }
        public double 直边段长度
        {
            get
            {
                return zbdlength;
            }
            set
            {
                zbdlength = value;
            }
        }
        public double 地脚螺栓高度
        {
            get
            {
                return djlsHeight;
            }
            set
            {
                djlsHeight = value;
            }
        }
        public double 地脚螺栓中心直径
        {
            get
            {
                return djdia;
            }
            set
            {
                djdia = value;
            }
        }
        public int 地脚螺栓个数
        {
            get
            {
                return djcount;
            }
            set
            {
                djcount = value;
            }
        }
        public double 中心开孔内直径
        {
            get
            {
                return nzxdia;
            }
            set
            {
                nzxdia = value;
            }
        }
        public double 中心开孔外直径
        {
            get
            {
                return wzxdia;
            }
            set
            {
                wzxdia = value;
            }
        }
        public double 法兰中心圆直径
        {
            get
            {
                return nfldia;
            }
            set
            {
                nfldia = value;
            }
        }
        public double 法兰外直径
        {
            get
            {
                return wfldia;
            }
            set
            {
                wfldia = value;
            }
        }
        public int 纵向筋个数
        {
            get
            {
                return zongJcount;
            }
            set
            {
                zongJcount = value;
            }
        }
        public string 纵筋形式
        {
            get
            {
                return zongJXS;
            }
            set
            {
                zongJXS = value;
            }
        }
        public string 纵筋材料
        {
            get
            {
                return zongJCL;
            }
            set
            {
                zongJCL = value;
            }
        }
        public double 环向筋中心圆直径
        {
            get
            {
                return huanxiangjinrad;
            }
            set
            {
                huanxiangjinrad = value;
            }
        }
        public string 环筋形式
        {
            get
            {
                return huanJXS;
            }
            set
            {
                huanJXS = value;
            }
        }
        public string 环筋材料
        {
            get
            {
                return huanJCL;
            }
            set
            {
                huanJCL = value;
            }
        }
        public int 吊耳个数
        {
            get
            {
                return diaoercount;
            }
            set
            {
                diaoercount = value;
            }
        }
        public double 吊耳单重
        {
            get
            {
                return diaoerweight;
            }
            set
            {
                diaoerweight = value;
            }
        }
        public string 纵筋编号
        {
            get
            {
                return zjbh;
            }
            set
            {
                zjbh = value;
            }
        }
        public string 环筋编号
        {
            get
            {
                return hjbh;
            }
            set
            {
                hjbh = value;
            }
        }
        public string 吊耳编号
        {
            get
            {
                return debh;
            }
            set
            {
                debh = value;
            }
        }
        #region 筋板横向筋属性
        public double 纵向筋到中心线距离
        {
            get
            {
                return L_b1;
            }
            set
            {
                L_b1 = value;
            }
        }
        public double 中心线同侧纵向筋间距离
        {
            get
            {
                return L_b2;
            }
            set
            {
                L_b2 = value;
            }
        }
        public double 横向筋到中心线距离
        {
            get
            {
                return L_c1;
            }
            set
            {
                L_c1 = value;
            }
        }
        public double 中心线同侧横向筋间距离
        {
            get
            {
                return L_c2;
            }
            set
            {
                L_c2 = value;
            }
        }
        /// <summary>
        /// 横向筋
        /// </summary>
        public string 横向筋形式
        {
            get
            {
                return cl_13_xs;
            }
            set
            {
                cl_13_xs = value;
            }
        }
        public string 横向筋材料
        {
            get
            {
                return cl_13_cl;
            }
            set
            {
                cl_13_cl = value;
            }
        }
        #endregion
        #region 罐顶属性
        public double 罐顶厚度
        {
            get
            {
                return th;
            }
            set
            {
                th = value;
            }
        }
        public double 罐顶到罐壁距离
        {
            get
            {
                return c;
            }
            set
            {
                c = value;
            }
        }
        public double 罐顶锥升角
        {
            get
            {
                return a;
            }
            set
            {
                a = value;
            }
        }
        public double 罐顶中心接管外伸
        {
            get
            {
                return d_jg_waishen;
            }
            set
            {
                d_jg_waishen = value;
            }
        }
        public string 罐顶中心接管DN
        {
            get
            {
                return guandingDN;
            }
            set
            {
                guandingDN = value;
                // As with 漏斗DN: a found row updates 罐顶中心接管外直径 from 钢管外径, and a missing one leaves
                // it unchanged.
                DBDataDataSet.法兰Row r = DataDB.法兰.FindBy系列(guandingDN);
                if (r != null)
                {
                    d_jg = r.钢管外径;
                }
            }
        }
        public double 罐顶曲率半径
        {
            get
            {
                return SR;
            }
            set
            {
                SR = value;
            }
        }
        private double 罐顶中心接管外直径
        {
            get
            {
                return d_jg;
            }
            set
            {
                d_jg = value;
            }
        }
        #endregion
        #region 加强圈属性
        /// <summary>
        /// 加强圈高度
        /// </summary>
        public string 加强圈高度
        {
            get
            {
                return jjqheight;
            }
            set
            {
                jjqheight = value;
            }
        }
        /// <summary>
        /// 加强圈材料
        /// </summary>
        public string 加强圈材料
        {
            get
            {
                return jjqcl;
            }
            set
            {
                jjqcl = value;
            }
        }
        /// <summary>
        /// 加强圈型钢形式
        /// </summary>
        public string 加强圈形式
        {
            get
            {
                return jjqxs;
            }
            set
            {
                jjqxs = value;
            }
        }
        /// <summary>
        /// 加强圈类型
        /// </summary>
        public int 加强圈类型
        {
            get
            {
                return jjqlx;
            }
            set
            {
                jjqlx = value;
            }
        }
        #endregion
        #region 加强环属性
        public double 加强环厚度
        {
            get
            {
                return thickness;
            }
            set
            {
                thickness = value;
            }
        }
        public double 加强环内直径
        {
            get
            {
                return t1;
            }
            set
            {
                t1 = value;
            }
        }
        public double 加强环外直径
        {
            get
            {
                return t2;
            }
            set
            {
                t2 = value;
            }
        }
        public string 加强环材料
        {
            get
            {
                return jjhcl;
            }
            set
            {
                jjhcl = value;
            }
        }
        #endregion
        /// <summary>
        /// 料仓密度
        /// </summary>
        /// <returns></returns>
        private double GetMiDu()
        {
            // 7850 only when 料仓材料 is exactly "钢材"; any other value gives 2700.
            double midu;
            midu = 7850;
            if (lccl != "钢材")
            {
                midu = 2700;
            }
            return midu;
        }
        /// <summary>
        /// Runs from the OPClass constructor and can be called again after deserialization to
        /// restore calYT and basePoint.
        /// </summary>
        public override void InitData()
        {
            base.InitData();
            basePoint = new gPoint(207.53, 677.57);
        }
        protected override void DocumentChanged()
        {
            base.DocumentChanged();
        }
        protected override void UpdateHandleData()
        {
            // The base call clears 参数值; no extra assignments are added here.
            base.UpdateHandleData();
        }

        protected override void UpdateFigures()
        {
            base.UpdateFigures();
        }
        private string pathName = "";
        public string 路径
        {
            get
            {
                return pathName;
            }
            set
            {
                // A new path invalidates the cached data sets of xt01, xt02 and xt03, whose files
                // come from the path's folder; other blocks come from the common folder and stay
                // cached. The loop runs backwards so RemoveAt does not skip the following entry.
                // Setting the same path again keeps the cache.
                if (pathName != value)
                {
                    pathName = value;
                    for (int i = paramList.Count - 1; i >= 0; i--)
                    {
                        if (paramList[i].DataSetName == "xt01" ||
                            paramList[i].DataSetName == "xt02" ||
                            paramList[i].DataSetName == "xt03")
                        {
                            paramList.RemoveAt(i);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Block names separated by ';' with empty entries ignored, so "xt01;;gb1;" names two
        /// blocks.
        /// </summary>
        private string blockNames = "";
        /// <summary>
        /// Data sets cached by DataSetName, so changes to a block's parameters persist across
        /// refreshes until 路径 changes.
        /// </summary>
        private List<可计算哑图数据> paramList = new List<可计算哑图数据>();
        public string 所用的块
        {
            get
            {
                return blockNames;
            }
            set
            {
                blockNames = value;
            }
        }
        /// <summary>
        /// After the base load, the block files are copied and inserted, then the form receives
        /// this object, the path and the block list. 窗体 must be a frmXiangTuChild, since for any
        /// other form the as-cast gives null and the assignment throws; a document must exist too,
        /// since InsertAllBlocks uses it.
        /// </summary>
        public override void LoadDoc(string fName)
        {
            base.LoadDoc(fName);
            CopyBlock();
            InsertAllBlocks();
            (窗体 as frmXiangTuChild).COwner = this;
            (窗体 as frmXiangTuChild).路径 = pathName;
            (窗体 as frmXiangTuChild).所用的块 = blockNames;
        }

        /// <summary>
        /// Deletes Data\temp with its contents and recreates it, so each load starts from fresh
        /// copies. xt01, xt02 and xt03 come from 料仓图纸\&lt;路径&gt;, all other names from 料仓图纸\公共部分,
        /// each needing a .vdcl and a .ytd there. File.Copy runs without overwrite, so a name
        /// listed twice throws on its second copy. Data sets already in paramList are not reread.
        /// </summary>
        private void CopyBlock()
        {
            string tdir = Application.StartupPath + "\\Data\\temp\\";
            if (Directory.Exists(tdir))
            {
                Directory.Delete(tdir, true);
            }
            if (!Directory.Exists(tdir))
            {
                Directory.CreateDirectory(tdir);
            }
            string[] bNames = blockNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string n in bNames)
            {
                if (n == "xt01" || n == "xt02" || n == "xt03")
                {
                    File.Copy(Application.StartupPath + "\\Data\\料仓图纸\\" + pathName + "\\" + n + ".vdcl", tdir + n + ".vdcl");
                    File.Copy(Application.StartupPath + "\\Data\\料仓图纸\\" + pathName + "\\" + n + ".ytd", tdir + n + ".ytd");
                }
                else
                {
                    File.Copy(Application.StartupPath + "\\Data\\料仓图纸\\公共部分\\" + n + ".vdcl", tdir + n + ".vdcl");
                    File.Copy(Application.StartupPath + "\\Data\\料仓图纸\\公共部分\\" + n + ".ytd", tdir + n + ".ytd");
                }
            }
        }
        /// <summary>
        /// Lays blocks out in at most four rows of four, rows starting at y = 450, 310, 170 and 30,
        /// each at x = 30; names past the sixteenth are not inserted.
        /// </summary>
        private void InsertAllBlocks()
        {
            string[] bNames = blockNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            gPoint pt = new gPoint(30,450);
            for (int i = 0; i < 4; i++)
            {
                pt.y = 450 - i * 140;
                pt.x = 30;
                for (int j = 0; j < 4; j++)
                {
                    int index = i * 4 + j;
                    if (index >= bNames.Length)
                    {
                        // break leaves only the inner loop; any later rows start and stop at once.
                        break;
                    }
                    string fName = Application.StartupPath + "\\Data\\temp\\" + bNames[index] + ".vdcl";
                    // Evaluated and saved before AddFromFile, so the block definition is loaded
                    // with its computed texts.
                    UpdateBlockContent(bNames[index]);
                    vdInsert ins = new vdInsert();
                    ins.SetUnRegisterDocument(document);
                    ins.InitializeProperties();
                    ins.setDocumentDefaults();
                    vdBlock blk= document.Blocks.AddFromFile(fName, true);
                    ins.Block = blk;
                    Box box=blk.BoundingBox();
                    // Shifts so the block's left edge, not its base point, sits at pt.x, then
                    // advances past its width plus a 30-unit gap: with pt.x = 30, Min.x = -10 and
                    // Width = 100, the insert goes at 40 and the next block starts at 40 - 10 +
                    // 100 + 30 = 160.
                    pt.x -= box.Min.x;
                    ins.InsertionPoint = pt;
                    pt.x += box.Min.x + box.Width + 30;
                    document.ActiveLayOut.Entities.AddItem(ins);
                }
            }
        }
        public void ReUpdate()
        {
            RefreshBlock();
        }
        /// <summary>
        /// Re-evaluates every listed block, including any past the sixteen InsertAllBlocks places,
        /// and loads each again with AddFromFile; no inserts are added, only the definitions and a
        /// redraw.
        /// </summary>
        private void RefreshBlock()
        {
            string[] bNames = blockNames.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < bNames.Length; i++)
            {
                string fName = Application.StartupPath + "\\Data\\temp\\" + bNames[i] + ".vdcl";
                UpdateBlockContent(bNames[i]);
                document.Blocks.AddFromFile(fName, true);
            }
            document.Redraw(false);
        }

        /// <summary>
        /// Returns the cached data set for blkName, or reads Data\temp\&lt;name&gt;.ytd, names it
        /// and caches it; CopyBlock must have placed that file first.
        /// </summary>
        public 可计算哑图数据 GetParamByBlockName(string blkName)
        {
            foreach (可计算哑图数据 p in paramList)
            {
                if (p.DataSetName == blkName)
                {
                    return p;
                }
            }
            string tdir = Application.StartupPath + "\\Data\\temp\\";
            可计算哑图数据 ndata = new 可计算哑图数据();
            if (blkName == "xt01" || blkName == "xt02" || blkName == "xt03")
            {
                ndata.ReadXml(tdir + blkName + ".ytd");
            }
            else
            {
                ndata.ReadXml(tdir + blkName + ".ytd");
            }
            ndata.DataSetName = blkName;
            paramList.Add(ndata);
            return ndata;
        }
        /// <summary>
        /// Opens the temp block file in its own document component, evaluates it with the block's
        /// data set and saves the result over the same file, which AddFromFile then loads. 参数值 is
        /// left as is, so the extra assignments from the last update apply to blocks as well.
        /// </summary>
        private void UpdateBlockContent(string blkName)
        {
            string fName = Application.StartupPath + "\\Data\\temp\\" + blkName + ".vdcl";
            vdDocumentComponent tdoc = new vdDocumentComponent();
            tdoc.Document.Open(fName);
            // The calculator is lent to the block and then given back the drawing's own document
            // and data.
            vdDocument doc = calYT.Document;
            可计算哑图数据 data = calYT.HDataSet;
            calYT.HDataSet = GetParamByBlockName(blkName);
            calYT.Document = tdoc.Document;
            calYT.Update();
            tdoc.Document.SaveAs(fName);
            tdoc.Dispose();
            calYT.HDataSet = data;
            calYT.Document = doc;
        }
    }
}
