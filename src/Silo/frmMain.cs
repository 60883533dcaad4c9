using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using 数据结构;
using 自定义实体;

namespace 料仓
{
    /// <summary>
    /// Main window: the three drawings of one 料仓图纸 as MDI children, and the parameter panel.
    /// </summary>
    public partial class frmMain : Form
    {
        private DBDataDataSet dataDB = new DBDataDataSet();
        private 料仓图纸 tuzhi;

        public frmMain()
        {
            InitializeComponent();
            dataDB.ReadXml(Application.StartupPath + "\\Data\\DBData.xml");
        }

        public 料仓图纸 图纸
        {
            get { return tuzhi; }
        }

        /// <summary>
        /// template is a general drawing (*.vdcl) under Data\料仓图纸\type\.
        /// </summary>
        public void 新建(string template)
        {
            template = template.Replace('/', '\\');
            if (tuzhi != null)
            {
                tuzhi.CloseForm();
            }
            tuzhi = new 料仓图纸();
            tuzhi.DataDB = dataDB;
            OpenForms();
            tuzhi.总图.LoadDoc(template);
            string[] parts = template.Split('\\');
            tuzhi.详图.路径 = parts[parts.Length - 2];
            string blocks = "xt01;xt02;xt03";
            foreach (string f in Directory.GetFiles(Application.StartupPath + "\\Data\\料仓图纸\\公共部分", "*.vdcl"))
            {
                blocks += ";" + Path.GetFileNameWithoutExtension(f);
            }
            tuzhi.详图.所用的块 = blocks;
            tuzhi.详图.LoadDoc(Application.StartupPath + "\\Data\\料仓图纸\\详图.vdcl");
            tuzhi.接管.LoadDoc(Application.StartupPath + "\\Data\\料仓图纸\\接管图.vdcl");
            FillPanel();
            tuzhi.Update();
            RedrawAll();
        }

        public void 保存(string fileName)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                new BinaryFormatter().Serialize(fs, tuzhi);
            }
        }

        /// <summary>
        /// Setting 窗体 reloads each drawing's remembered template, so DataDB and InitData come first.
        /// </summary>
        public void 打开(string fileName)
        {
            料仓图纸 loaded;
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                loaded = (料仓图纸)new BinaryFormatter().Deserialize(fs);
            }
            if (tuzhi != null)
            {
                tuzhi.CloseForm();
            }
            tuzhi = loaded;
            tuzhi.DataDB = dataDB;
            tuzhi.InitData();
            OpenForms();
            FillPanel();
            tuzhi.Update();
            RedrawAll();
        }

        private void OpenForms()
        {
            frmChild zongtu = new frmChild();
            zongtu.Text = "总图";
            frmXiangTuChild xiangtu = new frmXiangTuChild();
            xiangtu.Text = "详图";
            frmJieGuanChild jieguan = new frmJieGuanChild();
            jieguan.Text = "接管图";
            foreach (Form f in new Form[] { jieguan, xiangtu, zongtu })
            {
                f.MdiParent = this;
                f.Show();
            }
            tuzhi.总图.窗体 = zongtu;
            tuzhi.详图.窗体 = xiangtu;
            tuzhi.接管.窗体 = jieguan;
        }

        private void FillPanel()
        {
            propertyGrid.SelectedObject = tuzhi.总图;
            fdTongTi.分带 = tuzhi.总图.筒体分带;
            fdLiaoDou.分带 = tuzhi.总图.料斗分带;
            fdTongTi.材料列表.Clear();
            fdLiaoDou.材料列表.Clear();
            System.Data.DataTable table = tuzhi.总图.料仓材料 == "钢材" ? (System.Data.DataTable)dataDB.钢材料 : dataDB.铝材料;
            foreach (System.Data.DataRow r in table.Rows)
            {
                fdTongTi.材料列表.Add(r["材料名称"].ToString());
                fdLiaoDou.材料列表.Add(r["材料名称"].ToString());
            }
            dingST.俯视图 = tuzhi.总图;
            dingST.FillCLXS(dataDB, tuzhi.总图.料仓材料);
        }

        private void RedrawAll()
        {
            foreach (Form f in MdiChildren)
            {
                (f as frmChild).vdraw.Redraw();
            }
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (tuzhi == null)
            {
                return;
            }
            dingST.SaveData();
            fdTongTi.UpdateFenDai();
            fdLiaoDou.UpdateFenDai();
            tuzhi.Update();
            propertyGrid.Refresh();
            RedrawAll();
        }

        private void mnuNew_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "总图模板 (*.vdcl)|*.vdcl";
                dlg.InitialDirectory = Application.StartupPath + "\\Data\\料仓图纸";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    新建(dlg.FileName);
                }
            }
        }

        private void mnuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "料仓图纸 (*.lc)|*.lc";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    打开(dlg.FileName);
                }
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            if (tuzhi == null)
            {
                return;
            }
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = "料仓图纸 (*.lc)|*.lc";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    保存(dlg.FileName);
                }
            }
        }

        private void mnuPreview_Click(object sender, EventArgs e)
        {
            frmChild child = ActiveMdiChild as frmChild;
            if (child != null)
            {
                PrintPreviwShow.Show(child.vdraw.ActiveDocument);
            }
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Until a set is open the top view's boxes are empty and refuse validation; the window
        /// closes anyway.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (tuzhi == null)
            {
                e.Cancel = false;
            }
            base.OnFormClosing(e);
        }

        private void mnuLayers_Click(object sender, EventArgs e)
        {
            using (frmLayersSet frm = new frmLayersSet())
            {
                frm.ShowDialog();
            }
            ReloadAll();
        }

        private void mnuFontStyles_Click(object sender, EventArgs e)
        {
            using (frmFontStyleSet frm = new frmFontStyleSet())
            {
                frm.ShowDialog();
            }
            ReloadAll();
        }

        /// <summary>
        /// Reopens each template so that the saved layer and text style settings show.
        /// </summary>
        private void ReloadAll()
        {
            if (tuzhi == null)
            {
                return;
            }
            tuzhi.总图.LoadDoc();
            tuzhi.详图.LoadDoc();
            tuzhi.接管.LoadDoc();
            tuzhi.Update();
            RedrawAll();
        }
    }
}
