/*
 * Exercises the bill path from a generated bill XML file to the merged report PDF, along with the
 * helpers the report builder relies on. Bill writes one bill file with two sections of units; the
 * first test opens it through the main form's private DoOpenExternFile. It then reads the history
 * record, the extracted PDF's page count, its nested outline and the text of single pages. Smaller
 * tests pin the Chinese capital amount converter, the positional Replaces helper and the numeric
 * file-name sort. The last test pins the outline nesting that MergePdfHelper derives from
 * file-name prefixes and the static XmlBillHelper._jingJiBiao.
 */
using System;
using System.Collections.Generic;
using System.util;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class BillTests
    {
        // an E.2 group: one QdBt of two Qdmx, each with its 定额 row
        private const string Item = "<Qdmx Qdbm=\"010101001001\" Mc=\"平整场地\" Sl=\"2\"><Qdxdezj><QdxdezjMx Debm=\"A1-1\" Sl=\"2\" Rgf=\"3\" /></Qdxdezj><Qdxrcjhl /></Qdmx>";

        /// <summary>
        /// Builds one Dwgcxx whose five FywjMx rows add up: the first row takes total - 300 and
        /// three fixed rows of 100 make up the rest. For example, a total of 1000.5 gives 700.5 +
        /// 100 + 100 + 100, with the last row carrying 1000.5 itself; items is appended after Fywj
        /// unchanged.
        /// </summary>
        private static string Unit(string name, decimal total, string items = "") =>
            $"<Dwgcxx Dwgcbh=\"{name}\" Dwgcmc=\"{name}\"><Fywj>"
            + $"<FywjMx Xh=\"1\" Mc=\"分部分项工程\" Je=\"{total - 300}\" Zgj=\"10\" Fyxlb=\"分部分项\" />"
            + "<FywjMx Xh=\"2\" Mc=\"措施项目\" Je=\"100\" Zgj=\"0\" Fyxlb=\"措施项目\" />"
            + "<FywjMx Xh=\"3\" Mc=\"规费\" Je=\"100\" Zgj=\"0\" Fyxlb=\"规费\" />"
            + "<FywjMx Xh=\"4\" Mc=\"税金\" Je=\"100\" Zgj=\"0\" Fyxlb=\"税金\" />"
            + $"<FywjMx Xh=\"5\" Mc=\"工程造价\" Je=\"{total}\" Zgj=\"10\" Fyxlb=\"工程造价\" />"
            + "</Fywj>" + items + "</Dwgcxx>";

        /// <summary>
        /// Writes a bill with two Dxgcxx sections: the first holds two units whose totals 1000.5
        /// and 1000 give its Je of 2000.5. The second holds one unit carrying the QdBt group of two
        /// Item rows plus one Zlje and one Zygczg row. Only that unit has item, Zlje and Zygczg
        /// content, which is what produces the report pages checked from page 10 on.
        /// </summary>
        internal static string Bill(string dir) =>
            TestFiles.Write(Path.Combine(dir, "清单.18atb"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><JingJiBiao Xmbh=\"P1\" Xmmc=\"示例工程\" Version=\"1\" Zjzmj=\"0\">"
                + "<ZhaoBiaoXx Zbr=\"清单招标人\" />"
                + "<TouBiaoXx Zbr=\"清单招标人\" Tbr=\"示例投标人\" TbrDb=\"法人\" Bzr=\"编制人\" BzRq=\"2024-05-06\" Tbzj=\"2000.5\" Bzj=\"0\" />"
                + "<Dxgcxx Dxgcmc=\"一号楼\" Dxgcbh=\"1\" Je=\"2000.5\" Bkjzf=\"200\" Zgj=\"20\" Aqwmf=\"0\" Jzmj=\"0\">"
                + Unit("土建", 1000.5m) + Unit("安装", 1000m) + "</Dxgcxx>"
                + "<Dxgcxx Dxgcmc=\"室外配套工程\" Dxgcbh=\"2\" Je=\"500\" Bkjzf=\"0\" Zgj=\"0\" Aqwmf=\"0\" Jzmj=\"0\">"
                + Unit("道路", 500m, "<Qdxm><QdBt Mc=\"土方\">" + Item + Item + "</QdBt></Qdxm>"
                    + "<Zlje><ZljeMx Xh=\"1\" Mc=\"暂列金额\" Dw=\"项\" Zdje=\"92345.67\" /></Zlje>"
                    + "<Zygczg><ZygczgMx Xh=\"1\" Mc=\"幕墙\" Gcnr=\"安装\" Je=\"205000.50\" /></Zygczg><Rcjhz />") + "</Dxgcxx></JingJiBiao>");

        /// <summary>
        /// Joins the Title of each outline entry with "|", so a whole outline level can be compared
        /// in one assertion; kids must be the list that SimpleBookmark returns.
        /// </summary>
        private static string Titles(object kids) =>
            string.Join("|", ((IList<INullValueDictionary<string, object>>)kids).Select(k => k["Title"].ToString()));

        /// <summary>
        /// Finds the single outline entry with the given title, throwing if none or more than one
        /// match, so a duplicated title also fails the test.
        /// </summary>
        private static INullValueDictionary<string, object> Entry(object kids, string title) =>
            ((IList<INullValueDictionary<string, object>>)kids).Single(k => k["Title"].ToString() == title);

        [Fact]
        public void OpenBillBuildsTheReportPdfWithNestedOutline()
        {
            var form = ZbwjTests.ShownMain();
            // The empty collection that Dialogs.Answer returns shows that opening the bill raised
            // no message box.
            Assert.Empty(Dialogs.Answer(true, () => Priv.Call(form, "DoOpenExternFile", Bill(AppFolder.NewDir()))));

            // The open leaves exactly one history node, and its Extract folder holds exactly one
            // PDF, the merged report.
            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            Assert.Equal("清单招标人", node.zbr);
            var report = Directory.GetFiles(node.Extract, "*.pdf").Single();
            var reader = new PdfReader(report);
            Assert.Equal(13, reader.NumberOfPages);
            var outline = SimpleBookmark.GetBookmark(reader);
            // the E.2 group's two pages, written landscape, stay landscape in the merged report
            var e2 = Entry(Entry(Entry(outline, "室外配套工程")["Kids"], "道路")["Kids"], XmlBillHelper._thirdCatalog[2]);
            // The Page value of an outline entry starts with the page number and a space, so
            // StartsWith("10 ") pins page 10 without depending on the destination that follows.
            Assert.StartsWith("10 ", e2["Page"].ToString());
            // Pages 10 and 11 are both checked to be wider than they are tall after rotation is
            // applied.
            Assert.All(new[] { 10, 11 }, p => Assert.True(reader.GetPageSizeWithRotation(p).Width > reader.GetPageSizeWithRotation(p).Height));
            reader.Close();
            // each E.2 page counts the group's items and sums its own 定额 row; H.2 and H.3 print their totals
            Assert.All(new[] { 10, 11 }, p => Assert.Contains($"第{p - 9}页共2页", PdfText.Of(report, p)));
            Assert.All(new[] { 10, 11 }, p => Assert.Contains("小计 6 0 0 0", PdfText.Of(report, p)));
            Assert.Contains("合计 92345.67", PdfText.Of(report, 12));
            Assert.Contains("合计 205000.50", PdfText.Of(report, 13));

            // The top level keeps the three leading report pages flat, followed by one entry per
            // Dxgcxx; units and their pages nest below those.
            Assert.Equal("A  投标总价封面|B  投标总价扉页|D.1  建设项目投标报价汇总表|一号楼|室外配套工程", Titles(outline));
            var section = Entry(outline, "一号楼");
            Assert.Equal("D.2  单项工程投标报价汇总表|土建|安装", Titles(section["Kids"]));
            Assert.Equal("D.3  单位工程投标报价汇总表", Titles(Entry(section["Kids"], "安装")["Kids"]));
            // Under 一号楼 the report runs D.2 and then 土建 before 安装, so 安装 begins on page 6 and the
            // next section, 室外配套工程, on page 7.
            Assert.StartsWith("6 ", Entry(section["Kids"], "安装")["Page"].ToString());
            // each section's entry links to its own D.2 page
            Assert.All(new[] { "一号楼", "室外配套工程" }, title => Assert.Equal(Entry(Entry(outline, title)["Kids"], XmlBillHelper._secondCatalog)["Page"], Entry(outline, title)["Page"]));
            Assert.StartsWith("7 ", Entry(outline, "室外配套工程")["Page"].ToString());

            var info = ZbwjTests.OpenedInfo(form);
            // The viewer of the opened info panel shows the same 13 pages as the file on disk.
            Assert.Equal(13, info.pdfFrm.PdfViewer.Document.PageCount);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void NotABillFails()
        {
            var form = ZbwjTests.ShownMain();
            var path = TestFiles.Write(Path.Combine(AppFolder.NewDir(), "坏.18atb"), "<NotABill />");
            // A well-formed XML file with the wrong root is enough to make parsing fail with the
            // expected message.
            Assert.Contains("文件解析失败!", Dialogs.Answer(true, () => Priv.Call(form, "DoOpenExternFile", path)).Single());
            // the wait box is closed, not left over the window
            Assert.DoesNotContain(Application.OpenForms.OfType<Form>(), f => f.Controls.OfType<Label>().Any(l => l.Text.StartsWith("文件解析中")));
            Dialogs.Answer(true, () => form.Close());
        }

        [Theory]
        [InlineData(1234, "壹仟贰佰叁拾肆元整")]
        [InlineData(1001.05, "壹仟零壹元零伍分")]
        [InlineData(0.5, "伍角整")]
        [InlineData(12.34, "壹拾贰元叁角肆分")]
        [InlineData(100000, "壹拾万元整")]
        [InlineData(105000, "壹拾万伍仟元整")]
        [InlineData(10000001, "壹仟万零壹元整")]
        [InlineData(100000001, "壹亿零壹元整")]
        [InlineData(0, "零元整")]
        public void AmountsInChineseCapitals(double amount, string expected)
        {
            // Attribute arguments cannot be decimal constants, so the amounts arrive as double and
            // are cast. The rows cover a zero between digits (1001.05), the 万 and 亿 units, cents
            // only (0.5) and zero itself.
            Assert.Equal(expected, QUANETIX.BT.Common.Util.ConvertToChinese((decimal)amount));
        }

        [Fact]
        public void ReplacesTakesValuesByPosition()
        {
            // Values replace the comma-separated keys by position, and a null value removes its
            // key: $C becomes empty here.
            Assert.Equal("甲-乙-", "$A-$B-$C".Replaces("$A,$B,$C", "甲", "乙", null));
            // A key without a matching value is tolerated; $B is simply absent from the input.
            Assert.Equal("x", "$A".Replaces("$A,$B", "x"));
        }

        [Fact]
        public void FileNamesSortWithNumbersAsNumbers()
        {
            var dir = AppFolder.NewDir();
            var names = new[] { "10-1.a.pdf", "2-1.a.pdf", "1-10.b.pdf", "1-2.b.pdf", "0-0.D.1  x.pdf", "0-0.A  y.pdf" };
            foreach (var name in names) File.WriteAllText(Path.Combine(dir, name), "");
            var files = new DirectoryInfo(dir).GetFiles();
            // Runs of digits compare as numbers, so 1-2 sorts before 1-10 and 2-1 before 10-1,
            // while the 0-0 names order by the text after the prefix, A before D.1.
            FileHelper.SortAsFileName(ref files);
            Assert.Equal(new[] { "0-0.A  y.pdf", "0-0.D.1  x.pdf", "1-2.b.pdf", "1-10.b.pdf", "2-1.a.pdf", "10-1.a.pdf" }, files.Select(f => f.Name));
        }

        [Fact]
        public void MergeLevelsFollowFileNames()
        {
            // the report folder as XmlToPdf leaves it
            var dir = PathHelper.AppTempCopeDirByReport;
            // Clearing the shared report folder first keeps PDFs from an earlier test out of the
            // merge.
            FileHelper.DeleteDir(dir);
            Directory.CreateDirectory(dir);
            // The prefix picks the outline place: 0-0 stays top level, 1-0 becomes the first
            // Dxgcxx's own page, and 1-1 nests under that section's first Dwgcxx.
            foreach (var name in new[] { "0-0.A  封面", "1-0." + XmlBillHelper._secondCatalog, "1-1.D.3  单位" })
                TestFiles.Pdf(Path.Combine(dir, name + ".pdf"), 1);
            // MergePdfHelper takes section and unit titles from this static bill, which stays set
            // for any later test that reads it.
            XmlBillHelper._jingJiBiao = new JingJiBiao
            {
                Dxgcxx = new List<SubProjectInfo> { new SubProjectInfo { Dxgcmc = "楼", Dwgcxx = new List<Dwgcxx> { new Dwgcxx { Dwgcmc = "单位一" } } } },
            };
            var output = Path.Combine(AppFolder.NewDir(), "out.pdf");

            MergePdfHelper.MergePdfFiles(dir, output);

            var reader = new PdfReader(output);
            var outline = SimpleBookmark.GetBookmark(reader);
            reader.Close();
            // The 1-x files collapse under the section title 楼 rather than showing their own file
            // names at the top level.
            Assert.Equal("A  封面|楼", Titles(outline));
            Assert.Equal(XmlBillHelper._secondCatalog + "|单位一", Titles(Entry(outline, "楼")["Kids"]));
            Assert.Equal("D.3  单位", Titles(Entry(Entry(outline, "楼")["Kids"], "单位一")["Kids"]));
        }
    }
}
