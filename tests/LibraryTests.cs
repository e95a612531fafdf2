/*
 * Pins the PDF toolkit, business rules, reflection helper and SQLite store through their static
 * entry points. PdfToolkitTests stamps watermarks, merges files with bookmarks and calls every
 * one-argument Third report writer. BusinessRuleTests checks page-range messages and the update
 * check, with Local.xml redirected and then restored. It also checks token lookups on
 * GlobalHelper's static lists, FileModel's machine facts and the property and field listings.
 * SQLiteTests runs one database file through creation, parameterised and batched statements, a
 * manual rollback and deletion, in that order. GlobalHelper and XmlBillHelper state is static, so
 * values set here stay set for later tests.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using iTextSharp.text.pdf;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class PdfToolkitTests
    {
        /// <summary>
        /// Writes a PDF of the given page count with TestFiles.Pdf and returns its path, so marks
        /// and file lists can be built inline.
        /// </summary>
        private static string Pdf(string dir, string name, int pages)
        {
            var path = Path.Combine(dir, name);
            TestFiles.Pdf(path, pages);
            return path;
        }

        [Fact]
        public void WaterMarkStampsEveryPageAndKeepsThem()
        {
            var dir = AppFolder.NewDir();
            var files = new List<string> { Pdf(dir, "a.pdf", 2), Pdf(dir, "b.pdf", 1) };
            var before = files.Select(f => new FileInfo(f).Length).ToList();

            // The batch call stamps the files in place: page counts stay 2 and 1, each file grows,
            // and no *_temp.pdf file is left behind.
            PDFHelperByITextSharp.SetWaterMarkBatch(files, "仅供查看");

            Assert.Equal(new[] { 2, 1 }, files.Select(PDFHelperByITextSharp.GetPageCount));
            Assert.All(files.Zip(before, (f, b) => new FileInfo(f).Length > b), Assert.True);
            Assert.Empty(Directory.GetFiles(dir, "*_temp.pdf"));
            // a file that is not a PDF fails and is left as it was
            var text = TestFiles.Write(Path.Combine(dir, "not.pdf"), "plain text");
            // A failed stamp reports through Item2 with the expected prefix instead of throwing,
            // and leaves the file's bytes unchanged.
            Assert.StartsWith("添加水印失败:", PDFHelperByITextSharp.SetWaterMark(text, "x").Item2);
            Assert.Equal("plain text", File.ReadAllText(text));
        }

        [Fact]
        public void MergesKeepPagesAndBuildBookmarks()
        {
            var dir = AppFolder.NewDir();
            var marks = new List<Mark>
            {
                new Mark { Title = "第一份", FilePath = Pdf(dir, "1.pdf", 2) },
                new Mark { Title = "第二份", FilePath = Pdf(dir, "2.pdf", 3) },
            };
            var merged = Path.Combine(dir, "merged.pdf");
            var signed = Path.Combine(dir, "signed.pdf");

            // Both merge routines are checked against the same expectations in the loop below: 2 +
            // 3 pages give 5.
            Assert.True(PDFHelperByITextSharp.MergePdf(marks, merged));
            PDFHelperByITextSharp.MergePdfWithBookMark(marks, signed);

            foreach (var output in new[] { merged, signed })
            {
                var reader = new PdfReader(output);
                Assert.Equal(5, reader.NumberOfPages);
                var outline = SimpleBookmark.GetBookmark(reader);
                reader.Close();
                Assert.Equal(new[] { "第一份", "第二份" }, outline.Select(o => o["Title"].ToString()));
                // The second mark starts on page 3, after the first file's two pages.
                Assert.StartsWith("3 ", outline[1]["Page"].ToString());
            }
            // an outline set on an existing PDF keeps its pages
            var two = Pdf(dir, "two.pdf", 2);
            // parseMarkToDict turns a Mark into the dictionary shape BuildBookmark4Pdf takes; here
            // the page count stays 2 and the single entry keeps its title.
            Assert.True(PDFHelperByITextSharp.BuildBookmark4Pdf(new List<System.util.INullValueDictionary<string, object>> { MergePdfHelper.parseMarkToDict(new Mark { Title = "目录", Page = 2 }) }, two));
            var bookmarked = new PdfReader(two);
            Assert.Equal(2, bookmarked.NumberOfPages);
            Assert.Equal("目录", SimpleBookmark.GetBookmark(bookmarked).Single()["Title"]);
            bookmarked.Close();
            var missing = new List<Mark> { marks[0], new Mark { FilePath = Path.Combine(dir, "none.pdf") } };
            // A mark pointing at a file that does not exist makes both routines throw, and
            // Assert.Throws requires the exact Exception type, not a subclass.
            Assert.Throws<Exception>(() => PDFHelperByITextSharp.MergePdf(missing, Path.Combine(dir, "x.pdf")));
            Assert.Throws<Exception>(() => PDFHelperByITextSharp.MergePdfWithBookMark(missing, Path.Combine(dir, "y.pdf")));
        }

        [Fact]
        public void ReportPagesAreWritten()
        {
            var dir = AppFolder.NewDir();
            // The filter selects every public static method whose name starts with Third and that
            // takes one parameter, other than ThirdHG. The count of 12 fails if a writer is added
            // or removed.
            var writers = typeof(PDFHelperByITextSharp).GetMethods(BindingFlags.Public | BindingFlags.Static)
                .Where(m => m.Name.StartsWith("Third") && m.Name != "ThirdHG" && m.GetParameters().Length == 1).ToList();
            Assert.Equal(12, writers.Count);
            foreach (var writer in writers)
            {
                var file = Path.Combine(dir, writer.Name + ".pdf");
                writer.Invoke(null, new object[] { file });
                Assert.True(PDFHelperByITextSharp.GetPageCount(file) >= 1, writer.Name);
            }
            // both material summary rows are printed whole
            Assert.Contains("材料费小计 - 1816.2408 -", PdfText.Of(Path.Combine(dir, "ThirdE2.pdf"), 1));
        }
    }

    public class BusinessRuleTests
    {
        [Fact]
        public void PageRangeCheckMessages()
        {
            // With the first argument true the range is not checked at all, even with null
            // indexes.
            Assert.True(CommonBusiness.CheckPageIndex(true, null, null).Item1);
            // The checks run in order: empty index, non-integer (1.5), start above end, then
            // either index above the total when one is given.
            Assert.Equal("起始页或结束页索引不能为空！", CommonBusiness.CheckPageIndex(false, "", "3").Item2);
            Assert.Equal("起始页或结束页索引输入错误！", CommonBusiness.CheckPageIndex(false, "1.5", "3").Item2);
            Assert.Equal("起始页索引不能大于结束页索引！", CommonBusiness.CheckPageIndex(false, "4", "3").Item2);
            Assert.Equal("起始页或结束页索引不能大于总页数！", CommonBusiness.CheckPageIndex(false, "3", "12", 10).Item2);
            // Without a total, an end of 12 passes; with a total of 10, an end of exactly 10
            // passes.
            Assert.True(CommonBusiness.CheckPageIndex(false, "3", "12").Item1);
            Assert.True(CommonBusiness.CheckPageIndex(false, "3", "10", 10).Item1);
        }

        /// <summary>Runs IsUpdate with Local.xml pointing ServerUpdateUrl at a file of this machine.</summary>
        private static bool IsUpdate(string releaseVersion, string minorVersion, bool silent)
        {
            // ServerUpdate.xml is written to a fresh folder, and Local.xml's ServerUpdateUrl is
            // pointed at that file path.
            var dir = AppFolder.NewDir();
            var server = Path.Combine(dir, "ServerUpdate.xml");
            File.WriteAllText(server, $"<ServerUpdate><item><ReleaseVersion>{releaseVersion}</ReleaseVersion><MinorVersion>{minorVersion}</MinorVersion></item></ServerUpdate>");
            // Local.xml is saved as text first and written back in finally, so a failed assertion
            // still leaves the original for later tests.
            var local = File.ReadAllText(PathHelper.AppLocalInfoPath);
            try
            {
                var info = GlobalHelper.GetLocalInfo();
                info.ServerUpdateUrl = server;
                XmlHelper.SerializerFile(info, PathHelper.AppLocalInfoPath);
                Assert.Equal(releaseVersion, CommonBusiness.GetServer(server).Single().ReleaseVersion);
                return CommonBusiness.IsUpdate(silent);
            }
            finally
            {
                File.WriteAllText(PathHelper.AppLocalInfoPath, local);
            }
        }

        [Fact]
        public void UpdateCheckComparesPartByPartThenMinorVersion()
        {
            // A release higher in its third part is an update; an equal release with minor 0 is
            // not.
            Assert.True(IsUpdate("1.0.1.0", "0", true));
            Assert.False(IsUpdate("1.0.0.0", "0", true));
            // A lower release is not an update even with a minor version of 1, and a two-part
            // release of 1.0 is not one either.
            Assert.False(IsUpdate("0.9.9.9", "1", false));
            Assert.False(IsUpdate("1.0", "0", true));
            // An equal release with minor 1 counts as an update only when silent is false.
            Assert.True(IsUpdate("1.0.0.0", "1", false));
            Assert.False(IsUpdate("1.0.0.0", "1", true));
            // Once Local.xml is restored, the real settings report no update.
            Assert.False(CommonBusiness.IsUpdate(false));
        }

        [Fact]
        public void TenderValuesByToken()
        {
            // The Zb and Tb lists are static, so they are set here and the Tb side is reset at the
            // end.
            GlobalHelper.ZbItems = new List<SummaryItem>
            {
                new SummaryItem { Token = "ZB_PRJ_BDH", Value = "2024/ZB/BD-07" },
                new SummaryItem { Token = "ZB_PRJ_XMMC", Value = "A/B" },
            };
            GlobalHelper.TbItems = new List<SummaryItem> { new SummaryItem { Token = "TB_PRJ_TBR", Value = "甲" }, new SummaryItem { Token = "TB_PRJ_TBR", Value = "乙" } };

            // For the BDH token only the part after the last slash is returned, while XMMC keeps
            // its slash; a token that is missing from the list gives null.
            Assert.Equal("BD-07", GlobalHelper.GetZbValueByToken("ZB_PRJ_BDH"));
            Assert.Equal("A/B", GlobalHelper.GetZbValueByToken("ZB_PRJ_XMMC"));
            Assert.Null(GlobalHelper.GetZbValueByToken("NONE"));
            Assert.Null(GlobalHelper.GetZbValueByToken("ZB_PRJ_XMBH"));

            // Only the first item with the token is changed; the second still holds 乙.
            GlobalHelper.UpdateTbItemsByToken("TB_PRJ_TBR", "丙");
            Assert.Equal("丙", GlobalHelper.GetValueByToken("TB_PRJ_TBR"));
            Assert.Equal("乙", GlobalHelper.TbItems[1].Value);
            Assert.Null(GlobalHelper.GetValueByToken("NONE"));

            GlobalHelper.IsMultiStageBid = false;
            // TbFileName is built from the BDH value; with multi-stage on, stage token JD2 inserts
            // -2 after it.
            Assert.Equal("BD-07-bidFile.pdf", GlobalHelper.TbFileName);
            GlobalHelper.IsMultiStageBid = true;
            GlobalHelper.StageToken = "JD2";
            Assert.Equal("BD-07-2-bidFile.pdf", GlobalHelper.TbFileName);
            GlobalHelper.IsMultiStageBid = false;
            GlobalHelper.TbItems = new List<SummaryItem>();
            // With an empty Tb list a lookup gives string.Empty, while the same lookup on a
            // non-empty list without the token gave null.
            Assert.Equal(string.Empty, GlobalHelper.GetValueByToken("TB_PRJ_TBR"));
        }

        [Fact]
        public void BidFileFactsHashTheMachineAndStripSpecialCharacters()
        {
            var model = new FileModel("/x/bid.JMTBWJ", "enc", "sig", 2, "crc", "lock", "v1");
            var raw = new FileModel();
            // The parameterless FileModel reads the machine's MAC, Disk, CPU and Board.
            // MachineCode is the MD5 of those and the version, joined with @, and MAC is stored as
            // Base64.
            Assert.Equal(FileModel.CreateMD5(raw.MAC + "@" + raw.Disk + "@" + raw.CPU + "@" + raw.Board + "@" + raw.Version), model.MachineCode);
            Assert.Equal(Util.ConvertToBase64(raw.MAC), model.MAC);
            Assert.Equal("bid.JMTBWJ", model.FileName);
            Assert.Equal(FileModel.CreateMD5("v1"), model.FileKey);
            // MachineCode is 32 upper-case hex digits.
            Assert.Matches("^[0-9A-F]{32}$", model.MachineCode);

            var special = new FileModel { Disk = "A&B<C", CPU = "", Board = "ok", MAC = "x;y" };
            // Three messages: Disk with & and <, the empty CPU and MAC with ;. Board holds only
            // letters and adds none.
            var messages = special.CheckSpecial();
            Assert.Contains("硬盘序列号识别为：A&B<C", messages);
            Assert.Contains("CPU序列号：无法获取", messages);
            Assert.Equal(3, messages.Count);
            special.HandleSpecial();
            // HandleSpecial strips the characters CheckSpecial flagged and leaves empty values
            // empty.
            Assert.Equal(new[] { "ABC", "", "ok", "xy" }, new[] { special.Disk, special.CPU, special.Board, special.MAC });
            // The expected string pins the byte encoding ConvertToBase64 uses for non-ASCII text.
            Assert.Equal("5rWL6K+V", Util.ConvertToBase64("测试"));
        }

        [Fact]
        public void ReflectionListsTableFieldsAndTypes()
        {
            var props = ReflectionHelper.GetPropertyInfos(typeof(FileModel));
            // FileCount's Description is filled and its type maps to INT; MAC has no description
            // and maps to NULL.
            var count = props.Single(p => p.PropertyName == "FileCount");
            Assert.Equal("文件数量", count.Description);
            Assert.Equal(TypeEnum.INT, count.PropertyType);
            Assert.Equal(TypeEnum.NULL, props.Single(p => p.PropertyName == "MAC").PropertyType);
            Assert.Null(props.Single(p => p.PropertyName == "MAC").Description);

            // Fields of Const come with their values, so AppVersion reads as 1.0.0.0.
            var fields = ReflectionHelper.GetFieldInfos(typeof(QUANETIX.FT.App.Const));
            Assert.Equal("1.0.0.0", fields.Single(f => f.FieldName == "AppVersion").FieldValue);
            // instance fields are listed, with no value to read
            var nodeFields = ReflectionHelper.GetFieldInfos(typeof(Node));
            // Node's three instance fields are listed with their types, sorted here because
            // listing order is not asserted.
            Assert.Equal(new[] { "EndPage", "NoPageIndex", "StartPage" }, nodeFields.Select(f => f.FieldName).OrderBy(n => n));
            Assert.Equal(TypeEnum.BOOL, nodeFields.Single(f => f.FieldName == "NoPageIndex").PropertyType);
        }
    }

    public class SQLiteTests
    {
        [Fact]
        public void StoreRunsParameterisedStatementsAndRollsBackFailedBatch()
        {
            // A new file name per run keeps runs from sharing a database; SetConnectionString and
            // CreateDB then use that path, so the three calls must come in this order.
            SQLiteHelper.SetDbPath("test-" + Guid.NewGuid() + ".db");
            SQLiteHelper.SetConnectionString();
            SQLiteHelper.CreateDB();
            var db = new SQLiteHelper();
            Assert.True(SQLiteHelper.CreateTable("CREATE TABLE bid (id INTEGER PRIMARY KEY, name TEXT)"));
            Assert.True(SQLiteHelper.IsExist("bid"));
            Assert.False(SQLiteHelper.IsExist("none"));

            // The SQL-like text is bound as a parameter and stored literally; reading it back by
            // id shows the table survived.
            Assert.Equal(1, SQLiteHelper.ExecuteNonQuery("INSERT INTO bid (name) VALUES (@name)", new SQLiteParameter("@name", "甲'; DROP TABLE bid; --")));
            Assert.Equal("甲'; DROP TABLE bid; --", db.ExecuteScalar("SELECT name FROM bid WHERE id = @id", new SQLiteParameter("@id", 1)));
            // The static ExecuteNonQuery returns 0 for a statement on a missing table instead of
            // throwing.
            Assert.Equal(0, SQLiteHelper.ExecuteNonQuery("INSERT INTO none VALUES (1)"));

            // a failing statement rolls the batch back and reaches the caller
            Assert.Throws<SQLiteException>(() => db.ExecuteNonQueryBatch(new List<KeyValuePair<string, SQLiteParameter[]>>
            {
                new KeyValuePair<string, SQLiteParameter[]>("INSERT INTO bid (name) VALUES ('乙')", null),
                new KeyValuePair<string, SQLiteParameter[]>("INSERT INTO none VALUES (1)", null),
            }));
            Assert.Equal(1, SQLiteHelper.ExecuteQuery("SELECT * FROM bid").Rows.Count);
            // each statement binds its own parameters, here positional ones
            db.ExecuteNonQueryBatch(new List<KeyValuePair<string, SQLiteParameter[]>>
            {
                new KeyValuePair<string, SQLiteParameter[]>("INSERT INTO bid (name) VALUES (?)", new[] { new SQLiteParameter { Value = "乙" } }),
                new KeyValuePair<string, SQLiteParameter[]>("INSERT INTO bid (name) VALUES (?)", new[] { new SQLiteParameter { Value = "丁" } }),
            });
            Assert.Equal(new object[] { "乙", "丁" }, SQLiteHelper.ExecuteQuery("SELECT name FROM bid WHERE id > 1 ORDER BY id").Rows.Cast<System.Data.DataRow>().Select(r => r[0]));
            // The extra rows are removed so that the count check below expects 1 again.
            SQLiteHelper.ExecuteNonQuery("DELETE FROM bid WHERE id > 1");

            // The manual transaction needs the connection opened before BeginTransaction, and the
            // command runs on trans.Connection with trans attached.
            SQLiteHelper.dbConnection();
            SQLiteHelper.BeginTransaction();
            new SQLiteCommand("INSERT INTO bid (name) VALUES ('丙')", SQLiteHelper.trans.Connection, SQLiteHelper.trans).ExecuteNonQuery();
            SQLiteHelper.Rollback();
            SQLiteHelper.closeConn();
            // After the rollback, COUNT(*) still returns 1 as a long.
            Assert.Equal(1L, db.ExecuteScalar("SELECT COUNT(*) FROM bid"));

            Assert.True(SQLiteHelper.AddColumn("bid", "price", "REAL"));
            // The added column exists on the row already present, so the reader finds a row to
            // read.
            using (var reader = db.ExecuteReader("SELECT price FROM bid"))
                Assert.True(reader.Read());
            Assert.True(SQLiteHelper.DeleteTable("bid"));
            Assert.False(SQLiteHelper.IsExist("bid"));
            // Deleting the database file leaves nothing behind for the next run.
            SQLiteHelper.DeleteDBFile();
        }
    }
}
