/*
 * Shows a drawing control next to a parameter grid and a property panel. SetParamGrid fills the
 * grid from a parameter table, preferring values already in the shared Hashtable. Cell edits are
 * written back into that Hashtable, and the refresh button calls the owner's Update before
 * redrawing. Gripping a supported figure shows an editing wrapper for it in the property panel.
 * Changes made there, or flange data chosen in a dialog, update the figure and redraw it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Serialize;
using VectorDraw.Professional.Constants;


namespace 自定义实体
{
    public partial class frmJieGuanChild : frmChild
    {
        /// <summary>
        /// Cleared while the grip handler changes the grip selection itself, so the handler does
        /// not re-enter.
        /// </summary>
        bool fire = true;
        /// <summary>
        /// The Hashtable passed to SetParamGrid. The form and the caller share the same object, so
        /// cell edits are visible to the owner.
        /// </summary>
        Hashtable values;

        OPClass ownerClass;
        #region 构造函数
        public frmJieGuanChild()
        {

            InitializeComponent();

            vdraw.EnableAutoGripOn = true;

            // The property panel stays hidden until a supported figure is gripped.
            this.splitContainer3.Panel2Collapsed = true;
        }

        public void SetParamGrid(Hashtable oData, 数据结构.可计算哑图数据.ParamsTableDataTable table, OPClass owner)
        {
            values = oData;
            ownerClass = owner;


            // Row 0 is not touched, and data starts at row 1. Columns 1 to 3 take name, value and
            // description.
            gridParam.Rows.Count = 2;
            gridParam.Rows[1][1] = "";
            gridParam.Rows[1][2] = "";
            gridParam.Rows[1][3] = "";


            int i = 1;

            foreach (数据结构.可计算哑图数据.ParamsTableRow row in table)
            {
                gridParam.Rows[i][1] = row.ParamName;
                if (oData.Contains(row.ParamName))
                {
                    gridParam.Rows[i][2] = oData[row.ParamName].ToString();
                }
                else
                {
                    gridParam.Rows[i][2] = row.ParamValue;
                }
                gridParam.Rows[i][3] = row.ParamDesc;
                i++;

                gridParam.Rows.Count = i + 1;
            }

            gridParam.Rows.Count = i;
        }
        #endregion

        private void vdraw_GripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection)
        {
            if (!fire) return;
            fire = false;

            // Keeps only the most recently gripped figure, so the property panel edits a single
            // object.
            if (gripSelection != null && gripSelection.Count > 0)
            {
                vdFigure fig = gripSelection[gripSelection.Count - 1];
                gripSelection.RemoveAll();
                gripSelection.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
            }
            if (gripSelection != null && gripSelection.Count == 1)
            {
                if (gripSelection[0] is ParamModal.接管把手 ||
                    gripSelection[0] is ParamModal.法兰 ||
                    gripSelection[0] is ParamModal.密封面 ||
                    gripSelection[0] is ParamModal.法兰盖 ||
                    gripSelection[0] is ParamModal.管体 ||
                    gripSelection[0] is ParamModal.Param接管)
                {
                    this.splitContainer3.Panel2Collapsed = false;
                    // The first type test that matches, in this order, picks the wrapper shown in
                    // the property panel.
                    if (gripSelection[0] is ParamModal.接管把手)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p把手(gripSelection[0] as ParamModal.接管把手);
                    }
                    else if (gripSelection[0] is ParamModal.法兰盖)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p法兰盖(gripSelection[0] as ParamModal.法兰盖);
                    }
                    else if (gripSelection[0] is ParamModal.密封面)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p密封面(gripSelection[0] as ParamModal.密封面);
                    }
                    else if (gripSelection[0] is ParamModal.法兰)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p法兰(gripSelection[0] as ParamModal.法兰);
                    }
                    else if (gripSelection[0] is ParamModal.管体)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p管体(gripSelection[0] as ParamModal.管体);
                    }
                    else if (gripSelection[0] is ParamModal.Param接管)
                    {
                        propertyGrid1.SelectedObject = new ParamModal.p接管(gripSelection[0] as ParamModal.Param接管);
                    }
                }
                else
                {
                    // Any other figure type is ungripped and the panel is hidden.
                    this.splitContainer3.Panel2Collapsed = true;
                    this.propertyGrid1.SelectedObject = null;
                    gripSelection.RemoveAll();
                }
            }
            else
            {
                this.splitContainer3.Panel2Collapsed = true;
                this.propertyGrid1.SelectedObject = null;
                gripSelection.RemoveAll();
            }

            vdraw.ActiveDocument.Redraw(false);

            fire = true;
        }

        private void toolStripButton15_Click(object sender, EventArgs e)
        {
            frmSelFL form = new frmSelFL();
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Copies the chosen flange row into whatever wrapper the property panel holds.
                // Then the panel is refreshed and the drawing is redrawn.
                SetFigProperty(propertyGrid1.SelectedObject, form.当前法兰参数);
                propertyGrid1.Refresh();
                vdraw.ActiveDocument.Redraw(true);
            }

            form.Dispose();
        }

        public void SetFigProperty(object opfig, 数据结构.DBDataDataSet.法兰数据Row cRow)
        {
            // A null row, or a wrapper of any other type, leaves everything unchanged.
            if (cRow != null)
            {
                if (opfig is ParamModal.p管体)
                {
                    ParamModal.p管体 pp = opfig as ParamModal.p管体;
                    pp.外直径 = cRow.jgdn;
                }
                if (opfig is ParamModal.p法兰)
                {
                    ParamModal.p法兰 pp = opfig as ParamModal.p法兰;
                    pp.外直径 = cRow.D;
                    pp.突台外径 = cRow.smalld;
                    pp.突台高度 = cRow.f1;
                    pp.内直径 = cRow.B;
                    pp.螺栓孔数 = cRow.n;
                    pp.螺栓DN = cRow.L;
                    pp.螺拴中心线直径 = cRow.K;
                    pp.厚度 = cRow.C;
                    pp.高度 = cRow.H;
                    pp.法兰颈大端 = cRow.BigN;
                }
                if (opfig is ParamModal.p密封面)
                {
                    ParamModal.p密封面 pp = opfig as ParamModal.p密封面;
                    pp.外直径 = cRow.D2;
                    pp.内直径 = cRow.D1;
                    pp.螺栓孔数 = cRow.n;
                    // The bolt value comes from L only when f1 is exactly 0, otherwise it is 0.
                    // With f1 = 0 and L = 18 it is 18; with f1 = 3 it is 0.
                    pp.螺栓DN = cRow.f1.Equals(0d) ? cRow.L : 0d;
                    pp.螺拴中心线直径 = cRow.K;
                    pp.厚度 = cRow.T;
                }
                if (opfig is ParamModal.p法兰盖)
                {
                    ParamModal.p法兰盖 pp = opfig as ParamModal.p法兰盖;
                    pp.外直径 = cRow.D;
                    pp.突台高度 = cRow.f1;
                    pp.内直径 = cRow.smalld;
                    pp.螺栓孔数 = cRow.n;
                    pp.螺栓DN = cRow.L;
                    pp.螺拴中心线直径 = cRow.K;
                    pp.厚度 = cRow.C;
                }
                if (opfig is ParamModal.p接管)
                {
                    ParamModal.p接管 pp = opfig as ParamModal.p接管;
                    pp.突台外径 = cRow.smalld;
                    pp.突台高度 = cRow.f1;
                    pp.螺栓孔直径 = cRow.L;
                    pp.螺栓孔数 = cRow.n;
                    pp.螺母中心线直径 = cRow.K;
                    pp.管外直径 = cRow.jgdn;

                    pp.法兰外径 = cRow.D;
                    pp.法兰内径 = cRow.B;
                    pp.法兰颈大端 = cRow.BigN;
                    pp.法兰厚度 = cRow.C;
                    pp.法兰高度 = cRow.H;

                    pp.垫片外径 = cRow.D2;
                    pp.垫片内径 = cRow.D1;
                    pp.垫片厚度 = cRow.T;
                }

            }
        }

        private void gridParam_AfterEdit(object sender, RowColEventArgs e)
        {
            // Column 1 gives the key and column 2 the value. The value is stored as a string
            // whatever type the entry held before.
            values[this.gridParam.Rows[e.Row][1].ToString()] = this.gridParam.Rows[e.Row][2].ToString();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Ends any open cell edit first, so AfterEdit has written that value into values
            // before the owner rebuilds.
            this.gridParam.FinishEditing();
            this.ownerClass.Update();
            vdraw.Redraw();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
           // Updates the first item of the document's last selection set, then redraws without
           // regenerating.
           vdraw.ActiveDocument.Selections[vdraw.ActiveDocument.Selections.Count - 1][0].Update();
            vdraw.ActiveDocument.Redraw(false);
        }
    }
}
