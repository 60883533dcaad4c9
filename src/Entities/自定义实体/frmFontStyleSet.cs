/*
 * Dialog that edits the named text styles stored one per line in fontstyles.cfg in the
 * application's startup folder. A hidden VectorDraw control supplies a document whose SHX and big
 * SHX font lists fill the two combos. Selecting a style loads it into the controls, and
 * deselecting it writes the controls back into the CustomFontStyle held in the item's Tag. Edits
 * therefore live in those objects until OK clears the selection, which commits the last edit, and
 * rewrites the file. Cancel closes without writing anything.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace 自定义实体
{
    
	public class frmFontStyleSet : System.Windows.Forms.Form
	{
		private VectorDraw.Professional.vdObjects.vdDocument document;
        /// <summary>
        /// Invisible 29 by 25 control, used here just to obtain a document that can list fonts.
        /// </summary>
        private VectorDraw.Professional.Control.VectorDrawBaseControl vdraw;
		private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ListView lvFontStyles;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox cbBigFont;
		private System.Windows.Forms.ComboBox cbxFont;
		private System.Windows.Forms.ComboBox cbxBigFont;
		private System.Windows.Forms.TextBox tbFontHeight;
		private System.Windows.Forms.TextBox tbFontWidthFactor;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components ;

		public frmFontStyleSet()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // EnsureDocument must run before ActiveDocument is read. The font combos are filled
            // before the style list because selecting the first style looks its fonts up in them.
            vdraw.EnsureDocument();
            document = vdraw.ActiveDocument;
            FillFontList();
            // Under Mono a list view reports no selected item until its handle exists, so the
            // first style would be shown without its big font.
            IntPtr listHandle = lvFontStyles.Handle;
            FillFontStyleList();
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FillFontList()
        {
            // Fonts known to the hidden control's document; cbxFont takes the SHX list and
            // cbxBigFont the big-font list.
            var bigfontlist = document.GetBigSHXFonts();
            var shxfontlist = document.GetSHXFonts();
            cbxFont.Items.Clear();
            foreach (var item in shxfontlist)
            {
                cbxFont.Items.Add(item);
            }
            cbxBigFont.Items.Clear();
            foreach (var item in bigfontlist)
            {
                cbxBigFont.Items.Add(item);
            }
        }

        private void FillFontStyleList()
        {
            lvFontStyles.BeginUpdate();
            try
            {
                lvFontStyles.Items.Clear();
                // Each line of the file becomes one item named after its style, with the parsed
                // CustomFontStyle kept in Tag for editing and saving.
                if (File.Exists(Application.StartupPath + "\\fontstyles.cfg"))
                {
                    using (var sr = new StreamReader(Application.StartupPath + "\\fontstyles.cfg"))
                    {
                        var str = sr.ReadLine();
                        while (str != null)
                        {
                            var fontstyle = new CustomFontStyle(str);
                            var item = new ListViewItem(new string[] { fontstyle.Name }, -1);
                            item.Name = fontstyle.Name;
                            item.Tag = fontstyle;
                            lvFontStyles.Items.Add(item);
                            str = sr.ReadLine();
                        }
                    }
                }
                else
                {
                    // With no file, two built-in styles are listed instead; nothing is written to
                    // disk until OK.
                    var fontstyle = new CustomFontStyle("中文,romans.shx,Hztxt.shx,4,0.7");
                    var item = new ListViewItem(new string[] { fontstyle.Name }, -1);
                    item.Name = fontstyle.Name;
                    item.Tag = fontstyle;
                    lvFontStyles.Items.Add(item);
                    fontstyle = new CustomFontStyle("字母数字,romans.shx,,4,0.7");
                    item = new ListViewItem(new string[] { fontstyle.Name }, -1);
                    item.Name = fontstyle.Name;
                    item.Tag = fontstyle;
                    lvFontStyles.Items.Add(item);
                }
            }
            finally
            {
                // EndUpdate is in finally so the list repaints even when reading or parsing a line
                // throws.
                lvFontStyles.EndUpdate();
            }
            if (lvFontStyles.Items.Count != 0)
            {
                // Selecting the first item raises ItemSelectionChanged, which loads that style
                // into the controls.
                lvFontStyles.Items[0].Selected = true;
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Clearing the selection runs the deselect branch of ItemSelectionChanged, which
            // copies the pending edits into the selected style before the file is written.
            lvFontStyles.SelectedItems.Clear();
            // The writer is opened without append, so it replaces the file with one line per item,
            // taken from its Tag's ToString and written in list order.
            using (StreamWriter sw = new StreamWriter(Application.StartupPath + "\\fontstyles.cfg"))
            {
                foreach (ListViewItem item in lvFontStyles.Items)
                {

                    sw.WriteLine(item.Tag.ToString());
                }
                sw.Close();
            }
            Close();
        }

        /// <summary>
        /// Checking enables the big-font combo and selects the current style's big font; IndexOf
        /// gives -1 for a font not in the list, which leaves nothing selected. Unchecking disables
        /// the combo and clears its selection, and the deselect branch then saves an empty big
        /// font.
        /// </summary>
        private void cbBigFont_CheckedChanged(object sender, EventArgs e)
        {
            if (cbBigFont.Checked)
            {
                cbxBigFont.Enabled = true;
                if (lvFontStyles.SelectedItems.Count !=0)
                {
                    var fontstyle = lvFontStyles.SelectedItems[0].Tag as CustomFontStyle;
                    if (fontstyle.BigFont != "")
                    {
                        cbxBigFont.SelectedIndex = cbxBigFont.Items.IndexOf(fontstyle.BigFont);
                    }
                }
            }
            else
            {
                cbxBigFont.Enabled = false;
                cbxBigFont.SelectedIndex = -1;
            }
        }

        private void lvFontStyles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if(e.Item!=null)
            {
                if (e.IsSelected)
                {
                    var fontstyle = e.Item.Tag as CustomFontStyle;
                    // IndexOf returns -1 when the style's font is not in the SHX list, which
                    // leaves the combo showing no selection.
                    cbxFont.SelectedIndex = cbxFont.Items.IndexOf(fontstyle.TTFFont);
                    // cbBigFont_CheckedChanged selects the style's big font. It is run here too,
                    // because Checked raises it only when it changes.
                    cbBigFont.Checked = fontstyle.BigFont != "";
                    cbBigFont_CheckedChanged(cbBigFont, EventArgs.Empty);
                    tbFontHeight.Text = fontstyle.Height.ToString();
                    tbFontWidthFactor.Text = fontstyle.WidthFactor.ToString();
                }
                else
                {
                    var fontstyle = e.Item.Tag as CustomFontStyle;
                    // A combo with no selection, as for a font missing from the list, and text
                    // that is not a number keep the style's own value. Both parsing and the
                    // ToString calls above use the current culture.
                    if (cbxFont.SelectedIndex != -1)
                        fontstyle.TTFFont = cbxFont.Text;
                    if (!cbBigFont.Checked || cbxBigFont.SelectedIndex != -1)
                        fontstyle.BigFont = cbBigFont.Checked ? cbxBigFont.Text : "";
                    double v;
                    if (double.TryParse(tbFontHeight.Text, out v))
                        fontstyle.Height = v;
                    if (double.TryParse(tbFontWidthFactor.Text, out v))
                        fontstyle.WidthFactor = v;
                }
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.lvFontStyles = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbBigFont = new System.Windows.Forms.CheckBox();
            this.cbxFont = new System.Windows.Forms.ComboBox();
            this.cbxBigFont = new System.Windows.Forms.ComboBox();
            this.tbFontHeight = new System.Windows.Forms.TextBox();
            this.tbFontWidthFactor = new System.Windows.Forms.TextBox();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.vdraw = new VectorDraw.Professional.Control.VectorDrawBaseControl();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(249, 146);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(168, 146);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lvFontStyles
            // 
            this.lvFontStyles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvFontStyles.FullRowSelect = true;
            this.lvFontStyles.HideSelection = false;
            this.lvFontStyles.Location = new System.Drawing.Point(12, 12);
            this.lvFontStyles.MultiSelect = false;
            this.lvFontStyles.Name = "lvFontStyles";
            this.lvFontStyles.Size = new System.Drawing.Size(121, 122);
            this.lvFontStyles.TabIndex = 4;
            this.lvFontStyles.UseCompatibleStateImageBehavior = false;
            this.lvFontStyles.View = System.Windows.Forms.View.Details;
            this.lvFontStyles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvFontStyles_ItemSelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(139, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "TTF字体";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "大字体";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(140, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "字体高";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(140, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "字体宽";
            // 
            // cbBigFont
            // 
            this.cbBigFont.AutoSize = true;
            this.cbBigFont.Location = new System.Drawing.Point(142, 38);
            this.cbBigFont.Name = "cbBigFont";
            this.cbBigFont.Size = new System.Drawing.Size(108, 16);
            this.cbBigFont.TabIndex = 9;
            this.cbBigFont.Text = "是否使用大字体";
            this.cbBigFont.UseVisualStyleBackColor = true;
            this.cbBigFont.CheckedChanged += new System.EventHandler(this.cbBigFont_CheckedChanged);
            // 
            // cbxFont
            // 
            this.cbxFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxFont.FormattingEnabled = true;
            this.cbxFont.Location = new System.Drawing.Point(203, 12);
            this.cbxFont.Name = "cbxFont";
            this.cbxFont.Size = new System.Drawing.Size(121, 20);
            this.cbxFont.TabIndex = 10;
            // 
            // cbxBigFont
            // 
            this.cbxBigFont.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxBigFont.Enabled = false;
            this.cbxBigFont.FormattingEnabled = true;
            this.cbxBigFont.Location = new System.Drawing.Point(203, 60);
            this.cbxBigFont.Name = "cbxBigFont";
            this.cbxBigFont.Size = new System.Drawing.Size(121, 20);
            this.cbxBigFont.TabIndex = 11;
            // 
            // tbFontHeight
            // 
            this.tbFontHeight.Location = new System.Drawing.Point(203, 86);
            this.tbFontHeight.Name = "tbFontHeight";
            this.tbFontHeight.Size = new System.Drawing.Size(121, 21);
            this.tbFontHeight.TabIndex = 12;
            // 
            // tbFontWidthFactor
            // 
            this.tbFontWidthFactor.Location = new System.Drawing.Point(203, 113);
            this.tbFontWidthFactor.Name = "tbFontWidthFactor";
            this.tbFontWidthFactor.Size = new System.Drawing.Size(121, 21);
            this.tbFontWidthFactor.TabIndex = 13;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "字体样式名";
            this.columnHeader1.Width = 110;
            // 
            // vdraw
            // 
            this.vdraw.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.vdraw.AllowDrop = true;
            this.vdraw.Cursor = System.Windows.Forms.Cursors.Default;
            this.vdraw.DisableVdrawDxf = false;
            this.vdraw.EnableAutoGripOn = false;
            this.vdraw.Location = new System.Drawing.Point(44, 143);
            this.vdraw.Name = "vdraw";
            this.vdraw.Size = new System.Drawing.Size(29, 25);
            this.vdraw.TabIndex = 14;
            this.vdraw.Visible = false;
            // 
            // frmFontStyleSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(336, 181);
            this.Controls.Add(this.vdraw);
            this.Controls.Add(this.tbFontWidthFactor);
            this.Controls.Add(this.tbFontHeight);
            this.Controls.Add(this.cbxBigFont);
            this.Controls.Add(this.cbxFont);
            this.Controls.Add(this.cbBigFont);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lvFontStyles);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmFontStyleSet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "字体样式设置";
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
