using System.ComponentModel;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;

namespace 自定义实体 {
    partial class frmPrintPreview {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnSelPrint = new System.Windows.Forms.Button();
            this.btnSelArea = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioLand = new System.Windows.Forms.RadioButton();
            this.radioPortrait = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.comboPapers = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // picPreview
            // 
            this.picPreview.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.picPreview.Location = new System.Drawing.Point(11, 9);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(538, 360);
            this.picPreview.TabIndex = 0;
            this.picPreview.TabStop = false;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(636, 346);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "关闭";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(636, 168);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(75, 23);
            this.btnPreview.TabIndex = 2;
            this.btnPreview.Text = "更新预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(555, 346);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnSelPrint
            // 
            this.btnSelPrint.Location = new System.Drawing.Point(555, 9);
            this.btnSelPrint.Name = "btnSelPrint";
            this.btnSelPrint.Size = new System.Drawing.Size(75, 23);
            this.btnSelPrint.TabIndex = 4;
            this.btnSelPrint.Text = "选择打印机";
            this.btnSelPrint.UseVisualStyleBackColor = true;
            this.btnSelPrint.Click += new System.EventHandler(this.btnSelPrint_Click);
            // 
            // btnSelArea
            // 
            this.btnSelArea.Location = new System.Drawing.Point(555, 168);
            this.btnSelArea.Name = "btnSelArea";
            this.btnSelArea.Size = new System.Drawing.Size(75, 23);
            this.btnSelArea.TabIndex = 5;
            this.btnSelArea.Text = "选择区域";
            this.btnSelArea.UseVisualStyleBackColor = true;
            this.btnSelArea.Click += new System.EventHandler(this.btnSelArea_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioLand);
            this.groupBox1.Controls.Add(this.radioPortrait);
            this.groupBox1.Location = new System.Drawing.Point(555, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 48);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "方向";
            // 
            // radioLand
            // 
            this.radioLand.AutoSize = true;
            this.radioLand.Checked = true;
            this.radioLand.Location = new System.Drawing.Point(81, 20);
            this.radioLand.Name = "radioLand";
            this.radioLand.Size = new System.Drawing.Size(47, 16);
            this.radioLand.TabIndex = 1;
            this.radioLand.TabStop = true;
            this.radioLand.Text = "横向";
            this.radioLand.UseVisualStyleBackColor = true;
            // 
            // radioPortrait
            // 
            this.radioPortrait.AutoSize = true;
            this.radioPortrait.Location = new System.Drawing.Point(6, 20);
            this.radioPortrait.Name = "radioPortrait";
            this.radioPortrait.Size = new System.Drawing.Size(47, 16);
            this.radioPortrait.TabIndex = 0;
            this.radioPortrait.Text = "纵向";
            this.radioPortrait.UseVisualStyleBackColor = true;
            this.radioPortrait.CheckedChanged += new System.EventHandler(this.radioPortrait_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.comboPapers);
            this.groupBox2.Location = new System.Drawing.Point(555, 92);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(156, 53);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "纸张类型";
            // 
            // comboPapers
            // 
            this.comboPapers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboPapers.FormattingEnabled = true;
            this.comboPapers.Location = new System.Drawing.Point(6, 20);
            this.comboPapers.Name = "comboPapers";
            this.comboPapers.Size = new System.Drawing.Size(144, 20);
            this.comboPapers.TabIndex = 0;
            this.comboPapers.SelectedIndexChanged += new System.EventHandler(this.comboPapers_SelectedIndexChanged);
            // 
            // frmPrintPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(723, 381);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnSelArea);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnSelPrint);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.picPreview);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPrintPreview";
            this.ShowInTaskbar = false;
            this.Text = "打印预览";
            this.SizeChanged += new System.EventHandler(this.frmPrintPreview_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PictureBox picPreview;
        private Button btnExit;
        private Button btnPreview;
        private Button btnPrint;
        private Button btnSelPrint;
        private Button btnSelArea;
        private GroupBox groupBox1;
        private RadioButton radioLand;
        private RadioButton radioPortrait;
        private GroupBox groupBox2;
        private ComboBox comboPapers;
        bool mFireChangedEvent=true;
        vdPrint mprinter;
    }
}
