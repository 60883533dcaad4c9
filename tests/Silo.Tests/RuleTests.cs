/*
 * Each test builds silo drawings through the Drawings helpers, changes parameters on the general
 * drawing (总图) or on the form, calls Update and checks the material rows, band texts or entities
 * that come out. A test that opens a main form with Drawings.NewSet closes it at the end. Only the
 * nozzle test changes the thread culture, and it puts the saved culture back in a finally block.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Professional.Components;
using VectorDraw.Professional.vdObjects;
using Xunit;
using 数据结构;
using 自定义实体;
using 料仓;

namespace Silo.Tests
{
    /// <summary>
    /// The rules the drawings rest on: the hopper series, band texts, the material list and the detail
    /// block cache.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Each call reads a fresh dataset from Data\DBData.xml under the application's startup
        /// folder, so the expected value in the hopper test comes from a separate copy of the data.
        /// </summary>
        private static DBDataDataSet Database()
        {
            DBDataDataSet db = new DBDataDataSet();
            db.ReadXml(Application.StartupPath + "\\Data\\DBData.xml");
            return db;
        }

        [Fact]
        public void HopperSeriesSetsThePipeDiameterOnlyWhenFound()
        {
            料仓图纸 set = new 料仓图纸();
            set.DataDB = Database();
            set.总图.漏斗DN = "150-A";
            double pipe = set.总图.漏斗外直径;
            Assert.Equal(Database().法兰.FindBy系列("150-A").钢管外径, pipe);
            // An unknown series leaves the earlier diameter in place instead of clearing it.
            set.总图.漏斗DN = "nosuch";
            Assert.Equal(pipe, set.总图.漏斗外直径);
        }

        [Fact]
        public void BandTextsRoundTripThroughContent()
        {
            FDInfo band = new FDInfo();
            // Content is split on semicolons into height, thickness and material.
            band.Content = "3000;10;Q235-B";
            Assert.Equal(3000, band.Height);
            Assert.Equal(10, band.Thickness);
            Assert.Equal("Q235-B", band.CaiLiao);
            // Reading Content back joins the fields with a trailing semicolon.
            Assert.Equal("3000;10;Q235-B;", band.Content);

            SmallBInfo small = new SmallBInfo("100", "10", "60", "500", "150");
            small.Content = "120;8;45;600;200;Q345R;L63×6;7";
            Assert.Equal("120;8;45;600;200;Q345R;L63×6;7", small.Content);
            // The test expects six fields to keep the earlier Guige of "L63×6" while JCount
            // becomes 5.
            small.Content = "120;8;45;600;200;Q345R";
            Assert.Equal(5, small.JCount);
            Assert.Equal("L63×6", small.Guige);
        }

        [Fact]
        public void MaterialListMergesOnlyAdjacentEqualBandsAndListsTheRings()
        {
            frmMain main = Drawings.NewSet();
            料仓总图 zongtu = main.图纸.总图;
            zongtu.筒体分带.Clear();
            // The first two bands are equal and adjacent, so they merge into one row with a count
            // of 2. The fourth band matches them but stands apart, so it gets its own row. The
            // fifth differs only in material.
            zongtu.筒体分带.AddRange(new string[] { "1000;10;Q235-B", "1000;10;Q235-B", "2000;10;Q235-B", "1000;10;Q235-B", "1000;10;Q345R" });
            // The heights are split on both the ASCII comma and the full-width comma, which gives
            // three rings.
            zongtu.加强圈高度 = "1000,2000，3000";
            zongtu.加强圈形式 = "L63×6";
            zongtu.加强圈材料 = "Q235-B";

            main.图纸.Update();

            // π·(3260²−3250²)·1000·7850/1e9 = 1605 kg a band; a ring is π·6500·728.8·7850/1e9.
            Assert.Equal(new string[] {
                ",筒体 DN6500 L=1000 S=10,2,Q235-B,1605,3211",
                ",筒体 DN6500 L=2000 S=10,1,Q235-B,3211,3211",
                ",筒体 DN6500 L=1000 S=10,1,Q235-B,1605,1605",
                ",筒体 DN6500 L=1000 S=10,1,Q345R,1605,1605",
            }, Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料.Take(4));
            // The total is computed before rounding. For a band, 1605.47 kg times 2 gives 3210.9,
            // shown as 3211.
            Assert.Contains(",罐壁加强圈-L63×6,3,Q235-B,117,350", Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料);
            main.Close();
        }

        [Fact]
        public void AluminiumSiloWeighsWithItsOwnDensityAndASingleHopperBandIsNamedPlainly()
        {
            frmMain main = Drawings.NewSet();
            料仓总图 zongtu = main.图纸.总图;
            zongtu.料仓材料 = "铝材";
            zongtu.料斗分带.Clear();
            // With just one hopper band, the row is named 料斗 with no size and an empty unit-weight
            // column.
            zongtu.料斗分带.Add("2678;10;5083");

            main.图纸.Update();

            var rows = Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料;
            Assert.Equal(",筒体 DN6500 L=1000 S=20,1,aaaa,1106,1106", rows[0]);
            // Cone: 2678/cos30°·10·2π·(1339·tan30°+5+1750)·2700/1e9 = 1326 kg.
            Assert.Contains(",料斗,1,5083,,1326", rows);
            main.Close();
        }

        [Fact]
        public void HopperBandsAreFilledUpToTheConeTop()
        {
            frmMain main = Drawings.NewSet();
            料仓总图 zongtu = main.图纸.总图;
            zongtu.料斗分带.Clear();
            zongtu.料斗分带.AddRange(new string[] { "1000;10;Q235-B", "1000;10;Q235-B" });
            main.图纸.Update();

            料仓罐底 hopper = Drawings.Find<料仓罐底>(Drawings.Doc(zongtu));
            // Figures is called before 分带 is read, so the hopper's entities are built first.
            Drawings.Figures(hopper);
            FDInfo band = new FDInfo();
            band.Content = hopper.分带[1];
            // The last band is stretched so that the bands add up to the computed cone height:
            // that height minus the first band's 1000, compared to zero decimals.
            Assert.Equal(hopper.CalVailedValue(hopper.内直径, hopper.漏斗外直径, hopper.过渡段半径, hopper.顶角) - 1000, band.Height, 0);
            main.Close();
        }

        [Fact]
        public void SmallHopperMovesTheMaterialListUpOnce()
        {
            frmMain main = Drawings.NewSet();
            材料列表 list = Drawings.Find<材料列表>(Drawings.Doc(main.图纸.总图));
            // The list's y position is taken before the small hopper is switched on.
            double y = list.Origin.y;
            main.图纸.总图.是否有小料斗 = true;
            main.图纸.Update();
            // A second Update must not move the list again, so the 32 offset is applied only once.
            main.图纸.Update();
            Assert.Equal(y + 32, list.Origin.y, 6);
            main.Close();
        }

        [Fact]
        public void TopViewIsDrawnWithoutLugsOrShellBands()
        {
            frmMain main = Drawings.NewSet();
            // The change goes through the form's own controls, setting the lug count to 0 and
            // emptying the shell band list, so the update button copies those values into the
            // general drawing.
            Drawings.Field<TextBox>(Drawings.Field<Control>(main, "dingST"), "tbdiaoergeshu").Text = "0";
            Drawings.Field<ListView>(Drawings.Field<Control>(main, "fdTongTi"), "lvGuanBiFD").Items.Clear();
            Drawings.Field<Button>(main, "btnUpdate").PerformClick();

            Assert.Empty(main.图纸.总图.筒体分带);
            Assert.NotEmpty(Drawings.Figures(Drawings.Find<顶视图>(Drawings.Doc(main.图纸.总图))));
            main.Close();
        }

        [Fact]
        public void NozzlePartsSaveAndOpenUnderADecimalComma()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator, so saving and opening must not
                // depend on the current culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                frmMain main = Drawings.NewSet();
                vdDocument doc = Drawings.Doc(main.图纸.接管);
                ParamModal.Param接管 nozzle = Drawings.Find<ParamModal.Param接管>(doc);
                // The template writes 114.3 and 107.1 with a decimal point.
                Assert.Equal(114.3, nozzle.管外直径);
                nozzle.是否有把手 = true;
                nozzle.法兰外径 = 250.5;
                nozzle.垫片外径 = 162.5;
                ParamModal.Param接管 opened = SavedAndOpened(doc);
                Assert.Equal(107.1, opened.法兰内径);
                Assert.Equal(250.5, opened.法兰外径);
                Assert.Equal(162.5, opened.垫片外径);
                // The handle diameter comes back as 2.5 once the handle is switched on.
                Assert.Equal(2.5, opened.把手直径);

                nozzle.是否有法兰盖 = false;
                // The handle sits on the blind flange and goes with it.
                Assert.False(nozzle.是否有把手);
                // Explode builds the figures that the change cleared.
                Assert.NotEmpty(nozzle.Explode());
                Assert.False(SavedAndOpened(doc).是否有法兰盖);
                main.Close();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private static ParamModal.Param接管 SavedAndOpened(vdDocument doc)
        {
            // A fixed temporary file name is used, and the file is deleted as soon as it has been
            // opened.
            string file = Path.Combine(Path.GetTempPath(), "silo-nozzle.vdcl");
            doc.SaveAs(file);
            // Opening into a new component's document gives a copy that is separate from the one
            // that was saved.
            vdDocument opened = new vdDocumentComponent().Document;
            opened.Open(file);
            File.Delete(file);
            return Drawings.Find<ParamModal.Param接管>(opened);
        }

        [Fact]
        public void DetailBlockDataIsCachedAndATypeChangeDropsOnlyTheTypeBlocks()
        {
            frmMain main = Drawings.NewSet();
            料仓详图 xiangtu = main.图纸.详图;
            可计算哑图数据 lug = xiangtu.GetParamByBlockName("xt01");
            可计算哑图数据 common = xiangtu.GetParamByBlockName("xt10");
            // A second lookup by the same block name returns the cached instance.
            Assert.Same(lug, xiangtu.GetParamByBlockName("xt01"));
            Assert.Equal("xt01", lug.DataSetName);

            // After 路径 changes, xt01 is rebuilt, but xt10 stays as the same cached object.
            xiangtu.路径 = "22";

            Assert.NotSame(lug, xiangtu.GetParamByBlockName("xt01"));
            Assert.Same(common, xiangtu.GetParamByBlockName("xt10"));
            main.Close();
        }
    }
}
