/*
 * Writes the inputs the viewer opens. Configuration builds the XML text of the zb and tb summary
 * titles with their items and attachment entries. Pdf writes a PDF with numbered pages through
 * iTextSharp, and Zip packs text or byte entries through SharpCompress. The archive builders
 * combine these: the item arrays feed Configuration, PdfBytes round-trips a PDF through a new temp
 * folder so it can be embedded as bytes, and the multi-stage builders splice a StageInfo.xml
 * attachment list in by string replacement. Zip, Write and the archive builders return the file
 * path, so calls can nest.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using SharpCompress.Archives;
using SharpCompress.Archives.Zip;
using SharpCompress.Common;

namespace QUANETIX.FT.Tests
{
    /// <summary>Builds the files the viewer opens: configurations, PDFs and archives.</summary>
    public static class TestFiles
    {
        /// <summary>
        /// Each item row is Token, Text, Value and an optional Kind; each attachment row is Token,
        /// Value. For example, the row TB_PRJ_TBBJ, 投标报价, "", number becomes a SummaryItem with
        /// those attributes and Kind="number". Values are written into the attributes as given.
        /// </summary>
        public static string Configuration(string[][] zbItems, string[][] tbItems, params string[][] attachments)
        {
            string Items(string[][] items) => string.Concat(items.Select(i =>
                $"<SummaryItem Token=\"{i[0]}\" Text=\"{i[1]}\" Value=\"{i[2]}\"{(i.Length > 3 ? $" Kind=\"{i[3]}\"" : "")} />"));
            // The Attachments opening tag is emitted bare, with no attributes, so the multi-stage
            // builders can find the literal "<Attachments>" and replace it with a tokenised tag
            // plus extra entries.
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><Configuration version=\"1\"><Summarys>"
                + $"<SummaryTitle Token=\"zb\" Text=\"招标信息\"><SummaryItems>{Items(zbItems)}</SummaryItems></SummaryTitle>"
                + $"<SummaryTitle Token=\"tb\" Text=\"投标信息\"><SummaryItems>{Items(tbItems)}</SummaryItems></SummaryTitle>"
                + "</Summarys><Attachments>"
                + string.Concat(attachments.Select(a => $"<Attachment Token=\"{a[0]}\" Value=\"{a[1]}\" />"))
                + "</Attachments></Configuration>";
        }

        public static void Pdf(string path, int pages)
        {
            using (var stream = new FileStream(path, FileMode.Create))
            {
                var document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                // Page i holds the text "Page i". NewPage is skipped for page 1 because Open
                // already starts a page, so pages = 3 yields exactly three pages.
                for (var i = 1; i <= pages; i++)
                {
                    if (i > 1) document.NewPage();
                    document.Add(new Paragraph("Page " + i));
                }
                document.Close();
            }
        }

        /// <summary>A zip of the given entries: name → text, or name → byte[].</summary>
        public static string Zip(string path, IDictionary<string, object> entries)
        {
            using (var zip = ZipArchive.Create())
            {
                foreach (var entry in entries)
                {
                    // Byte arrays are stored unchanged; any other value is cast to string and
                    // stored as UTF-8, so a value of another type throws InvalidCastException.
                    var bytes = entry.Value as byte[] ?? System.Text.Encoding.UTF8.GetBytes((string)entry.Value);
                    // The true argument hands the MemoryStream to the archive, which closes it
                    // when disposed.
                    zip.AddEntry(entry.Key, new MemoryStream(bytes), true);
                }
                zip.SaveTo(path, CompressionType.Deflate);
            }
            return path;
        }

        public static string Write(string path, string text)
        {
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// Each call writes p.pdf in a fresh folder from AppFolder.NewDir and returns its bytes;
        /// the file is left on disk.
        /// </summary>
        public static byte[] PdfBytes(int pages)
        {
            var path = Path.Combine(AppFolder.NewDir(), "p.pdf");
            Pdf(path, pages);
            return File.ReadAllBytes(path);
        }

        /// <summary>
        /// Rows of Token, Text, Value; the tender tests expect these three values back on the info
        /// page in this order.
        /// </summary>
        public static readonly string[][] ZbItems =
        {
            new[] { "ZB_PRJ_XMMC", "项目名称", "示例项目" },
            new[] { "ZB_PRJ_ZBR", "招标人", "示例招标人" },
            new[] { "ZB_PRJ_BDH", "标段号", "X/2024/BD01" },
        };

        /// <summary>
        /// The bid values are empty; the fourth element gives the price row the number kind.
        /// </summary>
        public static readonly string[][] TbItems =
        {
            new[] { "TB_PRJ_TBR", "投标人", "" },
            new[] { "TB_PRJ_TBBJ", "投标报价", "", "number" },
        };

        /// <summary>
        /// A multi-stage .ZBWJ: StageInfo.xml whose ZB_PRJ_PZWJ attachments JD1, JD2 name each stage's
        /// configuration, which names the tender PDF.
        /// </summary>
        public static string MultiStageZbwj(string dir)
        {
            // The stage configurations differ only in their ZB_PRJ_BDH value, so a test can tell
            // which stage a page shows; both name the same zb.pdf entry.
            string Stage(string bdh) => Configuration(new[] { new[] { "ZB_PRJ_ZBR", "招标人", "阶段招标人" }, new[] { "ZB_PRJ_BDH", "标段号", bdh } }, TbItems, new[] { "招标文件PDF", "zb.pdf" });
            return Zip(Path.Combine(dir, "多阶段.ZBWJ"), new Dictionary<string, object>
            {
                ["StageInfo.xml"] = Configuration(new[] { new[] { "ZB_PRJ_ZBR", "招标人", "阶段招标人" } }, TbItems)
                    .Replace("<Attachments>", "<Attachments Token=\"ZB_PRJ_PZWJ\"><Attachment Token=\"JD2\" Value=\"JD2/Configuration.xml\" /><Attachment Token=\"JD1\" Value=\"JD1/Configuration.xml\" />"),
                ["JD1/Configuration.xml"] = Stage("一阶段"),
                ["JD2/Configuration.xml"] = Stage("二阶段"),
                ["zb.pdf"] = PdfBytes(1),
            });
        }

        /// <summary>
        /// A multi-stage bid: StageInfo.xml whose TB_PRJ_TBWJ attachments JD2, JD1 name each stage's
        /// bid file under the attribute of its kind (Wjmtbwj or Yjmtbwj), and the two stage files.
        /// </summary>
        public static string MultiStageBid(string path, string attribute, string stage1, string stage2)
        {
            // The outer file's extension is reused for the stage entries: 多阶段.WJMTBWJ gives
            // JD1.WJMTBWJ and JD2.WJMTBWJ. The attribute name, such as Wjmtbwj, is written as
            // given.
            var ext = Path.GetExtension(path);
            return Zip(path, new Dictionary<string, object>
            {
                ["StageInfo.xml"] = Configuration(ZbItems, TbItems).Replace("<Attachments>",
                    $"<Attachments Token=\"TB_PRJ_TBWJ\"><Attachment Token=\"JD2\" {attribute}=\"JD2{ext}\" /><Attachment Token=\"JD1\" {attribute}=\"JD1{ext}\" />"),
                ["JD1" + ext] = File.ReadAllBytes(stage1),
                ["JD2" + ext] = File.ReadAllBytes(stage2),
            });
        }

        /// <summary>
        /// A bid archive: its zip part 0.zip holds Configuration.xml (with a 唱标附件 attachment), the
        /// bid PDF and the attachment file.
        /// </summary>
        public static string Wjmtbwj(string path, string tbr = "示例投标人")
        {
            // The inner zip is built in its own temp folder, then nested as the single entry 0.zip
            // of the outer archive.
            var part = Zip(Path.Combine(AppFolder.NewDir(), "inner.zip"), new Dictionary<string, object>
            {
                ["Configuration.xml"] = Configuration(ZbItems, new[] { new[] { "TB_PRJ_TBR", "投标人", tbr } },
                    new[] { "投标文件PDF", "tb.pdf" }, new[] { "唱标附件", "cb.txt" }),
                ["tb.pdf"] = PdfBytes(2),
                ["cb.txt"] = "唱标",
            });
            return Zip(path, new Dictionary<string, object> { ["0.zip"] = File.ReadAllBytes(part) });
        }

        /// <summary>A single-stage .ZBWJ: Configuration.xml and the tender PDF of the given pages.</summary>
        public static string Zbwj(string dir, int pages = 2)
        {
            // The tests expect the history node's project name to be this file name without its
            // extension.
            return Zip(Path.Combine(dir, "示例招标.ZBWJ"), new Dictionary<string, object>
            {
                ["Configuration.xml"] = Configuration(ZbItems, TbItems, new[] { "招标文件PDF", "示例-招标文件.pdf" }),
                ["示例-招标文件.pdf"] = PdfBytes(pages),
            });
        }
    }
}
