using System;
using System.Data;
using System.Windows.Forms;

namespace 自定义实体
{
    /// <summary>
    /// Lists the 法兰数据 rows of Data\DBData.xml. After OK, 当前法兰参数 is the chosen row (null
    /// when no row is selected); Cancel leaves it null.
    /// </summary>
    public partial class frmSelFL : Form
    {
        数据结构.DBDataDataSet dataDB = new 数据结构.DBDataDataSet();
        数据结构.DBDataDataSet.法兰数据Row currentRow = null;

        public frmSelFL()
        {
            InitializeComponent();
            dataDB.ReadXml(Application.StartupPath + "\\Data\\DBData.xml");
            gridFL.DataSource = dataDB.法兰数据;
        }

        /// <summary>
        /// The list opens with no row chosen, so OK without a pick changes nothing.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            gridFL.ClearSelection();
        }

        public 数据结构.DBDataDataSet.法兰数据Row 当前法兰参数
        {
            get { return currentRow; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            currentRow = null;
            if (gridFL.SelectedRows.Count != 0)
            {
                DataRowView view = gridFL.SelectedRows[0].DataBoundItem as DataRowView;
                if (view != null)
                {
                    currentRow = view.Row as 数据结构.DBDataDataSet.法兰数据Row;
                }
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
