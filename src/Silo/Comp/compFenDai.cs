/*
 * Edits a list of bands in a four-column list view showing label, height, thickness and material.
 * Rows are loaded from the string list assigned to 分带, then added, edited or deleted through
 * frmFenDai dialogs. Changes reach that same list only when UpdateFenDai is called. The material
 * choices offered in each dialog come from 材料列表, which callers fill beforehand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace 料仓.Comp
{
    public partial class compFenDai : UserControl
    {
        private List<string> fendai;

        public compFenDai()
        {
            InitializeComponent();
        }
        
        public List<string> 分带
        {
            get { return fendai; }
            set
            {
                fendai = value;
                // A null assignment is stored but leaves the rows already shown unchanged.
                if (fendai != null)
                {
                    lvGuanBiFD.Items.Clear();
                    自定义实体.FDInfo info = default(自定义实体.FDInfo);
                    for (int i = 0; i < fendai.Count; i++)
                    {
                        info.Content = fendai[i];
                        // Rows are labelled by position, so the third string becomes 第3带分带.
                        ListViewItem item = lvGuanBiFD.Items.Add("第" + (i + 1) + "带分带");
                        item.SubItems.Add(info.Height.ToString());
                        item.SubItems.Add(info.Thickness.ToString());
                        item.SubItems.Add(info.CaiLiao);
                    }
                }
            }
        }
        /// <summary>
        /// There is no setter, so callers add materials to the returned list, and each dialog is
        /// given its current contents.
        /// </summary>
        List<string> cailiaoList = new List<string>();//材料清单
        public List<string> 材料列表 
        {
            get { return cailiaoList; }
        }

        private void btnFDAdd_Click(object sender, EventArgs e)
        {
            using (frmFenDai frm = new frmFenDai())
            {
                // Proposes the next number, so with 2 rows the new band is numbered 3.
                frm.Index = (lvGuanBiFD.Items.Count + 1).ToString();
                foreach (string item in cailiaoList)
                    frm.材料组.Add(item);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ListViewItem item = lvGuanBiFD.Items.Add(frm.Index);
                    item.SubItems.Add(frm.高度);
                    item.SubItems.Add(frm.厚度);
                    item.SubItems.Add(frm.材料);
                    item.Selected = true;
                }
            }
        }

        private void btnFdEdit_Click(object sender, EventArgs e)
        {
            if (lvGuanBiFD.SelectedItems.Count == 0)
                return;

            using (frmFenDai frm = new frmFenDai())
            {
                foreach (string item in cailiaoList)
                    frm.材料组.Add(item);

                ListViewItem selected = lvGuanBiFD.SelectedItems[0];
                frm.Index = (selected.Index + 1).ToString();
                frm.高度 = selected.SubItems[1].Text;
                frm.厚度 = selected.SubItems[2].Text;
                frm.材料 = selected.SubItems[3].Text;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    selected.SubItems[1].Text = frm.高度;
                    selected.SubItems[2].Text = frm.厚度;
                    selected.SubItems[3].Text = frm.材料;
                }
            }
        }

        private void btnFDDel_Click(object sender, EventArgs e)
        {
            if (lvGuanBiFD.SelectedItems.Count == 0)
                return;

            if (MessageBox.Show("你确定要删除[" + lvGuanBiFD.SelectedItems[0].SubItems[0].Text + "]吗？", "删除确认",
                MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                // Relabels the rows after the selected one while its Index is still valid.
                // Deleting row 2 of 4 turns rows 3 and 4 into 第2带分带 and 第3带分带.
                for (int i = lvGuanBiFD.SelectedItems[0].Index + 1; i < lvGuanBiFD.Items.Count; i++)
                {
                    lvGuanBiFD.Items[i].Text = "第" + i + "带分带";
                }
                lvGuanBiFD.SelectedItems[0].Remove();
            }
        }
        /// <summary>
        /// Empties and refills the list last assigned to 分带, so the caller's reference sees the
        /// edits. Each row becomes height;thickness;material, and the label column is dropped.
        /// </summary>
        public void UpdateFenDai()
        {
            fendai.Clear();
            foreach (ListViewItem item in lvGuanBiFD.Items)
            {
                fendai.Add(item.SubItems[1].Text + ";" + item.SubItems[2].Text + ";"+item.SubItems[3].Text);
            }
        }
    }
}
