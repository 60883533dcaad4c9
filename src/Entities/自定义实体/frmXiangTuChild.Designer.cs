namespace 自定义实体 {
    partial class frmXiangTuChild {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmXiangTuChild));
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridParam = new C1.Win.C1FlexGrid.C1FlexGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblockname = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParam)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vdraw
            // 
            this.vdraw.Location = new System.Drawing.Point(225, 0);
            this.vdraw.Size = new System.Drawing.Size(572, 489);
            this.vdraw.GripSelectionModified += new VectorDraw.Professional.Control.GripSelectionModifiedEventHandler(this.vdraw_GripSelectionModified);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridParam);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(222, 489);
            this.panel1.TabIndex = 1;
            // 
            // gridParam
            // 
            this.gridParam.ColumnInfo = resources.GetString("gridParam.ColumnInfo");
            this.gridParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridParam.Enabled = false;
            this.gridParam.ExtendLastCol = true;
            this.gridParam.Location = new System.Drawing.Point(0, 28);
            this.gridParam.Name = "gridParam";
            this.gridParam.Rows.Count = 2;
            this.gridParam.Rows.DefaultSize = 18;
            this.gridParam.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.gridParam.ShowSort = false;
            this.gridParam.Size = new System.Drawing.Size(222, 436);
            this.gridParam.StyleInfo = resources.GetString("gridParam.StyleInfo");
            this.gridParam.TabIndex = 7;
            this.gridParam.AfterEdit += new C1.Win.C1FlexGrid.RowColEventHandler(this.gridParam_AfterEdit);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh});
            this.toolStrip1.Location = new System.Drawing.Point(0, 464);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(222, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(57, 22);
            this.btnRefresh.Text = "更新图形";
            this.btnRefresh.ToolTipText = "根据修改的参数更新图形";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(222, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 489);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblockname);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(222, 28);
            this.panel2.TabIndex = 8;
            // 
            // lblockname
            // 
            this.lblockname.AutoSize = true;
            this.lblockname.Location = new System.Drawing.Point(18, 8);
            this.lblockname.Name = "lblockname";
            this.lblockname.Size = new System.Drawing.Size(41, 12);
            this.lblockname.TabIndex = 0;
            this.lblockname.Text = "块名：";
            // 
            // frmXiangTuChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(797, 489);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Name = "frmXiangTuChild";
            this.Text = "详图";
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.splitter1, 0);
            this.Controls.SetChildIndex(this.vdraw, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridParam)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private C1.Win.C1FlexGrid.C1FlexGrid gridParam;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblockname;
    }
}
