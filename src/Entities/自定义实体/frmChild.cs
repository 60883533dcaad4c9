/*
 * Defines a child window whose only content is a VectorDraw control filling the client area,
 * exposed as the public vdraw field for other code to draw into.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace 自定义实体
{
    public class frmChild : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so owners can reach the control and its document; created in InitializeComponent.
        /// </summary>
        public VectorDraw.Professional.Control.VectorDrawBaseControl vdraw;
        public frmChild()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; vdraw goes with the form's child
            // controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.vdraw = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.SuspendLayout();
            // 
            // vdraw
            // 
            this.vdraw.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.vdraw.AllowDrop = true;
            this.vdraw.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdraw.DisableVdrawDxf = true;
            this.vdraw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vdraw.EnableAutoGripOn = false;
            this.vdraw.Location = new System.Drawing.Point(0, 0);
            this.vdraw.Name = "vdraw";
            this.vdraw.Size = new System.Drawing.Size(797, 489);
            this.vdraw.TabIndex = 0;
            // 
            // frmChild
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(797, 489);
            this.Controls.Add(this.vdraw);
            this.Name = "frmChild";
            this.ShowInTaskbar = false;
            this.Text = "frmChild";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
