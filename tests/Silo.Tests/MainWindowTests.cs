/*
 * Drives the silo drawing program end to end through frmMain and its dialogs. The Drawings helpers
 * reach private controls and handlers by reflection. Most tests open a new set from the type 11
 * template and change values through panels, grids or dialogs. They then press update or refresh
 * and check labels by figure handle, lines of the material list, or figure properties. The layer
 * and text style tests write layers.cfg or fontstyles.cfg next to the executable and delete it in
 * finally, so later sets start from the defaults. Tests run one at a time and each closes its own
 * windows.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using VectorDraw.Geometry;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;
using 数据结构;
using 自定义实体;
using 料仓;
using 料仓.Comp;

namespace Silo.Tests
{
    /// <summary>
    /// What the user does through the main window and the settings dialogs, each run as the main window joins the drawings.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensTheThreeDrawingsOfANewSet()
        {
            frmMain main = Drawings.NewSet();

            // A new set opens one child window each for 总图, 详图 and 接管.
            Assert.Equal(3, main.MdiChildren.Length);
            Assert.Single(Drawings.Doc(main.图纸.总图).ActiveLayOut.Entities.OfType<料仓罐壁>());
            Assert.Equal(4, Drawings.Doc(main.图纸.详图).ActiveLayOut.Entities.OfType<vdInsert>().Count());
            Assert.Single(Drawings.Doc(main.图纸.接管).ActiveLayOut.Entities.OfType<ParamModal.Param接管>());
            main.Close();
        }

        [Fact]
        public void GeneralDrawingShowsItsViewsAndComputedLabels()
        {
            frmMain main = Drawings.NewSet();
            vdDocument doc = Drawings.Doc(main.图纸.总图);

            Drawings.Find<料仓罐底>(doc);
            Drawings.Find<顶视图>(doc);
            Drawings.Find<接管列表>(doc);
            Drawings.Find<管口表>(doc);
            // Labels are read by their fixed handles in the template.
            Assert.Equal("常压", Drawings.Text(doc, 7));
            // Roof plate: π·6500²/4/cos15°·6·7850/1e9 and edge angle: π·6500·728.8·7850/1e9.
            Assert.Equal("1618", Drawings.Text(doc, 11));
            Assert.Equal("117", Drawings.Text(doc, 13));
            // π·(3270²−3250²)·1000·7850/1e9 = 3216 kg for the first 1000 high, 20 thick band.
            Assert.Equal(",筒体 DN6500 L=1000 S=20,1,aaaa,3216,3216", Drawings.Find<材料列表>(doc).材料[0]);
            main.Close();
        }

        [Fact]
        public void UpdateTakesTheBandsTopViewAndDiameterFromThePanel()
        {
            frmMain main = Drawings.NewSet();
            Drawings.Field<TabControl>(main, "tabControl").SelectedIndex = 1;
            Control shell = Drawings.Field<Control>(main, "fdTongTi");
            // Selecting the first list item picks the band that the edit handler works on.
            Drawings.Field<ListView>(shell, "lvGuanBiFD").Items[0].Selected = true;
            // 修改分带 opens frmFenDai on the chosen band.
            Drawings.WhenShown<frmFenDai>(dialog =>
            {
                dialog.高度 = "1500";
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();
            });
            Drawings.Raise(shell, "btnFdEdit_Click", shell, EventArgs.Empty);
            Control topView = Drawings.Field<Control>(main, "dingST");
            Drawings.Field<TextBox>(topView, "tbzongjingeshu").Text = "8";
            Drawings.Field<TextBox>(topView, "tbL_b1").Text = "300";
            Drawings.Field<ComboBox>(topView, "tbcl_13_xs").Text = "L63×6";
            // The diameter is set on the drawing object directly, not through a panel.
            main.图纸.总图.罐内直径 = 7000;

            Drawings.Field<Button>(main, "btnUpdate").PerformClick();

            vdDocument doc = Drawings.Doc(main.图纸.总图);
            // Only the band height changes to 1500. The thickness 20 and aaaa are kept.
            Assert.Equal("1500;20;aaaa", main.图纸.总图.筒体分带[0]);
            // π·(3520²−3500²)·1500·7850/1e9 = 5194 kg for the new diameter and height.
            Assert.Equal(",筒体 DN7000 L=1500 S=20,1,aaaa,5194,5194", Drawings.Find<材料列表>(doc).材料[0]);
            // Hoop ribs: 2·2100·tan(π/8) long, one per longitudinal rib.
            Assert.Contains(",环向筋  L=1740,8,,0,0", Drawings.Find<材料列表>(doc).材料);
            // Handle 11 follows the diameter: π·7000²/4/cos15°·6·7850/1e9 ≈ 1877.
            Assert.Equal("1877", Drawings.Text(doc, 11));
            // The top view text boxes are copied into the drawing's properties on update.
            Assert.Equal(300, main.图纸.总图.纵向筋到中心线距离);
            Assert.Equal("L63×6", main.图纸.总图.横向筋形式);
            main.Close();
        }

        [Fact]
        public void DetailBlockParametersAreEditedAndReevaluated()
        {
            frmMain main = Drawings.NewSet();
            frmXiangTuChild form = (frmXiangTuChild)main.图纸.详图.窗体;
            vdInsert[] blocks = Drawings.Doc(main.图纸.详图).ActiveLayOut.Entities.OfType<vdInsert>().ToArray();
            vdInsert lug = blocks[0];
            // Blocks stand 30 apart whatever their own left edge: xt02's is at x = 5.
            Box left = blocks[1].Block.BoundingBox();
            // The right edge of the left block is its insertion x plus box Min.x plus Width. The
            // left edge of the right block is its insertion x plus its own box Min.x.
            Assert.Equal(30, blocks[2].InsertionPoint.x + blocks[2].Block.BoundingBox().Min.x
                - (blocks[1].InsertionPoint.x + left.Min.x + left.Width), 6);
            // A block whose table has no parameters leaves the grid with its header only.
            main.图纸.详图.GetParamByBlockName(blocks[3].Block.Name).ParamsTable.Clear();
            // The first Pick also creates the grip selection. The lug is picked after a block with
            // an empty table, so the grid is rebuilt for the lug.
            Drawings.Pick(form, blocks[3]);
            Drawings.Pick(form, lug);
            C1FlexGrid grid = Drawings.Field<C1FlexGrid>(form, "gridParam");
            Assert.Equal("xt01", lug.Block.Name);
            // Six rows are the header row plus the lug's parameter rows.
            Assert.Equal(6, grid.Rows.Count);
            // Edit takes grid row and column numbers: column 1 holds the name that RowOf searches,
            // and column 2 holds the value.
            Drawings.Edit(grid, Drawings.RowOf(grid, "B"), 2, "240");
            Drawings.Raise(form, "btnRefresh_Click", form, EventArgs.Empty);

            // The shown block is reloaded from its evaluated copy.
            Assert.Contains(Drawings.Field<vdEntities>(lug.Block, "Entities").OfType<vdDimension>(), d => d.dimText == "240");
            main.Close();
        }

        [Fact]
        public void NozzleParametersLabelsAndFlangeSelection()
        {
            frmMain main = Drawings.NewSet();
            frmJieGuanChild form = (frmJieGuanChild)main.图纸.接管.窗体;
            vdDocument doc = Drawings.Doc(main.图纸.接管);
            C1FlexGrid grid = Drawings.Field<C1FlexGrid>(form, "gridParam");

            // jg_DN = 150 should show as DN150 at handle 10.
            Drawings.Edit(grid, Drawings.RowOf(grid, "jg_DN"), 2, "150");
            // A string parameter (ParamType 1) is sent quoted, or the label would stay.
            Drawings.Edit(grid, Drawings.RowOf(grid, "jg_yongtu"), 2, "出料口");
            Drawings.Raise(form, "btnRefresh_Click", form, EventArgs.Empty);
            Assert.Equal("DN150", Drawings.Text(doc, 10));
            Assert.Equal("出料口", Drawings.Text(doc, 8));

            ParamModal.Param接管 nozzle = Drawings.Find<ParamModal.Param接管>(doc);
            Drawings.Pick(form, nozzle);
            PropertyGrid properties = Drawings.Field<PropertyGrid>(form, "propertyGrid1");
            Assert.IsType<ParamModal.p接管>(properties.SelectedObject);
            DBDataDataSet db = new DBDataDataSet();
            db.ReadXml(Application.StartupPath + "\\Data\\DBData.xml");
            // The flange row with the largest D is chosen. The assertion that follows shows the
            // nozzle does not already have that D, so the later equality proves the dialog set it.
            DBDataDataSet.法兰数据Row row = db.法兰数据.Rows.Cast<DBDataDataSet.法兰数据Row>().OrderByDescending(r => r.D).First();
            form.SetFigProperty(properties.SelectedObject, null);
            Assert.NotEqual(row.D, nozzle.法兰外径);
            // 设置法兰参数 opens frmSelFL: the row is chosen there and 确定 pressed.
            Drawings.WhenShown<frmSelFL>(dialog =>
            {
                Drawings.Field<DataGridView>(dialog, "gridFL").Rows.Cast<DataGridViewRow>()
                    .First(r => ((DataRowView)r.DataBoundItem)["D"].Equals(row.D)).Selected = true;
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();
            });
            // This handler opens frmSelFL, which the action registered above then works.
            Drawings.Raise(form, "toolStripButton15_Click", form, EventArgs.Empty);
            Assert.Equal(row.D, nozzle.法兰外径);
            // Choosing a flange row sets both the flange's outer diameter and the pipe's outer
            // diameter.
            Assert.Equal(row.jgdn, nozzle.管外直径);
            main.Close();
        }

        [Fact]
        public void LayerDialogSettingsAreAppliedToTheNextTemplate()
        {
            try
            {
                frmLayersSet dialog = new frmLayersSet();
                dialog.Show();
                // A colour or line weight dialog that is cancelled changes none of the marked layers.
                ListView list = Drawings.Field<ListView>(dialog, "lstLayers");
                // ToolTipText "ON" marks the items that the colour and line weight clicks apply
                // to.
                list.Items["2外轮廓线"].ToolTipText = "ON";
                list.Items["4标注线"].ToolTipText = "ON";
                Drawings.WhenShown<VectorDraw.Professional.Dialogs.frmColor>(d => ((Button)d.CancelButton).PerformClick());
                ClickCell(dialog, list.Items["4标注线"], 1);
                Drawings.WhenShown<VectorDraw.Professional.Dialogs.GetLineWeightDialog>(d => ((Button)d.CancelButton).PerformClick());
                ClickCell(dialog, list.Items["4标注线"], 3);
                // The Tag text lists the name, colour, line type and line weight, which stay
                // unchanged after both dialogs are cancelled.
                Assert.Equal("2外轮廓线,-989855737,Continuous,40", list.Items["2外轮廓线"].Tag.ToString());
                // The colour, line type and line weight clicks store the picked values in the item's layer.
                CustomLayers edited = (CustomLayers)Drawings.Field<ListView>(dialog, "lstLayers").Items["2外轮廓线"].Tag;
                // The picked values are written straight into the item's layer instead of going
                // through the dialogs.
                edited.Color = -1023410174;
                edited.LineType = "DASHED2";
                edited.LineWeight = 50;
                // 确定 saves the layers to layers.cfg, and the next template load applies them.
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();

                frmMain main = Drawings.NewSet();
                vdLayer layer = Drawings.Doc(main.图纸.总图).Layers.FindName("2外轮廓线");
                Assert.Equal(-1023410174, layer.PenColor.ToInt32());
                Assert.Equal("DASHED2", layer.LineType.ToString());
                Assert.Equal((VdConstLineWeight)50, layer.LineWeight);
                main.Close();
            }
            finally
            {
                // The file is removed so later sets open with the default layers.
                File.Delete(Application.StartupPath + "\\layers.cfg");
            }
        }

        private static void ClickCell(frmLayersSet dialog, ListViewItem item, int column)
        {
            Rectangle cell = item.SubItems[column].Bounds;
            // The click lands 2 pixels inside the cell, so the hit test finds that column.
            Drawings.Raise(dialog, "lstLayers_MouseUp", item.ListView, new MouseEventArgs(MouseButtons.Left, 1, cell.X + 2, cell.Y + 2, 0));
        }

        [Fact]
        public void TextStyleDialogSettingsAreAppliedToTheNextTemplate()
        {
            try
            {
                // The dialog opens with its first style, 中文, in the editors; 确定 stores them in it.
                frmFontStyleSet dialog = new frmFontStyleSet();
                dialog.Show();
                Drawings.Field<ComboBox>(dialog, "cbxFont").SelectedItem = "simplex.shx";
                Drawings.Field<CheckBox>(dialog, "cbBigFont").Checked = false;
                Drawings.Field<TextBox>(dialog, "tbFontHeight").Text = "5";
                Drawings.Field<TextBox>(dialog, "tbFontWidthFactor").Text = "0.8";
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();

                frmMain main = Drawings.NewSet();
                vdTextstyle style = Drawings.Doc(main.图纸.总图).TextStyles.FindName("中文");
                Assert.Equal("simplex.shx", style.FontFile);
                // With the big font box cleared, the style stores an empty big font file.
                Assert.Equal("", style.BigFontFile);
                Assert.Equal(5, style.Height);
                Assert.Equal(0.8, style.WidthFactor);
                main.Close();
            }
            finally
            {
                File.Delete(Application.StartupPath + "\\fontstyles.cfg");
            }
        }

        [Fact]
        public void TextStyleDialogShowsEachStylesBigFontAndKeepsWhatItsEditorsCannotHold()
        {
            string file = Application.StartupPath + "\\fontstyles.cfg";
            string[] styles = { "中文,romans.shx,Hztxt.shx,4,0.7", "标题,nosuch.shx,gbcbig.shx,5,0.8" };
            try
            {
                File.WriteAllLines(file, styles);
                frmFontStyleSet dialog = new frmFontStyleSet();
                dialog.Show();
                // Selecting the second item loads 标题 into the editors.
                Drawings.Field<ListView>(dialog, "lvFontStyles").Items[1].Selected = true;
                Assert.Equal("gbcbig.shx", Drawings.Field<ComboBox>(dialog, "cbxBigFont").Text);
                // A font missing from the list and a height that is not a number keep the style's own.
                Drawings.Field<TextBox>(dialog, "tbFontHeight").Text = "abc";
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();
                // The file is unchanged: nosuch.shx is not in the font list, and "abc" is not a
                // number, so the style keeps its own values.
                Assert.Equal(styles, File.ReadAllLines(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PrintPreviewDrawsTheActiveDrawing()
        {
            frmMain main = Drawings.NewSet();
            int drawing = DarkPixelsInPreview(Drawings.Doc(main.图纸.总图));
            // An empty document's preview has only the sheet's outline.
            int sheet = DarkPixelsInPreview(new vdDocumentComponent().Document);
            // A drawn preview must have more than twice the dark pixels of the bare sheet's
            // outline.
            Assert.True(drawing > 2 * sheet, drawing + " dark pixels, the bare sheet " + sheet);
            main.Close();
        }

        private static int DarkPixelsInPreview(vdDocument doc)
        {
            using (frmPrintPreview preview = new frmPrintPreview())
            {
                preview.InitializeExtra(doc.ActionLayout.Printer);
                Bitmap image = (Bitmap)Drawings.Field<PictureBox>(preview, "picPreview").Image;
                int dark = 0;
                for (int x = 0; x < image.Width; x++)
                {
                    for (int y = 0; y < image.Height; y++)
                    {
                        // A pixel with brightness below 0.3 counts as dark.
                        dark += image.GetPixel(x, y).GetBrightness() < 0.3f ? 1 : 0;
                    }
                }
                return dark;
            }
        }

        [Fact]
        public void SavedSetOpensWithItsParametersAndDrawings()
        {
            string file = Path.Combine(Path.GetTempPath(), "silo-saved.lc");
            frmMain main = Drawings.NewSet();
            main.图纸.总图.罐内直径 = 7000;
            // The nozzle's parameter is written straight into its value table.
            Drawings.Field<Hashtable>(main.图纸.接管, "values")["jg_DN"] = "150";
            // Update runs before saving so the stored labels are the computed ones.
            main.图纸.Update();
            main.保存(file);
            main.Close();

            frmMain opened = new frmMain();
            opened.Show();
            opened.打开(file);
            // The file is deleted only after 打开 has read it.
            File.Delete(file);

            Assert.Equal(7000, opened.图纸.总图.罐内直径);
            Assert.Equal(5, opened.图纸.总图.筒体分带.Count);
            Assert.Equal("1877", Drawings.Text(Drawings.Doc(opened.图纸.总图), 11));
            Assert.Equal("DN150", Drawings.Text(Drawings.Doc(opened.图纸.接管), 10));
            Assert.Equal(4, Drawings.Doc(opened.图纸.详图).ActiveLayOut.Entities.OfType<vdInsert>().Count());
            opened.Close();
        }
    }
}
