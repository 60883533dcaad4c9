/*
 * Bundles the three drawings, 料仓总图, 料仓详图 and 料仓接管图, which are created together and driven
 * together: InitData, Update and CloseForm each call them in the order zongtu, xiangtu, jieguan.
 * The global-setting properties read and write zongtu only, and DataDB reaches zongtu and jieguan
 * but not xiangtu.
 */
namespace 自定义实体 {
    using System;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.vdPrimaries;

    using VectorDraw.Geometry;

    using VectorDraw.Professional.Constants;
    using VectorDraw.Professional.Control;
    using 数据结构;
    using VectorDraw.Serialize;

    /// <summary>
    /// With [Serializable], the three drawing fields are serialized along with this object, so
    /// their types must be serializable as well.
    /// </summary>
    [Serializable]
    public class 料仓图纸 {
        料仓总图 zongtu;
        料仓详图 xiangtu;
        料仓接管图 jieguan;


        /// <summary>
        /// Seeds starting data: five 筒体分带 and three 料斗分带 strings, each with three ';'-separated
        /// fields, plus two 管口, A1 at 罐顶 and A2 at 料斗, whose 公称尺寸 come from zongtu's 罐顶中心接管DN and
        /// 漏斗DN.
        /// </summary>
        public 料仓图纸() {
            zongtu = new 料仓总图();
            zongtu.筒体分带.Add("1000;20;aaaa");
            zongtu.筒体分带.Add("2000;20;aaaa");
            zongtu.筒体分带.Add("4000;20;aaaa");
            zongtu.筒体分带.Add("3000;20;aaaa");
            zongtu.筒体分带.Add("1000;20;aaaa");
            zongtu.料斗分带.Add("1100;20;aaaa");
            zongtu.料斗分带.Add("1000;20;aaaa");
            zongtu.料斗分带.Add("578.460969082653;20;aaaa");
            管口 tmp = new 管口();
            tmp.符号 = "A1";
            tmp.距离 = 0;
            tmp.方位角 = 0;
            tmp.公称尺寸 = zongtu.罐顶中心接管DN;
            tmp.位置 = "罐顶";
            tmp.用途 = "进料口";
            zongtu.管口组.Add(tmp);
            tmp = new 管口();
            tmp.符号 = "A2";
            tmp.距离 = 0;
            tmp.方位角 = 0;
            tmp.公称尺寸 = zongtu.漏斗DN;
            tmp.位置 = "料斗";
            tmp.用途 = "出料口";
            zongtu.管口组.Add(tmp);

            xiangtu = new 料仓详图();
            jieguan = new 料仓接管图();
        }

        public 料仓总图 总图 { get { return zongtu; } }
        public 料仓详图 详图 { get { return xiangtu; } }
        public 料仓接管图 接管 { get { return jieguan; } }
        /// <summary>
        /// Write-only; the same data set is handed to both drawings that take one.
        /// </summary>
        public DBDataDataSet DataDB { set { zongtu.DataDB = value; jieguan.DataDB = value; } }
        #region 全局设置属性
        public double 筒体内径 {
            get { return zongtu.罐内直径; }
            set { zongtu.罐内直径 = value; }
        }

        public double 料斗锥顶角 {
            get { return zongtu.顶角; }
            set { zongtu.顶角 = value; }
        }

        public double 过渡段半径 {
            get { return zongtu.过渡段半径; }
            set { zongtu.过渡段半径 = value; }
        }

        #endregion

        public void InitData() {
            zongtu.InitData();
            xiangtu.InitData();
            jieguan.InitData();
        }

        /// <summary>
        /// A form whose IsDisposed is already true is skipped, so calling this when some windows
        /// were closed earlier does not close them again.
        /// </summary>
        public void CloseForm() {
            if (!zongtu.窗体.IsDisposed) {
                zongtu.窗体.Close();
            }
            if (!xiangtu.窗体.IsDisposed) {
                xiangtu.窗体.Close();
            }
            if (!jieguan.窗体.IsDisposed) {
                jieguan.窗体.Close();
            }
        }

        public void Update() {
            zongtu.Update();
            xiangtu.Update();
            jieguan.Update();
        }
    }
}
