using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace 自定义实体
{
    partial class frmLayersSet
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lstLayers = new System.Windows.Forms.ListView();
            this.vdraw = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(322, 283);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(403, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lstLayers
            // 
            this.lstLayers.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.lstLayers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstLayers.Font = new System.Drawing.Font("新宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lstLayers.FullRowSelect = true;
            this.lstLayers.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstLayers.Location = new System.Drawing.Point(12, 12);
            this.lstLayers.Name = "lstLayers";
            this.lstLayers.OwnerDraw = true;
            this.lstLayers.Size = new System.Drawing.Size(466, 265);
            this.lstLayers.TabIndex = 2;
            this.lstLayers.UseCompatibleStateImageBehavior = false;
            this.lstLayers.View = System.Windows.Forms.View.Details;
            this.lstLayers.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lstLayers_DrawColumnHeader);
            this.lstLayers.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstLayers_MouseUp);
            this.lstLayers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstLayers_MouseDown);
            this.lstLayers.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lstLayers_DrawSubItem);
            // 
            // vdraw
            // 
            this.vdraw.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.vdraw.AllowDrop = true;
            this.vdraw.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdraw.DisableVdrawDxf = false;
            this.vdraw.EnableAutoGripOn = false;
            this.vdraw.Location = new System.Drawing.Point(12, 283);
            this.vdraw.Name = "vdraw";
            this.vdraw.Size = new System.Drawing.Size(29, 25);
            this.vdraw.TabIndex = 15;
            this.vdraw.Visible = false;
            // 
            // frmLayersSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 318);
            this.Controls.Add(this.vdraw);
            this.Controls.Add(this.lstLayers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmLayersSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图层设置";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListView lstLayers;
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdraw;

    }
}
