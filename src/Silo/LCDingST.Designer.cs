namespace 料仓
{
    partial class LCDingST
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbzhongxinkaikongneizhijing = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbfalanzhongxinyuanzhijing = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbfalanwaizhijing = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbdijiaoluoshuanzhongxinzhijing = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbzongjingeshu = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.tbhuanxiangjinzhongxinyuanzhijing = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tbdiaoergeshu = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbdijiaoluoshuanluozhushu = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.tbdiaoerzhong = new System.Windows.Forms.TextBox();
            this.tbJGCL = new System.Windows.Forms.ComboBox();
            this.label21 = new System.Windows.Forms.Label();
            this.tbJGXS = new System.Windows.Forms.ComboBox();
            this.label22 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tbL_b1 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.tbL_b2 = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.tbL_c1 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.tbL_c2 = new System.Windows.Forms.TextBox();
            this.tbcl_13_cl = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbcl_13_xs = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.tbzxjqsj = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "中心开孔壁内直径：";
            // 
            // tbzhongxinkaikongneizhijing
            // 
            this.tbzhongxinkaikongneizhijing.Location = new System.Drawing.Point(136, 13);
            this.tbzhongxinkaikongneizhijing.Name = "tbzhongxinkaikongneizhijing";
            this.tbzhongxinkaikongneizhijing.Size = new System.Drawing.Size(76, 21);
            this.tbzhongxinkaikongneizhijing.TabIndex = 5;
            this.tbzhongxinkaikongneizhijing.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(218, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "法兰中心圆直径：";
            // 
            // tbfalanzhongxinyuanzhijing
            // 
            this.tbfalanzhongxinyuanzhijing.Location = new System.Drawing.Point(321, 13);
            this.tbfalanzhongxinyuanzhijing.Name = "tbfalanzhongxinyuanzhijing";
            this.tbfalanzhongxinyuanzhijing.Size = new System.Drawing.Size(76, 21);
            this.tbfalanzhongxinyuanzhijing.TabIndex = 7;
            this.tbfalanzhongxinyuanzhijing.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(402, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 8;
            this.label3.Text = "法兰外直径：";
            // 
            // tbfalanwaizhijing
            // 
            this.tbfalanwaizhijing.Location = new System.Drawing.Point(485, 10);
            this.tbfalanwaizhijing.Name = "tbfalanwaizhijing";
            this.tbfalanwaizhijing.Size = new System.Drawing.Size(76, 21);
            this.tbfalanwaizhijing.TabIndex = 9;
            this.tbfalanwaizhijing.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(125, 12);
            this.label4.TabIndex = 10;
            this.label4.Text = "地脚螺栓中心圆直径：";
            // 
            // tbdijiaoluoshuanzhongxinzhijing
            // 
            this.tbdijiaoluoshuanzhongxinzhijing.Location = new System.Drawing.Point(136, 67);
            this.tbdijiaoluoshuanzhongxinzhijing.Name = "tbdijiaoluoshuanzhongxinzhijing";
            this.tbdijiaoluoshuanzhongxinzhijing.Size = new System.Drawing.Size(76, 21);
            this.tbdijiaoluoshuanzhongxinzhijing.TabIndex = 11;
            this.tbdijiaoluoshuanzhongxinzhijing.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 96);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 14;
            this.label6.Text = "纵向筋个数：";
            // 
            // tbzongjingeshu
            // 
            this.tbzongjingeshu.Location = new System.Drawing.Point(136, 93);
            this.tbzongjingeshu.Name = "tbzongjingeshu";
            this.tbzongjingeshu.Size = new System.Drawing.Size(76, 21);
            this.tbzongjingeshu.TabIndex = 15;
            this.tbzongjingeshu.Validating += new System.ComponentModel.CancelEventHandler(this.tbdiaoergeshu_Validating);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(8, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(113, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "环向筋中心圆直径：";
            // 
            // tbhuanxiangjinzhongxinyuanzhijing
            // 
            this.tbhuanxiangjinzhongxinyuanzhijing.Location = new System.Drawing.Point(136, 120);
            this.tbhuanxiangjinzhongxinyuanzhijing.Name = "tbhuanxiangjinzhongxinyuanzhijing";
            this.tbhuanxiangjinzhongxinyuanzhijing.Size = new System.Drawing.Size(76, 21);
            this.tbhuanxiangjinzhongxinyuanzhijing.TabIndex = 17;
            this.tbhuanxiangjinzhongxinyuanzhijing.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 42);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 18;
            this.label8.Text = "吊耳个数：";
            // 
            // tbdiaoergeshu
            // 
            this.tbdiaoergeshu.Location = new System.Drawing.Point(136, 39);
            this.tbdiaoergeshu.Name = "tbdiaoergeshu";
            this.tbdiaoergeshu.Size = new System.Drawing.Size(76, 21);
            this.tbdiaoergeshu.TabIndex = 19;
            this.tbdiaoergeshu.Validating += new System.ComponentModel.CancelEventHandler(this.tbdiaoergeshu_Validating);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(218, 70);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(101, 12);
            this.label9.TabIndex = 20;
            this.label9.Text = "地脚螺栓螺柱数：";
            // 
            // tbdijiaoluoshuanluozhushu
            // 
            this.tbdijiaoluoshuanluozhushu.Location = new System.Drawing.Point(321, 67);
            this.tbdijiaoluoshuanluozhushu.Name = "tbdijiaoluoshuanluozhushu";
            this.tbdijiaoluoshuanluozhushu.Size = new System.Drawing.Size(76, 21);
            this.tbdijiaoluoshuanluozhushu.TabIndex = 21;
            this.tbdijiaoluoshuanluozhushu.Validating += new System.ComponentModel.CancelEventHandler(this.tbdiaoergeshu_Validating);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(218, 42);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 24;
            this.label20.Text = "吊耳重量：";
            // 
            // tbdiaoerzhong
            // 
            this.tbdiaoerzhong.Location = new System.Drawing.Point(321, 39);
            this.tbdiaoerzhong.Name = "tbdiaoerzhong";
            this.tbdiaoerzhong.Size = new System.Drawing.Size(76, 21);
            this.tbdiaoerzhong.TabIndex = 25;
            this.tbdiaoerzhong.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // tbJGCL
            // 
            this.tbJGCL.FormattingEnabled = true;
            this.tbJGCL.Location = new System.Drawing.Point(489, 94);
            this.tbJGCL.Name = "tbJGCL";
            this.tbJGCL.Size = new System.Drawing.Size(94, 20);
            this.tbJGCL.TabIndex = 29;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(402, 97);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(77, 12);
            this.label21.TabIndex = 28;
            this.label21.Text = "纵向筋材料：";
            // 
            // tbJGXS
            // 
            this.tbJGXS.FormattingEnabled = true;
            this.tbJGXS.Location = new System.Drawing.Point(305, 94);
            this.tbJGXS.Name = "tbJGXS";
            this.tbJGXS.Size = new System.Drawing.Size(92, 20);
            this.tbJGXS.TabIndex = 27;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(218, 97);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(77, 12);
            this.label22.TabIndex = 26;
            this.label22.Text = "纵向筋形式：";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(489, 120);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(94, 20);
            this.comboBox1.TabIndex = 33;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(402, 123);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 12);
            this.label23.TabIndex = 32;
            this.label23.Text = "环向筋材料：";
            // 
            // comboBox2
            // 
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Location = new System.Drawing.Point(305, 120);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(92, 20);
            this.comboBox2.TabIndex = 31;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(218, 123);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(77, 12);
            this.label24.TabIndex = 30;
            this.label24.Text = "环向筋形式：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 150);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 12);
            this.label5.TabIndex = 34;
            this.label5.Text = "纵向筋到中心线距离：";
            // 
            // tbL_b1
            // 
            this.tbL_b1.Location = new System.Drawing.Point(136, 147);
            this.tbL_b1.Name = "tbL_b1";
            this.tbL_b1.Size = new System.Drawing.Size(76, 21);
            this.tbL_b1.TabIndex = 35;
            this.tbL_b1.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(228, 150);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(149, 12);
            this.label10.TabIndex = 36;
            this.label10.Text = "中心线同侧纵向筋间距离：";
            // 
            // tbL_b2
            // 
            this.tbL_b2.Location = new System.Drawing.Point(383, 147);
            this.tbL_b2.Name = "tbL_b2";
            this.tbL_b2.Size = new System.Drawing.Size(76, 21);
            this.tbL_b2.TabIndex = 37;
            this.tbL_b2.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 177);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 38;
            this.label11.Text = "横向筋到中心线距离：";
            // 
            // tbL_c1
            // 
            this.tbL_c1.Location = new System.Drawing.Point(136, 174);
            this.tbL_c1.Name = "tbL_c1";
            this.tbL_c1.Size = new System.Drawing.Size(76, 21);
            this.tbL_c1.TabIndex = 39;
            this.tbL_c1.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(228, 177);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(149, 12);
            this.label12.TabIndex = 40;
            this.label12.Text = "中心线同侧横向筋间距离：";
            // 
            // tbL_c2
            // 
            this.tbL_c2.Location = new System.Drawing.Point(383, 174);
            this.tbL_c2.Name = "tbL_c2";
            this.tbL_c2.Size = new System.Drawing.Size(76, 21);
            this.tbL_c2.TabIndex = 41;
            this.tbL_c2.Validating += new System.ComponentModel.CancelEventHandler(this.tbDia_Validating);
            // 
            // tbcl_13_cl
            // 
            this.tbcl_13_cl.FormattingEnabled = true;
            this.tbcl_13_cl.Location = new System.Drawing.Point(320, 201);
            this.tbcl_13_cl.Name = "tbcl_13_cl";
            this.tbcl_13_cl.Size = new System.Drawing.Size(94, 20);
            this.tbcl_13_cl.TabIndex = 47;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(237, 204);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(77, 12);
            this.label13.TabIndex = 46;
            this.label13.Text = "横向筋材料：";
            // 
            // tbcl_13_xs
            // 
            this.tbcl_13_xs.FormattingEnabled = true;
            this.tbcl_13_xs.Location = new System.Drawing.Point(136, 201);
            this.tbcl_13_xs.Name = "tbcl_13_xs";
            this.tbcl_13_xs.Size = new System.Drawing.Size(92, 20);
            this.tbcl_13_xs.TabIndex = 45;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 204);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(77, 12);
            this.label14.TabIndex = 44;
            this.label14.Text = "横向筋形式：";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(404, 70);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(89, 12);
            this.label15.TabIndex = 48;
            this.label15.Text = "纵向筋起始角：";
            // 
            // tbzxjqsj
            // 
            this.tbzxjqsj.Location = new System.Drawing.Point(499, 67);
            this.tbzxjqsj.Name = "tbzxjqsj";
            this.tbzxjqsj.Size = new System.Drawing.Size(84, 21);
            this.tbzxjqsj.TabIndex = 49;
            // 
            // LCDingST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label15);
            this.Controls.Add(this.tbzxjqsj);
            this.Controls.Add(this.tbcl_13_cl);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.tbcl_13_xs);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.tbL_c2);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.tbL_c1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.tbL_b2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbL_b1);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.comboBox2);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.tbJGCL);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.tbJGXS);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.tbdiaoerzhong);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbdijiaoluoshuanluozhushu);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.tbdiaoergeshu);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.tbhuanxiangjinzhongxinyuanzhijing);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.tbzongjingeshu);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tbdijiaoluoshuanzhongxinzhijing);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbfalanwaizhijing);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbfalanzhongxinyuanzhijing);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbzhongxinkaikongneizhijing);
            this.Name = "LCDingST";
            this.Size = new System.Drawing.Size(598, 240);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbzhongxinkaikongneizhijing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbfalanzhongxinyuanzhijing;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbfalanwaizhijing;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbdijiaoluoshuanzhongxinzhijing;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbdiaoergeshu;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox tbdijiaoluoshuanluozhushu;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox tbdiaoerzhong;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        public System.Windows.Forms.TextBox tbzongjingeshu;
        public System.Windows.Forms.TextBox tbhuanxiangjinzhongxinyuanzhijing;
        public System.Windows.Forms.ComboBox tbJGCL;
        public System.Windows.Forms.ComboBox tbJGXS;
        public System.Windows.Forms.ComboBox comboBox1;
        public System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox tbL_b1;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox tbL_b2;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox tbL_c1;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox tbL_c2;
        public System.Windows.Forms.ComboBox tbcl_13_cl;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.ComboBox tbcl_13_xs;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox tbzxjqsj;
    }
}
