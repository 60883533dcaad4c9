/*
 * Tests CalculateExpress, the evaluator for label templates, mostly through CalExpress, which
 * reports a failed evaluation by returning false and hands back the value through an out
 * parameter. SetVar, Reset and the section-area table (AddCaiLiaoJieMianJi, ClearCaiLiao) feed it
 * names. The last test runs 扩充哑图.Update, which writes each evaluated template into the text figure
 * with the matching handle. Numbers come back as double and a sum that involves a string comes
 * back as a string, so the expected values are 7.0 or "φ50" rather than ints.
 */
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Components;
using Xunit;
using 数据结构;
using 自定义实体;

namespace Silo.Tests
{
    /// <summary>
    /// The label language every template is computed in.
    /// </summary>
    public class CalculateExpressTests
    {
        private static object Value(CalculateExpress cal, string expr)
        {
            object result;
            // The expression is the assertion message, so a failure names the input that broke.
            Assert.True(cal.CalExpress(expr, out result), expr);
            return result;
        }

        [Fact]
        public void ProductsBindTighterThanSumsAndParenthesesFirst()
        {
            CalculateExpress cal = new CalculateExpress();
            Assert.Equal(7.0, Value(cal, "1+2*3"));
            Assert.Equal(9.0, Value(cal, "(1+2)*3"));
            // 26/4 gives 6.5, not 6, so division is floating point: -6 + 6.5 = 0.5.
            Assert.Equal(0.5, Value(cal, "-2*3+26/4"));
            Assert.Equal(4.0, Value(cal, "10-2*3"));
            // sqrt(16) = 4 and cos(0) = 1. sin(PI) is multiplied by tan(0) = 0, so the small
            // floating residue of sin(PI) does not keep the sum from being exactly 5.
            Assert.Equal(5.0, Value(cal, "sqrt(16)+cos(0)+sin(PI)*tan(0)"));
        }

        [Fact]
        public void PlusJoinsStringsWhenEitherSideIsOne()
        {
            CalculateExpress cal = new CalculateExpress();
            cal.SetVar("d = 50");
            cal.SetVar("cl = \"Q235-B\"");
            // A string on either side turns + into concatenation, and 50 is written with no
            // decimal part.
            Assert.Equal("φ50", Value(cal, "\"φ\"+d"));
            Assert.Equal("50Q235-B", Value(cal, "d+cl"));
        }

        [Fact]
        public void AVariableSeesOnlyVariablesSetBeforeIt()
        {
            CalculateExpress cal = new CalculateExpress();
            // r is defined before Di exists, so r cannot be computed.
            cal.SetVar("r = Di/2");
            cal.SetVar("Di = 6500");
            object result;
            // Defining Di afterwards does not make the earlier r computable.
            Assert.False(cal.CalExpress("r", out result));
            // Once r is set again after Di, it gives 6500/2 + 10 = 3260.
            cal.SetVar("r = Di/2 + 10");
            Assert.Equal(3260.0, Value(cal, "r"));
            // Reset drops every variable, Di included.
            cal.Reset();
            Assert.False(cal.CalExpress("Di", out result));
        }

        [Fact]
        public void UnknownNamesFunctionsAndBadSyntaxGiveFalse()
        {
            CalculateExpress cal = new CalculateExpress();
            object result;
            Assert.False(cal.CalExpress("nosuch*2", out result));
            Assert.False(cal.CalExpress("foo(2)", out result));
            Assert.False(cal.CalExpress("(1+2", out result));
            Assert.False(cal.CalExpress("1 +", out result));
            Assert.False(cal.CalExpress("1 2", out result));
            // * on a string fails, because only + has a string meaning.
            Assert.False(cal.CalExpress("\"a\"*2", out result));
        }

        [Fact]
        public void JieMianJiGivesTheRegisteredSectionArea()
        {
            CalculateExpress cal = new CalculateExpress();
            cal.AddCaiLiaoJieMianJi("L63×6", 728.8);
            cal.SetVar("xs = \"L63×6\"");
            // 728.8·2 = 1457.6, compared to six decimal places.
            Assert.Equal(1457.6, (double)Value(cal, "JieMianJi(xs)*2"), 6);
            object result;
            Assert.False(cal.CalExpress("JieMianJi(\"L75×8\")", out result));
            // After ClearCaiLiao the name registered above no longer resolves.
            cal.ClearCaiLiao();
            Assert.False(cal.CalExpress("JieMianJi(xs)", out result));
        }

        [Fact]
        public void AFailedLabelKeepsItsTextWhileTheOthersAreComputed()
        {
            vdDocument doc = new vdDocumentComponent().Document;
            vdText failing = new vdText();
            vdText computed = new vdText();
            foreach (vdText t in new vdText[] { failing, computed })
            {
                t.SetUnRegisterDocument(doc);
                t.setDocumentDefaults();
                t.TextString = "old";
                doc.ActiveLayOut.Entities.AddItem(t);
            }
            扩充哑图 labels = new 扩充哑图();
            labels.Document = doc;
            labels.HDataSet.ParamsTable.Rows.Add("H", "1200", "", 0);
            labels.HDataSet.BaseDataTable.Rows.Add(failing.HandleId, "nosuch*H");
            labels.HDataSet.BaseDataTable.Rows.Add(computed.HandleId, "H/7");
            // H=H+200 raises H from 1200 to 1400 before the labels are computed, so H/7 gives 200.
            labels.参数值.Add("H=H+200");

            labels.Update();

            // The failing template leaves its label unchanged, and the row after it is still
            // computed.
            Assert.Equal("old", failing.TextString);
            Assert.Equal("200", computed.TextString);
        }
    }
}
