namespace 料仓.Comp {
    partial class compFenDai {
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.btnFDDel = new System.Windows.Forms.Button();
            this.btnFdEdit = new System.Windows.Forms.Button();
            this.btnFDAdd = new System.Windows.Forms.Button();
            this.lvGuanBiFD = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // btnFDDel
            // 
            this.btnFDDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFDDel.Location = new System.Drawing.Point(321, 210);
            this.btnFDDel.Name = "btnFDDel";
            this.btnFDDel.Size = new System.Drawing.Size(75, 23);
            this.btnFDDel.TabIndex = 7;
            this.btnFDDel.Text = "删除分带";
            this.btnFDDel.UseVisualStyleBackColor = true;
            this.btnFDDel.Click += new System.EventHandler(this.btnFDDel_Click);
            // 
            // btnFdEdit
            // 
            this.btnFdEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFdEdit.Location = new System.Drawing.Point(240, 210);
            this.btnFdEdit.Name = "btnFdEdit";
            this.btnFdEdit.Size = new System.Drawing.Size(75, 23);
            this.btnFdEdit.TabIndex = 6;
            this.btnFdEdit.Text = "修改分带";
            this.btnFdEdit.UseVisualStyleBackColor = true;
            this.btnFdEdit.Click += new System.EventHandler(this.btnFdEdit_Click);
            // 
            // btnFDAdd
            // 
            this.btnFDAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFDAdd.Location = new System.Drawing.Point(159, 210);
            this.btnFDAdd.Name = "btnFDAdd";
            this.btnFDAdd.Size = new System.Drawing.Size(75, 23);
            this.btnFDAdd.TabIndex = 5;
            this.btnFDAdd.Text = "增加分带";
            this.btnFDAdd.UseVisualStyleBackColor = true;
            this.btnFDAdd.Click += new System.EventHandler(this.btnFDAdd_Click);
            // 
            // lvGuanBiFD
            // 
            this.lvGuanBiFD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvGuanBiFD.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvGuanBiFD.FullRowSelect = true;
            this.lvGuanBiFD.HideSelection = false;
            this.lvGuanBiFD.Location = new System.Drawing.Point(3, 3);
            this.lvGuanBiFD.MultiSelect = false;
            this.lvGuanBiFD.Name = "lvGuanBiFD";
            this.lvGuanBiFD.Size = new System.Drawing.Size(395, 201);
            this.lvGuanBiFD.TabIndex = 4;
            this.lvGuanBiFD.UseCompatibleStateImageBehavior = false;
            this.lvGuanBiFD.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "分带";
            this.columnHeader1.Width = 98;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "高度";
            this.columnHeader2.Width = 74;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "厚度";
            this.columnHeader3.Width = 87;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "材料";
            this.columnHeader4.Width = 105;
            // 
            // compFenDai
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFDDel);
            this.Controls.Add(this.btnFdEdit);
            this.Controls.Add(this.btnFDAdd);
            this.Controls.Add(this.lvGuanBiFD);
            this.Name = "compFenDai";
            this.Size = new System.Drawing.Size(401, 240);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnFDDel;
        private System.Windows.Forms.Button btnFdEdit;
        private System.Windows.Forms.Button btnFDAdd;
        private System.Windows.Forms.ListView lvGuanBiFD;

        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
