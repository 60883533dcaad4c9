/*
 * Child drawing window that edits the parameters of inserted blocks whose names start with "xt".
 * Selecting such an insert by grips loads its parameter rows from the owning 料仓详图 into gridParam;
 * cell edits write back into those row objects, and the refresh button asks the owner to rebuild
 * the drawing. COwner must be set before a grip selection or a refresh happens.
 */
namespace 自定义实体 {
    using System;
    using System.Windows.Forms;
    using VectorDraw.Professional.vdCollections;
    using VectorDraw.Professional.vdFigures;
    using VectorDraw.Professional.vdPrimaries;
    using VectorDraw.Professional.vdObjects;
    using VectorDraw.Professional.Constants;
    using 数据结构;
    using VectorDraw.Serialize;

    public partial class frmXiangTuChild : frmChild {
        private string pathName = "";
        private string blockNames = "";
        private string[] blockList;
        /// <summary>
        /// Guards against re-entry, because the grip handler changes the grip selection itself and
        /// then redraws.
        /// </summary>
        private bool fire = true;
        private 料仓详图 cowner;

        public frmXiangTuChild() {
            InitializeComponent();
            vdraw.EnableAutoGripOn = true;
        }
        public string 路径 {
            set {
                pathName = value;
            }
        }

        public string 所用的块 {
            set {
                blockNames = value;
                // Splits on ';' and drops empty pieces, e.g. "a;;b;" gives ["a", "b"].
                blockList = blockNames.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        public 料仓详图 COwner {
            set {
                cowner = value;
            }
        }

        private void vdraw_GripSelectionModified(object sender, vdLayout layout, vdSelection gripSelection) {
            #region 通过gridParam控制块的变化
            if (!fire)
                return;
            fire = false;
            // Keeps only the last gripped figure, so one block is edited at a time; with three
            // figures gripped, only the third stays selected.
            if (gripSelection != null && gripSelection.Count != 0) {
                vdFigure vdf = gripSelection[gripSelection.Count - 1];
                gripSelection.RemoveAll();
               gripSelection.AddItem(vdf, true);
            }
            if (gripSelection != null && gripSelection.Count == 1 && gripSelection[0] is vdInsert && (gripSelection[0] as vdInsert).Block.Name.StartsWith("xt")) {
                string blockname = (gripSelection[0] as vdInsert).Block.Name;
                可计算哑图数据 p = cowner.GetParamByBlockName(blockname);
                gridParam.Enabled = true;
                // Row 0 is the header, so parameters start at row 1, which must exist even after
                // a block with no parameters trimmed the grid to the header.
                int cnt = 1;
                gridParam.Rows.Count = cnt + 1;
                // The count is kept one row ahead of the write position and trimmed at the end.
                // Example: three parameters fill rows 1 to 3, the count reaches 5, and the final
                // trim sets it to 4 (header plus three rows); with no parameters it ends at 1, the
                // header only.
                foreach (可计算哑图数据.ParamsTableRow row in p.ParamsTable) {
                    gridParam.Rows[cnt][1] = row.ParamName;
                    gridParam.Rows[cnt][2] = row.ParamValue;
                    gridParam.Rows[cnt][3] = row.ParamDesc;
                    // Keeps the table row on the grid row so gridParam_AfterEdit can write the
                    // edited value back.
                    gridParam.Rows[cnt].UserData = row; 
                    cnt++;
                    gridParam.Rows.Count = cnt + 1;
                }
                gridParam.Rows.Count = cnt;
                lblockname.Text = "块名：" + blockname;
            } else {
                gridParam.Enabled = false;
                // With no single "xt" insert selected, the grid is reset to one blank row and
                // disabled.
                gridParam.Rows.Count = 2;            
                gridParam.Rows[1][1] = ""; 
                gridParam.Rows[1][2] = ""; 
                gridParam.Rows[1][3] = "";
                lblockname.Text = "块名：";
            }
             vdraw.ActiveDocument.Redraw(false);
            fire = true;
            #endregion 
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            // FinishEditing commits a cell still being edited, which raises AfterEdit, so the
            // value is in its table row before ReUpdate rebuilds.
            gridParam.FinishEditing();
            cowner.ReUpdate();
        }

        private void gridParam_AfterEdit(object sender, C1.Win.C1FlexGrid.RowColEventArgs e) {
            可计算哑图数据.ParamsTableRow row = gridParam.Rows[e.Row].UserData as 可计算哑图数据.ParamsTableRow;
            // Stores the cell's text as the parameter value; the drawing changes only when the
            // refresh button calls ReUpdate.
            row.ParamValue = gridParam[e.Row, e.Col].ToString();
        }
    
    }
}
