/*
 * A user control that edits the top-view parameters of a 料仓总图 object. Assigning 俯视图 copies the
 * object's values into the text and combo boxes, and SaveData parses the box contents back onto
 * the same object. FillCLXS fills the material and form drop-down lists from a DBDataDataSet,
 * choosing the steel or aluminium material table by a type string. Validating handlers hold focus
 * in a box until its text parses as a double or an int, which the Parse calls in SaveData depend
 * on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using 数据结构;
using 自定义实体;

namespace 料仓
{
    public partial class LCDingST : UserControl
    {
        public LCDingST()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SaveData writes the box values back to the object stored here.
        /// </summary>
        private 料仓总图 topView;

        public 料仓总图 俯视图
        {
            get
            {
                return topView;
            }
            set
            {
                // A null value is stored but leaves the boxes as they were, and SaveData then does
                // nothing.
                topView = value;
                if (topView != null)
                    InitData();
            }
        }

        private void InitData()
        {
            // Numbers are shown with ToString in the current culture, which is the same culture
            // TryParse and Parse use when they read the text back.
            tbzhongxinkaikongneizhijing.Text = topView.中心开孔内直径.ToString();
            tbfalanzhongxinyuanzhijing.Text = topView.法兰中心圆直径.ToString();
            tbfalanwaizhijing.Text = topView.法兰外直径.ToString();
            tbdijiaoluoshuanzhongxinzhijing.Text = topView.地脚螺栓中心直径.ToString();
            tbzongjingeshu.Text = topView.纵向筋个数.ToString();
            tbhuanxiangjinzhongxinyuanzhijing.Text = topView.环向筋中心圆直径.ToString();
            tbdiaoergeshu.Text = topView.吊耳个数.ToString();
            tbdijiaoluoshuanluozhushu.Text = topView.地脚螺栓个数.ToString();
            tbdiaoerzhong.Text = topView.吊耳单重.ToString();

            tbzxjqsj.Text = topView.纵向筋起始角.ToString();

            // comboBox1 and comboBox2 hold the ring-rib material and form, tbJGXS and tbJGCL hold
            // the longitudinal ones, and tbcl_13_xs and tbcl_13_cl hold the transverse ones.
            tbJGXS.Text = topView.纵筋形式;
            tbJGCL.Text = topView.纵筋材料;
            comboBox1.Text = topView.环筋材料;
            comboBox2.Text = topView.环筋形式;
            tbL_b1.Text = topView.纵向筋到中心线距离.ToString();
            tbL_b2.Text = topView.中心线同侧纵向筋间距离.ToString();
            tbL_c1.Text = topView.横向筋到中心线距离.ToString();
            tbL_c2.Text = topView.中心线同侧横向筋间距离.ToString();
            tbcl_13_xs.Text = topView.横向筋形式;
            tbcl_13_cl.Text = topView.横向筋材料;
        }

        public void FillCLXS(DBDataDataSet dataDB, string ctype)
        {
            // Only the exact string "钢材" selects the 钢材料 table; any other value, including null,
            // selects 铝材料.
            if (ctype == "钢材")
            {
                comboBox1.Items.Clear();
                tbJGCL.Items.Clear();
                tbcl_13_cl.Items.Clear();
                // The same material names go into all three material combos, in row order, so the
                // three lists always match.
                foreach (DBDataDataSet.钢材料Row r in dataDB.钢材料.Rows)
                {
                    comboBox1.Items.Add(r.材料名称);
                    tbJGCL.Items.Add(r.材料名称);
                    tbcl_13_cl.Items.Add(r.材料名称);
                }
            }
            else
            {
                comboBox1.Items.Clear();
                tbJGCL.Items.Clear();
                tbcl_13_cl.Items.Clear();
                foreach (DBDataDataSet.铝材料Row r in dataDB.铝材料.Rows)
                {
                    comboBox1.Items.Add(r.材料名称);
                    tbJGCL.Items.Add(r.材料名称);
                    tbcl_13_cl.Items.Add(r.材料名称);
                }
            }

            // The form lists are filled from 材料形式 whatever ctype is.
            tbJGXS.Items.Clear();
            comboBox2.Items.Clear();
            tbcl_13_xs.Items.Clear();
            foreach (DBDataDataSet.材料形式Row row in dataDB.材料形式.Rows)
            {
                tbJGXS.Items.Add(row.规格);
                comboBox2.Items.Add(row.规格);
                tbcl_13_xs.Items.Add(row.规格);
            }
        }

        /// <summary>
        /// Shared by the diameter, rib distance and weight boxes. Cancelling keeps focus in the box
        /// until its text parses as a double in the current culture; empty text fails too.
        /// </summary>
        private void tbDia_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            double v;
            if (!double.TryParse(t.Text, out v))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Used by the three count boxes. It cancels unless the text parses as an int, so decimal
        /// text such as "2.5" and empty text are both rejected.
        /// </summary>
        private void tbdiaoergeshu_Validating(object sender, CancelEventArgs e)
        {
            TextBox t = sender as TextBox;
            int v;
            if (!int.TryParse(t.Text, out v))
            {
                e.Cancel = true;
            }
        }

        public void SaveData()
        {
            // Each Parse throws if its box text does not parse. Properties assigned before that
            // point keep their new values.
            if (topView != null)
            {
                topView.中心开孔内直径 = double.Parse(this.tbzhongxinkaikongneizhijing.Text);
                topView.法兰中心圆直径 = double.Parse(this.tbfalanzhongxinyuanzhijing.Text);
                topView.法兰外直径 = double.Parse(this.tbfalanwaizhijing.Text);
                topView.环向筋中心圆直径 = double.Parse(this.tbhuanxiangjinzhongxinyuanzhijing.Text);
                topView.地脚螺栓中心直径 = double.Parse(this.tbdijiaoluoshuanzhongxinzhijing.Text);
                topView.吊耳个数 = int.Parse(this.tbdiaoergeshu.Text);
                topView.地脚螺栓个数 = int.Parse(this.tbdijiaoluoshuanluozhushu.Text);
                topView.纵向筋个数 = int.Parse(this.tbzongjingeshu.Text);

                topView.吊耳单重 = double.Parse(this.tbdiaoerzhong.Text);
                topView.环筋形式 = comboBox2.Text;
                topView.环筋材料 = comboBox1.Text;

                topView.纵筋形式 = this.tbJGXS.Text;
                topView.纵筋材料 = this.tbJGCL.Text;
                topView.纵向筋起始角 = double.Parse(this.tbzxjqsj.Text);
                topView.纵向筋到中心线距离 = double.Parse(this.tbL_b1.Text);
                topView.中心线同侧纵向筋间距离 = double.Parse(this.tbL_b2.Text);
                topView.横向筋到中心线距离 = double.Parse(this.tbL_c1.Text);
                topView.中心线同侧横向筋间距离 = double.Parse(this.tbL_c2.Text);
                topView.横向筋形式 = tbcl_13_xs.Text;
                topView.横向筋材料 = tbcl_13_cl.Text;
            }
        }
    }
}
