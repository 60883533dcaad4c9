namespace 料仓
{
    partial class frmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLayers = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFontStyles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.panel = new System.Windows.Forms.Panel();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabZongTu = new System.Windows.Forms.TabPage();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.tabTongTi = new System.Windows.Forms.TabPage();
            this.fdTongTi = new 料仓.Comp.compFenDai();
            this.tabLiaoDou = new System.Windows.Forms.TabPage();
            this.fdLiaoDou = new 料仓.Comp.compFenDai();
            this.tabDingST = new System.Windows.Forms.TabPage();
            this.dingST = new 料仓.LCDingST();
            this.btnUpdate = new System.Windows.Forms.Button();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuSettings, this.mnuWindow });
            this.menuStrip.MdiWindowListItem = this.mnuWindow;
            this.mnuFile.Text = "文件";
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuNew, this.mnuOpen, this.mnuSave, this.mnuPreview, this.mnuExit });
            this.mnuNew.Text = "新建";
            this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
            this.mnuOpen.Text = "打开";
            this.mnuOpen.Click += new System.EventHandler(this.mnuOpen_Click);
            this.mnuSave.Text = "保存";
            this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
            this.mnuPreview.Text = "打印预览";
            this.mnuPreview.Click += new System.EventHandler(this.mnuPreview_Click);
            this.mnuExit.Text = "退出";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            this.mnuSettings.Text = "设置";
            this.mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuLayers, this.mnuFontStyles });
            this.mnuLayers.Text = "图层设置";
            this.mnuLayers.Click += new System.EventHandler(this.mnuLayers_Click);
            this.mnuFontStyles.Text = "字体样式设置";
            this.mnuFontStyles.Click += new System.EventHandler(this.mnuFontStyles_Click);
            this.mnuWindow.Text = "窗口";
            // 
            // panel
            // 
            this.panel.Controls.Add(this.tabControl);
            this.panel.Controls.Add(this.btnUpdate);
            this.panel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel.Width = 420;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabZongTu, this.tabTongTi, this.tabLiaoDou, this.tabDingST });
            this.tabZongTu.Text = "总图";
            this.tabZongTu.Controls.Add(this.propertyGrid);
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTongTi.Text = "筒体分带";
            this.tabTongTi.Controls.Add(this.fdTongTi);
            this.fdTongTi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLiaoDou.Text = "料斗分带";
            this.tabLiaoDou.Controls.Add(this.fdLiaoDou);
            this.fdLiaoDou.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabDingST.Text = "俯视图";
            this.tabDingST.AutoScroll = true;
            this.tabDingST.Controls.Add(this.dingST);
            this.btnUpdate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnUpdate.Text = "更新图纸";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // frmMain
            // 
            this.ClientSize = new System.Drawing.Size(1200, 760);
            this.Controls.Add(this.panel);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "frmMain";
            this.Text = "料仓";
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuNew;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuPreview;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolStripMenuItem mnuSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuLayers;
        private System.Windows.Forms.ToolStripMenuItem mnuFontStyles;
        private System.Windows.Forms.ToolStripMenuItem mnuWindow;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabZongTu;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.TabPage tabTongTi;
        private 料仓.Comp.compFenDai fdTongTi;
        private System.Windows.Forms.TabPage tabLiaoDou;
        private 料仓.Comp.compFenDai fdLiaoDou;
        private System.Windows.Forms.TabPage tabDingST;
        private 料仓.LCDingST dingST;
        private System.Windows.Forms.Button btnUpdate;
    }
}
