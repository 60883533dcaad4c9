/*
 * Lets the user edit the colour, linetype and lineweight of a list of layers, keeping them in the
 * layers.cfg file in the application's startup folder. The list is filled from that file, or from
 * six built-in entries if the file does not exist. Each row's Tag holds a CustomLayers object, and
 * each row's ToolTipText ("ON" or "OFF") records whether it is selected. MouseDown updates that
 * selection first; MouseUp then opens a VectorDraw dialog for the clicked property cell and
 * applies the result to every "ON" row. DrawSubItem paints each cell from the Tag, and OK writes
 * every Tag back to the file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Professional.vdObjects;
using VectorDraw.Render;
using VectorDraw.Serialize;

namespace 自定义实体
{
    public partial class frmLayersSet : Form
    {
        /// <summary>
        /// Anchor row for Shift range selection. Only MouseUp sets it, so during MouseDown it still
        /// holds the row from the previous click.
        /// </summary>
        int currentClickedIndex;
        /// <summary>
        /// Document of the hidden vdraw control. The colour conversions, the linetype table and the
        /// property dialogs all need a document to work against.
        /// </summary>
        vdDocument mDocument;

        public frmLayersSet()
        {
            InitializeComponent();
            // The control must have a document before ActiveDocument is read; FillColums runs
            // before FillLayersList so the rows have columns to fill.
            vdraw.EnsureDocument();
            mDocument = vdraw.ActiveDocument;
            FillColums();
            FillLayersList();
        }

        #region 事件
        private void lstLayers_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            // Draws the header text centred on the midpoint of the header bounds, e.g. a
            // 90-pixel-wide header at Left 0 is centred at x = 45.
            e.Graphics.DrawString(e.Header.Text, this.Font, Brushes.Black, (float)(e.Bounds.Left + e.Bounds.Width / 2d), (float)(e.Bounds.Top + e.Bounds.Height / 2d), format);
            format.Dispose();
        }

        /// <summary>
        /// Applies a property change after MouseDown has already updated the selection, so the
        /// clicked row is always "ON" when one of its property cells is clicked here.
        /// </summary>
        private void lstLayers_MouseUp(object sender, MouseEventArgs e)
        {
            ListViewItem item = lstLayers.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                currentClickedIndex = item.Index;

                ListViewItem.ListViewSubItem subitem = item.GetSubItemAt(e.X, e.Y);
                if (subitem != null)
                {
                    // Property columns hold the fixed texts "color", "linetype" and "lineweight"
                    // rather than real values, so the switch uses that text to tell which column
                    // was clicked.
                    CustomLayers layer = item.Tag as CustomLayers;
                    if (layer != null)
                        switch (subitem.Text)
                        {
                            case "color":
                                vdColor clr = new vdColor();
                                clr.SetUnRegisterDocument(mDocument);
                                clr.FromInt32(layer.Color);
                                // The dialog receives a clone, so the colour held in the layer is
                                // untouched unless OK is returned; the clone then carries the
                                // picked colour.
                                vdColor pickedColor = clr.Clone() as vdColor;
                                DialogResult colorResult = (new VectorDraw.Professional.Dialogs.frmColor(pickedColor)).ShowDialog(this);
                                Application.DoEvents();

                                //color all cheked layers to assign color
                                if (colorResult == DialogResult.OK)
                                {
                                    // Copies the picked colour to every selected row, including
                                    // the clicked one.
                                    foreach (ListViewItem itm in lstLayers.Items)
                                    {
                                        if (itm.ToolTipText.Equals("ON"))
                                        {
                                            CustomLayers tmpLayer = itm.Tag as CustomLayers;
                                            tmpLayer.Color = pickedColor.ToInt32();
                                        }
                                    }
                                }

                                break;
                            case "linetype":
                                VectorDraw.Professional.Dialogs.GetLineTypeDialog lineTypeDialog = VectorDraw.Professional.Dialogs.GetLineTypeDialog.Show(mDocument, this, layer.LineType, false);
                                Application.DoEvents();
                                if (lineTypeDialog.DialogResult == DialogResult.OK)
                                {
                                    // The dialog returns only a linetype name, which is looked up
                                    // in the document's linetype table; that entry's ToString text
                                    // is what gets stored in each selected layer.
                                    VectorDraw.Professional.vdPrimaries.vdLineType ltype = mDocument.LineTypes.FindName(lineTypeDialog.finalSelected);

                                    //Linetype all cheked layers to assign linetype
                                    foreach (ListViewItem itm in lstLayers.Items)
                                    {
                                        if (itm.ToolTipText.Equals("ON"))
                                        {
                                            CustomLayers tmpLayer = itm.Tag as CustomLayers;
                                            tmpLayer.LineType = ltype.ToString();
                                        }
                                    }
                                }
                                break;
                            case "lineweight":
                                // The layer's stored integer is cast to VdConstLineWeight so the
                                // dialog opens with the current weight preselected.
                                VectorDraw.Professional.Dialogs.GetLineWeightDialog lineWeightDialog = VectorDraw.Professional.Dialogs.GetLineWeightDialog.Show(mDocument, this, (VectorDraw.Professional.Constants.VdConstLineWeight)layer.LineWeight, false);
                                Application.DoEvents();
                                if (lineWeightDialog.DialogResult == DialogResult.OK)
                                {
                                    // The clicked layer is updated first, and its new value is
                                    // then copied to every other selected row.
                                    layer.LineWeight = (int)lineWeightDialog.finalSelected;

                                    //Lineweight all cheked layers to assign lineweight
                                    foreach (ListViewItem itm in lstLayers.Items)
                                    {
                                        if (itm.ToolTipText.Equals("ON"))
                                        {
                                            CustomLayers tmpLayer = itm.Tag as CustomLayers;
                                            tmpLayer.LineWeight = layer.LineWeight;
                                        }
                                    }
                                }
                                break;
                        }
                }
            }

            // Repaints all rows so that selection colours and new values show at once. The count
            // check keeps RedrawItems from getting an end index of -1 when the list is empty.
            if (lstLayers.Items.Count != 0)
                lstLayers.RedrawItems(0, lstLayers.Items.Count - 1, false);
        }

        /// <summary>
        /// Keeps the selection state in ToolTipText, using the usual click, Shift-click and
        /// Ctrl-click behaviour.
        /// </summary>
        private void lstLayers_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewItem item = lstLayers.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                ListViewItem.ListViewSubItem subitem = item.GetSubItemAt(e.X, e.Y);
                if (subitem != null)
                    switch (subitem.Text)
                    {
                        case "color":
                        case "linetype":
                        case "lineweight":
                            // Clicking a property cell of an unselected row makes that row the
                            // only selection. Clicking one on a row that is already selected keeps
                            // the whole selection, so the following MouseUp edit applies to every
                            // selected row.
                            if (item.ToolTipText.Equals("OFF"))
                            {
                                foreach (ListViewItem itm in lstLayers.Items)
                                    itm.ToolTipText = "OFF";
                                item.ToolTipText = "ON";
                            }
                            break;
                        default:
                            {
                                //if shift pressed
                                if ((Control.ModifierKeys & Keys.Shift) != 0)
                                {
                                    // Shift adds the rows between the anchor and the clicked row
                                    // without clearing the others. E.g. anchor 2 and click 5 turns
                                    // on rows 5, 4 and 3; the anchor row is left as it was.
                                    int clickedIndex = item.Index;
                                    if (clickedIndex > currentClickedIndex)
                                    {
                                        for (int i = clickedIndex; i > currentClickedIndex; i--)
                                        {
                                            lstLayers.Items[i].ToolTipText = "ON";
                                        }
                                    }
                                    else
                                    {
                                        // E.g. anchor 5 and click 2 turns on rows 2, 3 and 4.
                                        for (int i = clickedIndex; i < currentClickedIndex; i++)
                                        {
                                            lstLayers.Items[i].ToolTipText = "ON";
                                        }
                                    }
                                }

                                //if ctrl pressed
                                else if ((Control.ModifierKeys & Keys.Control) != 0)
                                {
                                    // Ctrl toggles only the clicked row.
                                    if (item.ToolTipText == "ON")
                                    {
                                        item.ToolTipText = "OFF";
                                    }
                                    else
                                    {
                                        item.ToolTipText = "ON";
                                    }
                                }
                                else
                                {
                                //clear all check marks
                                    foreach (ListViewItem itm in lstLayers.Items)
                                        itm.ToolTipText = "OFF";

                                    //add the mark to clicked layer
                                    item.ToolTipText = "ON";
                                }
                            }
                            break;
                    }
            }

            if (lstLayers.Items.Count != 0)
                lstLayers.RedrawItems(0, lstLayers.Items.Count - 1, false);
        }

        /// <summary>
        /// Paints one cell from the row's CustomLayers. Selected rows get a dark cyan background
        /// with white text and line, other rows white with black.
        /// </summary>
        private void lstLayers_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            CustomLayers layer = e.Item.Tag as CustomLayers;

            Rectangle boundingRect = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
            Brush brush = Brushes.Black;
            Pen pen = new Pen(brush);
            Color color = Color.Black;

            //selected rows draw appearance
            if (e.Item.ToolTipText.Equals("ON"))
            {
                e.Graphics.FillRectangle(Brushes.DarkCyan, new Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height));
                brush = Brushes.White;
                color = Color.White;
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, new Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y, e.Bounds.Width, e.Bounds.Height));
            }

            //fonts left alligned
            StringFormat format = new StringFormat(StringFormatFlags.NoClip);
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Near;

            // The column index picks what to draw: 0 name, 1 colour, 2 linetype name, 3 lineweight
            // sample and text.
            switch (e.ColumnIndex)
            {
                case 0:
                    e.Graphics.DrawString(layer.Name, this.Font, brush, boundingRect, format);
                    break;
                case 1:
                    vdColor clr = new vdColor();
                    clr.SetUnRegisterDocument(mDocument);
                    clr.FromInt32(layer.Color);
                    Brush brh = new SolidBrush(clr.AsSystemColor());

                    // The colour's display text is whatever GlobalizedDictionary returns for the
                    // colour's ToString key.
                    string str = GlobalizedDictionary.Dictionary[clr.ToString()];

                    //color rect
                    Rectangle r = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 10, 10);
                    // Draws a 10×10 swatch inset 2 pixels; the colour name starts at Left + 13,
                    // just to the right of it.
                    e.Graphics.FillRectangle(brh, r);
                    e.Graphics.DrawRectangle(pen, r);

                    //string
                    r = new Rectangle(e.Bounds.Left + 13, e.Bounds.Top, e.Bounds.Width - 14, e.Bounds.Height);
                    e.Graphics.DrawString(str, this.Font, brush, r, format);
                    brh.Dispose();

                    break;
                case 2:
                    e.Graphics.DrawString(layer.LineType, this.Font, brush, boundingRect, format);
                    break;
                case 3:
                    // A GDI+ render is pointed at the cell so the sample line is drawn with
                    // VectorDraw's lineweight handling.
                    vdRender render = new GDIPlusRender(null);
                    
                    render.graphics = e.Graphics;
                    render.UpperLeft = e.Bounds.Location;
                    render.Width = e.Bounds.Width;
                    render.Height = e.Bounds.Height;
                    render.ViewCenter = new VectorDraw.Geometry.gPoint(e.Bounds.Width / 2d, e.Bounds.Height / 2d);
                    render.ViewSize = e.Bounds.Height;
                    render.Init();

                    render.StartDraw(false);
                    vdGdiPenStyle style = new vdGdiPenStyle();
                    style.LineType = mDocument.LineTypes.Solid.GetgrLineType();
                    style.color = color;

                    // The sample pen is widened for visibility: weights up to 100 are doubled
                    // (e.g. 40 → 80) and larger ones are scaled by 1.5 (e.g. 200 → 300).
                    double linewidth = layer.LineWeight;
                    if (linewidth <= 100)
                        style.SetLwWidth(2d * linewidth, null);
                    else
                        style.SetLwWidth(1.5d * linewidth, null);

                    render.PushPenstyle(style);
                    // The sample line spans x = 5 to Width/2 − 5, just below mid-height, leaving
                    // the right half for the text. Cells 5 pixels wide or less get neither the
                    // line nor the text.
                    if (render.Width > 5)
                        render.DrawLine(null, new VectorDraw.Geometry.gPoint(5, render.Height / 2d + 1), new VectorDraw.Geometry.gPoint(render.Width / 2 - 5, render.Height / 2d + 1));
                    render.PopPenstyle();
                    render.EndDraw();
                    render.Refresh();

                    // The stored weight is read as hundredths of a millimetre, e.g. 40 → "0.40
                    // mm". Negative values show "Default" or "By Block"; any other negative value
                    // shows nothing.
                    linewidth = linewidth / 100d;
                    string lineWeightText = "";
                    if (linewidth >= 0)
                        lineWeightText = linewidth.ToString("0.00") + " mm";
                    else
                    {
                        if (layer.LineWeight == (int)VectorDraw.Professional.Constants.VdConstLineWeight.LW_DEFAULT)
                            lineWeightText = "Default";
                        if (layer.LineWeight == (int)VectorDraw.Professional.Constants.VdConstLineWeight.LW_BYBLOCK)
                            lineWeightText = "By Block";

                    }

                    // The text box covers the right half of the cell.
                    r = new Rectangle(e.Bounds.Left + e.Bounds.Width / 2, e.Bounds.Top, e.Bounds.Width / 2, e.Bounds.Height);
                    if (render.Width > 5)
                        e.Graphics.DrawString(lineWeightText, this.Font, brush, r, format);
                    break;
            }
            pen.Dispose();
            format.Dispose();
        }
        #endregion
        

        /// <summary>
        /// Creates the four columns in the order DrawSubItem's column indexes expect: name, colour,
        /// linetype, lineweight.
        /// </summary>
        void FillColums()
        {
            lstLayers.Columns.Clear();
            lstLayers.Columns.Add("Name", "图层名称", 90, HorizontalAlignment.Left, -1);
            lstLayers.Columns.Add("Color", "颜色", 90, HorizontalAlignment.Left, -1);
            lstLayers.Columns.Add("Linetype", "线型", 90, HorizontalAlignment.Left, -1);
            lstLayers.Columns.Add("LineWeight", "线宽", 100, HorizontalAlignment.Left, -1);
        }

        /// <summary>
        /// Builds one row per layer. Each row carries its CustomLayers in Tag, starts "OFF", and
        /// uses the layer name as both its first cell and its Name.
        /// </summary>
        void FillLayersList()
        {
            lstLayers.Items.Clear();
            // BeginUpdate/EndUpdate hold back repainting until every row has been added.
            lstLayers.BeginUpdate();

            //if layers file is already exists get layers from file
            if (System.IO.File.Exists(System.Windows.Forms.Application.StartupPath + @"\layers.cfg"))
            {
                // Each line of the file becomes one layer, in file order; reading stops at end of
                // file.
                using (System.IO.StreamReader sr = new System.IO.StreamReader(System.Windows.Forms.Application.StartupPath + @"\layers.cfg"))
                {
                    string str = sr.ReadLine();
                    while (str != null)
                    {
                        CustomLayers layer = new CustomLayers(str, 0);
                        ListViewItem itattr;
                        itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                        itattr.Name = layer.Name;
                        itattr.Tag = layer;
                        itattr.ToolTipText = "OFF";
                        this.lstLayers.Items.Add(itattr);
                        str = sr.ReadLine();
                    }
                }
            }
            else //else set default layers
            {
                // Six built-in layers are used when no file exists yet. They are written in the
                // same one-line text form that is read back from the file.
                CustomLayers layer = new CustomLayers("2外轮廓线,-989855737,Continuous,40", 0);
                ListViewItem itattr;
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);

                layer = new CustomLayers("4标注线,0,Continuous,15", 0);
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);

                layer = new CustomLayers("1中心线,-1023410174,CENTER2,15", 0);
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);

                layer = new CustomLayers("3虚线,-1023410173,DASHED2,15", 0);
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);

                layer = new CustomLayers("5截图线,-1023410170,PHANTOM2,15", 0);
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);

                layer = new CustomLayers("6阴影线,-989855737,Continuous,15", 0);
                itattr = new ListViewItem(new string[] { layer.Name, "color", "linetype", "lineweight" }, -1);
                itattr.Name = layer.Name;
                itattr.Tag = layer;
                itattr.ToolTipText = "OFF";
                this.lstLayers.Items.Add(itattr);
            }

            lstLayers.EndUpdate();
        }

        /// <summary>
        /// Closes without writing, so changes made in this session are not saved to layers.cfg.
        /// </summary>
        void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Overwrites layers.cfg with one line per row, in list order, which FillLayersList reads
        /// back the next time the form opens.
        /// </summary>
        void btnOK_Click(object sender, EventArgs e)
        {
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter(System.Windows.Forms.Application.StartupPath + @"\layers.cfg"))
            {
                foreach (ListViewItem itm in lstLayers.Items)
                {
                    // Relies on CustomLayers.ToString producing the same line format its
                    // constructor parses.
                    sw.WriteLine(itm.Tag.ToString());
                }
                sw.Close();
            }
            this.Close();
        }
    }
}
