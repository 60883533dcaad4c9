using System.Linq;
using System.Windows.Forms;
using Xunit;
using 数据结构;
using 自定义实体;
using 料仓;
using 料仓.Comp;

namespace Silo.Tests
{
    /// <summary>
    /// The rules the jobs rest on: the design data, band texts, the material list, the settings
    /// lines and the detail block cache.
    /// </summary>
    public class RuleTests
    {
        private static DBDataDataSet Database()
        {
            DBDataDataSet db = new DBDataDataSet();
            db.ReadXml(Application.StartupPath + "\\Data\\DBData.xml");
            return db;
        }

        [Fact]
        public void DatabaseFindsSeriesAndSpecsByKey()
        {
            DBDataDataSet db = Database();
            Assert.Equal(114.3, db.法兰.FindBy系列("100-A").钢管外径);
            Assert.True(db.法兰.FindBy系列("100-A")._法兰体积_立方毫米_ > 0);
            Assert.True(db.材料形式.FindBy规格("φ90×4").截面积 > 0);
            Assert.Null(db.材料形式.FindBy规格("nosuch"));
            Assert.NotEmpty(db.钢材料.Rows);
            Assert.NotEmpty(db.铝材料.Rows);
        }

        [Fact]
        public void HopperSeriesSetsThePipeDiameterOnlyWhenFound()
        {
            料仓图纸 set = new 料仓图纸();
            set.DataDB = Database();
            set.总图.漏斗DN = "150-A";
            double pipe = set.总图.漏斗外直径;
            Assert.Equal(Database().法兰.FindBy系列("150-A").钢管外径, pipe);
            set.总图.漏斗DN = "nosuch";
            Assert.Equal(pipe, set.总图.漏斗外直径);
        }

        [Fact]
        public void BandTextsRoundTripThroughContent()
        {
            FDInfo band = new FDInfo();
            band.Content = "3000;10;Q235-B";
            Assert.Equal(3000, band.Height);
            Assert.Equal(10, band.Thickness);
            Assert.Equal("Q235-B", band.CaiLiao);
            Assert.Equal("3000;10;Q235-B;", band.Content);

            SmallBInfo small = new SmallBInfo("100", "10", "60", "500", "150");
            small.Content = "120;8;45;600;200;Q345R;L63×6;7";
            Assert.Equal("120;8;45;600;200;Q345R;L63×6;7", small.Content);
            small.Content = "120;8;45;600;200;Q345R";
            Assert.Equal(5, small.JCount);
            Assert.Equal("L63×6", small.Guige);
        }

        [Fact]
        public void BandDialogRefusesAHeightThatIsNotANumber()
        {
            using (frmFenDai dialog = new frmFenDai())
            {
                dialog.Index = "3";
                dialog.Show();
                dialog.高度 = "abc";
                dialog.厚度 = "10";
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                dialog.高度 = "2500";
                Drawings.Field<Button>(dialog, "btnOK").PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("第3带分带", dialog.Index);
            }
        }

        [Fact]
        public void MaterialListMergesOnlyAdjacentEqualBandsAndListsTheRings()
        {
            frmMain main = Drawings.NewSet();
            料仓总图 zongtu = main.图纸.总图;
            zongtu.筒体分带.Clear();
            zongtu.筒体分带.AddRange(new string[] { "1000;10;Q235-B", "1000;10;Q235-B", "2000;10;Q235-B", "1000;10;Q235-B" });
            zongtu.加强圈高度 = "1000,2000，3000";
            zongtu.加强圈形式 = "L63×6";
            zongtu.加强圈材料 = "Q235-B";

            main.图纸.Update();

            // π·(3260²−3250²)·1000·8700/1e9 = 1779 kg a band; a ring is π·6500·728.8·8700/1e9.
            Assert.Equal(new string[] {
                ",筒体 DN6500 L=1000 S=10,2,Q235-B,1779,3559",
                ",筒体 DN6500 L=2000 S=10,1,Q235-B,3559,3559",
                ",筒体 DN6500 L=1000 S=10,1,Q235-B,1779,1779",
            }, Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料.Take(3));
            Assert.Contains(",罐壁加强圈-L63×6,3,Q235-B,129,388", Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料);
            main.Close();
        }

        [Fact]
        public void AluminiumSiloWeighsWithItsOwnDensityAndASingleHopperBandIsNamedPlainly()
        {
            frmMain main = Drawings.NewSet();
            料仓总图 zongtu = main.图纸.总图;
            zongtu.料仓材料 = "铝材";
            zongtu.料斗分带.Clear();
            zongtu.料斗分带.Add("2678;10;5083");

            main.图纸.Update();

            var rows = Drawings.Find<材料列表>(Drawings.Doc(zongtu)).材料;
            Assert.Equal(",筒体 DN6500 L=1000 S=20,1,aaaa,1106,1106", rows[0]);
            Assert.Contains(rows, r => r.StartsWith(",料斗,1,5083,,"));
            main.Close();
        }

        [Fact]
        public void SettingsLinesRoundTrip()
        {
            CustomLayers layer = new CustomLayers("2外轮廓线,-989855737,Continuous,40", 0);
            Assert.Equal("2外轮廓线", layer.Name);
            Assert.Equal(-989855737, layer.Color);
            Assert.Equal("Continuous", layer.LineType);
            Assert.Equal(40, layer.LineWeight);
            Assert.Equal("2外轮廓线,-989855737,Continuous,40", layer.ToString());

            CustomFontStyle style = new CustomFontStyle("字母数字,romans.shx,,4,0.7");
            Assert.Equal("", style.BigFont);
            Assert.Equal(0.7, style.WidthFactor);
            Assert.Equal("字母数字,romans.shx,,4,0.7", style.ToString());
            Assert.Equal("中文,romans.shx,Hztxt.shx,4,0.7", new CustomFontStyle("中文,romans.shx,Hztxt.shx,4,0.7").ToString());
        }

        [Fact]
        public void DetailBlockDataIsCachedAndATypeChangeDropsOnlyTheTypeBlocks()
        {
            frmMain main = Drawings.NewSet();
            料仓详图 xiangtu = main.图纸.详图;
            可计算哑图数据 lug = xiangtu.GetParamByBlockName("xt01");
            可计算哑图数据 common = xiangtu.GetParamByBlockName("xt10");
            Assert.Same(lug, xiangtu.GetParamByBlockName("xt01"));
            Assert.Equal("xt01", lug.DataSetName);

            xiangtu.路径 = "22";

            Assert.NotSame(lug, xiangtu.GetParamByBlockName("xt01"));
            Assert.Same(common, xiangtu.GetParamByBlockName("xt10"));
            main.Close();
        }
    }
}
