/*
 * Turns one 经济标 into a set of tender-price report PDFs in the report temp directory, one file per
 * report. XmlToPdf clears that directory, fills the cover pages from text templates, then calls
 * First3 for the D.1 project table. First3 calls Second for the D.2 table of each single project,
 * Second runs Third for each of its units in parallel, and Third calls one method per
 * _thirdCatalog entry. File names record where a report sits, as "<single project>-<unit>.<catalog
 * entry>.pdf", with 0 for the levels above, and page titles are the text after the last space of
 * the catalog entry. Each table method opens its own Document and PdfWriter, logs exceptions
 * raised while writing instead of rethrowing them, and closes both through Dispose in its finally
 * block.
 */
using QUANETIX.BT.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 投标报表生成辅助类
    /// </summary>
    public class XmlBillHelper
    {
        /// <summary>
        /// 将投标报价数据转换为投标报表PDF
        /// </summary>
        /// <param name="jingJiBiao">经济标数据</param>
        public static void XmlToPdf(JingJiBiao? jingJiBiao)
        {
            // stopwatch times the whole call, including a failed run. stopwatch2 covers only the
            // generation and is reported only when the loop finishes without throwing.
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();
            // sr is declared outside the try so the finally block can close whichever template
            // reader is still open when the loop ends or throws.
            StreamReader? sr = null;
            StringBuilder sb = new StringBuilder();
            try
            {
                Stopwatch stopwatch2 = new Stopwatch();
                stopwatch2.Start();

                // Deleting and recreating the report temp directory removes every PDF left from an
                // earlier run, so the directory ends up holding only this call's files. It has to
                // happen before any report is written.
                FileHelper.DeleteDir(PathHelper.AppTempCopeDirByReport, true);
                Directory.CreateDirectory(PathHelper.AppTempCopeDirByReport);

                // The input is kept in a public static field. The cover loop reads it from there,
                // and First3 receives it as a parameter.
                _jingJiBiao = jingJiBiao;
                // The last catalog entry (D.1) is built as a table by First3. The earlier entries
                // (the covers) are filled from text templates named by the matching _firstCatalogTemplates
                // entry. Both arrays must stay the same length and in the same order.
                for (int i = 0; i < _firstCatalog.Length; i++)
                {
                    //建设项目投标报价汇总表
                    if (i == _firstCatalog.Length - 1)
                    {
                        // First3 writes the D.1 table and, through Second and Third, every
                        // lower-level report, so the whole report tree comes from this one call.
                        // continue keeps this position off the template path.
                        First3(_jingJiBiao, i);
                        continue;
                    }
                    //投标总价封面，扉页
                    sr?.Close();
                    // Path.Combine receives a single, already concatenated string, so the path is
                    // the templates directory text plus the name plus ".txt", e.g. "A.txt" for
                    // position 0. The directory text has to end with a separator for this to
                    // resolve.
                    sr = new StreamReader(Path.Combine(PathHelper.AppTemplatesDir + _firstCatalogTemplates[i] + ".txt"));
                    var html = sr.ReadToEnd();
                    // With a null input, _jingJiBiao! throws NullReferenceException. With a null
                    // TouBiaoXx, the ?. lookups give null but the tbxx! accesses in the same call
                    // throw. Either way the catch below logs the exception and no further catalog
                    // entries are written.
                    var tbxx = _jingJiBiao?.TouBiaoXx;
                    // The placeholder names in the first string and the values after it are listed
                    // in the same order, so a new placeholder needs its value at the matching
                    // position. Tbzj is formatted with two decimals, e.g. 1234.5 becomes
                    // "1234.50".
                    html = html.Replaces("$Xmmc,$Zbr,$Year,$Month,$Day,$Tbzj,$DxTbzj,$Tbr,$TbDb,$Bzr,$data",
                        _jingJiBiao!.Xmmc, _jingJiBiao.TouBiaoXx?.Zbr, tbxx?.BzRq.Year.ToString(), tbxx?.BzRq.Month.ToString(), tbxx?.BzRq.Day.ToString(),
                        tbxx?.Tbzj.ToString("0.00"), Util.ConvertToChinese(tbxx!.Tbzj), tbxx!.Tbr, tbxx!.TbrDb, tbxx!.Bzr, sb.ToString());
                    // The cover is named "0-0." plus the full catalog entry, e.g. "0-0.A
                    // 投标总价封面.pdf". This is the same prefix First3 uses for D.1, so all first-level
                    // files share the 0-0 position.
                    PdfHelper.HtmlToPDF(new PdfParams(PathHelper.AppTempCopeDirByReport + "0-0." + _firstCatalog[i] + ".pdf", html, false));

                }
                stopwatch2.Stop();
                Debug.WriteLine($"XML解析用时：{stopwatch2.ElapsedMilliseconds}");
            }
            catch (Exception ex)
            {
                // Any exception from template reading, placeholder replacement or First3 ends the
                // loop here. It is logged and not rethrown, so XmlToPdf returns normally.
                LogManager.Instance.Error($"XmlToPdf报错：{ex}");
            }
            finally
            {
                // The loop closes each earlier reader; only the last one is still open here.
                sr?.Close();
                sr?.Dispose();
            }
            stopwatch.Stop();
            // The total elapsed time is logged at Info level whether or not generation succeeded.
            LogManager.Instance.Info($"qqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqqq总用时：{stopwatch.ElapsedMilliseconds}");
        }

        /// <summary>
        /// Fills a PDF form template named after catalog entry i. It reads "&lt;templates
        /// dir&gt;&lt;entry&gt;.pdf", stamps into "&lt;entry&gt;-temp.pdf" in that same templates
        /// directory, writes each AcroForm field to the debug output, sets the $Zbr and $Xmmc
        /// fields and flattens the form. The substitution font lets field values render characters
        /// the field's own font lacks. Errors are logged, and the stamper is closed before the
        /// reader because the stamper reads from it while writing its output on Close.
        /// </summary>
        private static void First1(JingJiBiao jingJiBiao, int i)
        {
            PdfReader? pdfReader = null;
            PdfStamper? pdfStamper = null;
            try
            {
                var inputFile = Path.Combine(PathHelper.AppTemplatesDir + _firstCatalog[i] + ".pdf");
                var outputTempFile = Path.Combine(PathHelper.AppTemplatesDir + _firstCatalog[i] + "-temp.pdf");
                pdfReader = new PdfReader(inputFile);
                pdfStamper = new PdfStamper(pdfReader, new FileStream(outputTempFile, FileMode.Create));
                var fields = pdfStamper.AcroFields;
                fields.AddSubstitutionFont(PDFHelperByITextSharp.baseFont);
                foreach (var field in fields.Fields)
                {
                    Debug.WriteLine(field);
                }
                fields.SetField("$Zbr", "123456789");
                fields.SetField("$Xmmc", "1234567890");
                // Flattening takes effect when the stamper is closed in the finally block; the
                // filled values then become fixed page content instead of editable fields.
                pdfStamper.FormFlattening = true;

            }
            catch (Exception ex)
            {
                LogManager.Instance.Error($"First1:{ex}");
            }
            finally
            {
                pdfStamper?.Close();
                pdfReader?.Close();
            }
        }

        private static void First2(JingJiBiao jingJiBiao, int i)
        {

        }
        /// <summary>
        /// 建设项目投标报价汇总表
        /// </summary>
        private static void First3(JingJiBiao jingJiBiao, int index)
        {
            // A null input writes no D.1 file and none of the lower-level reports, since those are
            // started from this method's loop.
            if (jingJiBiao == null) return;
            // If GetDocumentWriter throws, this unopened Document is what Dispose closes.
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                // Same "0-0." prefix as the covers, e.g. "0-0.D.1  建设项目投标报价汇总表.pdf".
                var outputFile = PathHelper.AppTempCopeDirByReport + "0-0." + _firstCatalog[index] + ".pdf";
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(outputFile);
                document = tuple.Item1;
                writer = tuple.Item2;

                #region 生成页眉页脚PDF内容
                document.Open();
                // Splitting "D.1  建设项目投标报价汇总表" on single spaces gives "D.1", an empty string and
                // the name, so the last element is the title even when several spaces separate
                // code and name.
                string[] parts = _firstCatalog[index].Split(' ');
                //获取子标题
                string title = parts[parts.Length - 1];
                PDFHelperByITextSharp.GetHeader(document, title, jingJiBiao.Xmmc, "");
                // Five columns: number, name, amount and the two 其中 columns. The first three
                // header cells span two rows and 其中 spans the last two columns; 暂估价 and 不可竞争费 then
                // fill those two columns on the second header row.
                PdfPTable tableJsgc = PDFHelperByITextSharp.GetPdfPTable(5, new float[] { 10, 30, 20, 20, 20 });
                PDFHelperByITextSharp.AddRowspan(tableJsgc, "序号", 2);
                PDFHelperByITextSharp.AddRowspan(tableJsgc, "单位工程名称", 2);
                PDFHelperByITextSharp.AddRowspan(tableJsgc, "金额（元）", 2);
                PDFHelperByITextSharp.AddColspan(tableJsgc, "其中（元）", 2);
                PDFHelperByITextSharp.AddCellEx(tableJsgc, "暂估价", true, 20);
                PDFHelperByITextSharp.AddCellEx(tableJsgc, "不可竞争费", true, 20);
                // Each single project gets one row here and, in the same pass, its D.2 file and
                // unit reports through Second, so all of them are written while this D.1 document
                // is still open.
                foreach (var dxgcxx in jingJiBiao.Dxgcxx)
                {
                    //单项工程最高投标限价或投标报价汇总表
                    var indexD1 = jingJiBiao.Dxgcxx.IndexOf(dxgcxx) + 1;
                    // The row number is the item's 1-based position from IndexOf, which returns
                    // the first match, so an object listed twice gets the first one's number both
                    // times. The same number becomes the file prefix of that project's D.2 and
                    // unit reports.
                    TableAddCellEx(tableJsgc, new object[] {
                        indexD1,
                        dxgcxx.Dxgcmc,
                        dxgcxx.Je,
                        dxgcxx.Zgj,
                        dxgcxx.Bkjzf,
                    });
                    //D.2单项工程投标报价汇总表
                    Second(jingJiBiao.Xmmc, dxgcxx.Dxgcmc, dxgcxx.Dwgcxx, indexD1, jingJiBiao.Dxgcxx.Count() > 1 ? index : 0);
                }
                // 合  计 spans the number and name columns, so the three sums below complete the
                // five-column row.
                PDFHelperByITextSharp.AddColspan(tableJsgc, "合  计", 2);

                // Totals are formatted with string.Format("{0}"), not with the ToStr that
                // TableAddCellEx applies to the row cells.
                PDFHelperByITextSharp.AddCellEx(tableJsgc, string.Format("{0}", jingJiBiao.Dxgcxx.Sum(m => m.Je)), true, 20);
                PDFHelperByITextSharp.AddCellEx(tableJsgc, string.Format("{0}", jingJiBiao.Dxgcxx.Sum(m => m.Zgj)), true, 20);
                PDFHelperByITextSharp.AddCellEx(tableJsgc, string.Format("{0}", jingJiBiao.Dxgcxx.Sum(m => m.Bkjzf)), true, 20);

                document.Add(tableJsgc);

                var note = $"说明：本表适用于单项工程最高投标限价或投标报价的汇总。暂估价包括分部分项工程中的材料、设备暂估价和专业工程暂估价。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                #endregion
            }
            catch (Exception ex)
            {
                // Dispose discards its own exceptions, so calling it here and again from finally
                // does not throw.
                Dispose(document, writer);
                LogManager.Instance.Error($"{_firstCatalog[index]}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 单项工程投标报价汇总表
        /// </summary>
        private static void Second(string xmmc, string bdmc, List<Dwgcxx> dwgcxxs, int secondIndex, int index = 0)
        {
            // No units means no D.2 file and no unit reports for this single project.
            if (dwgcxxs == null || dwgcxxs.Count == 0) return;
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                // The name uses the single project's number and unit 0, e.g. "2-0.D.2
                // 单项工程投标报价汇总表.pdf" for the second single project. Its units' reports from Third
                // use "2-1.", "2-2." and so on.
                var outputFile = PathHelper.AppTempCopeDirByReport + secondIndex + "-0." + _secondCatalog + ".pdf";
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(outputFile);
                document = tuple.Item1;
                writer = tuple.Item2;

                #region 生成页眉页脚PDF内容
                document.Open();
                // Same title rule as First3: the text after the last space.
                string[] parts = _secondCatalog.Split(' ');
                //获取子标题
                string title = parts[parts.Length - 1];
                PDFHelperByITextSharp.GetHeader(document, title, xmmc, bdmc);
                // Same five-column, two-row header layout as the D.1 table.
                PdfPTable tableDwgcxx = PDFHelperByITextSharp.GetPdfPTable(5, new float[] { 10, 30, 20, 20, 20 });
                PDFHelperByITextSharp.AddRowspan(tableDwgcxx, "序号", 2);
                PDFHelperByITextSharp.AddRowspan(tableDwgcxx, "单位工程名称", 2);
                PDFHelperByITextSharp.AddRowspan(tableDwgcxx, "金额（元）", 2);
                PDFHelperByITextSharp.AddColspan(tableDwgcxx, "其中（元）", 2);
                PDFHelperByITextSharp.AddCellEx(tableDwgcxx, "暂估价", true, 20);
                PDFHelperByITextSharp.AddCellEx(tableDwgcxx, "不可竞争费", true, 20);
                foreach (var dwgcxx in dwgcxxs)
                {
                    // GlobalHelper.CostDogNum is shared static state. It takes the DogNum of the
                    // first unit reached while it is still blank, then keeps that value for every
                    // later unit and single project. A unit with a blank DogNum leaves it blank
                    // for the next unit to fill.
                    if (string.IsNullOrWhiteSpace(GlobalHelper.CostDogNum))
                    {
                        GlobalHelper.CostDogNum = dwgcxx.DogNum;
                    }
                    // The amount column is the Je of the first 工程造价 fee entry. With no such entry
                    // FirstOrDefault returns null, the ! does not stop it, and the
                    // NullReferenceException sends this method to its catch before the table is
                    // added and before any unit report runs.
                    var dmA = dwgcxx.Fywj.FirstOrDefault(m => m.Fyxlb == FywjMxFyxlb.工程造价)!.Je;
                    // The 不可竞争费 column is filled from the first 措施项目 entry's Je, with the same
                    // null behaviour as the line above.
                    var bkjzfTotal = dwgcxx.Fywj.FirstOrDefault(m => m.Fyxlb == FywjMxFyxlb.措施项目)!.Je;
                    // 暂估价 sums Zgj over every entry in the five categories 分部分项, 企业管理费, 措施项目, 规费
                    // and 税金, the same five categories ThirdE0 lists.
                    var zgj = dwgcxx.Fywj?.Where(m => m.Fyxlb == FywjMxFyxlb.分部分项
                    || m.Fyxlb == FywjMxFyxlb.企业管理费
                    || m.Fyxlb == FywjMxFyxlb.措施项目
                    || m.Fyxlb == FywjMxFyxlb.规费
                    || m.Fyxlb == FywjMxFyxlb.税金)?.Sum(m => m.Zgj);
                    // The 1-based position from IndexOf numbers the row, and the same position is
                    // passed to Third below as the unit's file number.
                    var index1 = dwgcxxs.IndexOf(dwgcxx) + 1;
                    TableAddCellEx(tableDwgcxx, new object[] { index1, dwgcxx.Dwgcmc, dmA, zgj, bkjzfTotal, });

                }
                PDFHelperByITextSharp.AddColspan(tableDwgcxx, "合  计", 2);

                // The amount total sums every 工程造价 entry of every unit, while each row shows only
                // the first one, so the total exceeds the rows' sum when a unit has several such
                // entries. The second total repeats the five-category Zgj sum, and the third sums
                // every 措施项目 Je.
                PDFHelperByITextSharp.AddCellEx(tableDwgcxx, string.Format("{0}", dwgcxxs.Sum(m => m.Fywj.Where(n => n.Fyxlb == FywjMxFyxlb.工程造价).Sum(n => n.Je))), true, 20);
                PDFHelperByITextSharp.AddCellEx(tableDwgcxx, string.Format("{0}", dwgcxxs.Sum(d => d.Fywj?.Where(m => m.Fyxlb == FywjMxFyxlb.分部分项
                || m.Fyxlb == FywjMxFyxlb.企业管理费
                || m.Fyxlb == FywjMxFyxlb.措施项目
                || m.Fyxlb == FywjMxFyxlb.规费
                || m.Fyxlb == FywjMxFyxlb.税金)?.Sum(n => n.Zgj))), true, 20);
                PDFHelperByITextSharp.AddCellEx(tableDwgcxx, string.Format("{0}", dwgcxxs.Sum(m => m.Fywj.Where(n => n.Fyxlb == FywjMxFyxlb.措施项目).Sum(n => n.Je))), true, 20);

                document.Add(tableDwgcxx);

                var note = $"说明：本表适用于单项工程最高投标限价或投标报价的汇总。暂估价包括分部分项工程中的材料、设备暂估价和专业工程暂估价。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                #endregion


                // After the table and note are added, each unit's reports run in parallel, and
                // each task writes files named with this secondIndex and the unit's position.
                // Parallel.ForEach returns once all units finish. An exception escaping a Third
                // call arrives here wrapped in an AggregateException and is logged by the catch
                // below.
                Parallel.ForEach(dwgcxxs, item =>
                {
                    Third(xmmc, item.Dwgcmc, item, secondIndex, dwgcxxs.IndexOf(item) + 1);
                });
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{_secondCatalog}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 单位工程各报表
        /// </summary>
        private static void Third(string xmmc, string bdmc, Dwgcxx dwgcxx, int secondIndex, int index = 0)
        {
            if (dwgcxx == null) return;
            // Position i in _thirdCatalog picks the method for that report and is passed on as
            // thirdIndex, which GetFileAndTitle uses for the file name and title. The branches
            // cover positions 0 to 13, so the array order and these branches must stay aligned,
            // and a new entry needs its own branch. A unit's reports run one after another.
            for (int i = 0; i < _thirdCatalog.Length; i++)
            {
                if (i == 0) ThirdE0(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 1) ThirdE1(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 2) ThirdE2(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 3) ThirdF(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 4) ThirdG(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 5) ThirdH1(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 6) ThirdH2(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 7) ThirdH3(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 8) ThirdH4(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 9) ThirdH5(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 10) ThirdI(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 11) ThirdJ1(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 12) ThirdJ2(xmmc, bdmc, dwgcxx, index, i, secondIndex);
                if (i == 13) ThirdJ3(xmmc, bdmc, dwgcxx, index, i, secondIndex);
            }
        }
        /// <summary>
        /// 单位工程投标报价汇总表
        /// </summary>
        private static void ThirdE0(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Only fee entries of these five categories are listed, in their Fywj order, and a
            // unit with none gets no D.3 file. The 未计价材料 entries and Qtxm appear only as sub-rows
            // below.
            var list = dwgcxx.Fywj?.Where(m => m.Fyxlb == FywjMxFyxlb.分部分项
            || m.Fyxlb == FywjMxFyxlb.企业管理费
            || m.Fyxlb == FywjMxFyxlb.措施项目
            || m.Fyxlb == FywjMxFyxlb.规费
            || m.Fyxlb == FywjMxFyxlb.税金)?.ToList();
            if (list == null || list.Count == 0) return;
            // Gives the output path and title for this position, e.g. "2-3.D.3  单位工程投标报价汇总表.pdf"
            // and "单位工程投标报价汇总表" for unit 3 of single project 2.
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index,secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;

                #region 生成页眉页脚PDF内容
                document.Open();
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                // Four columns; every header cell spans three rows, so the header is three rows
                // tall.
                PdfPTable table = PDFHelperByITextSharp.GetPdfPTable(4, new float[] { 60, 180, 200, 150 });
                PDFHelperByITextSharp.AddRowspan(table, "序号", 3);
                PDFHelperByITextSharp.AddRowspan(table, "汇总内容", 3);
                PDFHelperByITextSharp.AddRowspan(table, "金额(元)", 3);
                PDFHelperByITextSharp.AddRowspan(table, "其中:材料/设备暂估价(元)", 3);
                foreach (var item in list)
                {
                    // index1 is the entry's 1-based place in the filtered list. index11 restarts
                    // at 1 for each entry and numbers its sub-rows; e.g. when 措施项目 is the third
                    // entry its rows read 3, 3.1 安全文明施工费, 3.2 工程排污费.
                    var index1 = list.IndexOf(item) + 1;
                    var index11 = 1;
                    TableAddCellEx(table, new object[] { index1, item.Mc, item.Je, item.Zgj, }, isCenter: new bool[] { true, false, true, true });
                    if (item.Fyxlb == FywjMxFyxlb.分部分项)
                    {
                        // Under 分部分项, every 未计价材料 fee entry is listed as a sub-row, although that
                        // category is neither in the list nor in the total.
                        foreach (var item1 in dwgcxx.Fywj.Where(m => m.Fyxlb == FywjMxFyxlb.未计价材料))
                        {
                            TableAddCellEx(table, new object[] { $"{index1}.{index11++}", item1.Mc, item1.Je, item1.Zgj, }, isCenter: new bool[] { true, false, true, true });
                        }
                    }
                    if (item.Fyxlb == FywjMxFyxlb.措施项目)
                    {
                        // 安全文明施工费 repeats the 措施项目 entry's own amount and 暂估价. 工程排污费 is printed
                        // with empty amount cells.
                        TableAddCellEx(table, new object[] { $"{index1}.{index11++}", "  安全文明施工费", item.Je, item.Zgj, }, isCenter: new bool[] { true, false, true, true });
                        TableAddCellEx(table, new object[] { $"{index1}.{index11++}", "  工程排污费", "", "", }, isCenter: new bool[] { true, false, true, true });
                    }
                    if (item.Fyxlb == FywjMxFyxlb.规费)
                    {
                        // Under 规费, each Qtxm item becomes a sub-row with its amount and an empty
                        // 暂估价 cell. A null Qtxm throws here and ends the report through the catch.
                        foreach (var item1 in dwgcxx.Qtxm!)
                        {
                            TableAddCellEx(table, new object[] { $"{index1}.{index11++}", "  " + item1.Mc, item1.Je, "", }, isCenter: new bool[] { true, false, true, true });
                        }
                    }
                }
                // The closing row sums Je and Zgj of the filtered top-level entries only, not the
                // sub-rows. The 1+2+3+4+5 label is fixed text whatever the number of matched
                // entries. No isCenter is passed, so all four cells are centred.
                TableAddCellEx(table, new object[] { "", "工程造价=1+2+3+4+5", list.Sum(n => n.Je).ToStr(), list.Sum(m => m.Zgj).ToStr(), });

                document.Add(table);

                var note = $"说明：本表适用于单位工程最高投标限价或投标报价的汇总，如无单位工程划分，单项工程也使用本汇总表。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 分部分项工程和单价措施项目清单与计价表
        /// </summary>
        private static void ThirdE1(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Qdxm holds either QdBt groups, each with its own Qdmx rows, or single Qdmx items.
            // With none, no E.1 file is written.
            if (dwgcxx.Qdxm == null || dwgcxx.Qdxm.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                var pageCount = dwgcxx.Qdxm.Count();
                var pageNumber = 0;
                foreach (var item in dwgcxx.Qdxm)
                {
                    pageNumber++;
                    // pageNumber counts entries and pageCount is the entry total, so the header
                    // reads "n of pageCount".
                    PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc, pageNumber, pageCount);
                    // The table and its column heads are rebuilt for every Qdxm entry, and each
                    // entry ends with NewPage, so every entry starts a new page. The layout has
                    // eleven columns: six cells span three rows, 金额(元) spans the other five on row
                    // one, 综合单价 and 合价 span rows two and three, and 其中 covers the last three,
                    // whose labels fill row three.
                    PdfPTable table = PDFHelperByITextSharp.GetPdfPTable(11, new float[] { 25, 45, 50, 350, 40, 40, 40, 40, 45, 50, 40 });
                    PDFHelperByITextSharp.AddRowspan(table, "序号", 3);
                    PDFHelperByITextSharp.AddRowspan(table, "项目编号", 3);
                    PDFHelperByITextSharp.AddRowspan(table, "项目名称", 3);
                    PDFHelperByITextSharp.AddRowspan(table, "项目特征描述", 3);
                    PDFHelperByITextSharp.AddRowspan(table, "计量单位", 3);
                    PDFHelperByITextSharp.AddRowspan(table, "工程量", 3);
                    PDFHelperByITextSharp.AddColspan(table, "金额(元)", 5);
                    PDFHelperByITextSharp.AddRowspan(table, "综合单价", 2);
                    PDFHelperByITextSharp.AddRowspan(table, "合价", 2);
                    PDFHelperByITextSharp.AddColspan(table, "其中", 3);
                    PDFHelperByITextSharp.AddCellEx(table, "定额人工费", true, 20);
                    PDFHelperByITextSharp.AddCellEx(table, "定额人机械费", true, 20);
                    PDFHelperByITextSharp.AddCellEx(table, "暂估价", true, 20);
                    // The test compares the exact runtime class name, so only objects of the class
                    // QdBt take this branch. Anything else is cast to Qdmx in the else branch;
                    // that cast throws InvalidCastException for another type, and the catch logs
                    // it.
                    if (item.GetType().Name == "QdBt")
                    {
                        // A QdBt puts all of its Qdmx rows on this entry's page. A null Qdmx list
                        // makes the foreach throw NullReferenceException.
                        var list = (item as QdBt)?.Qdmx;
                        foreach (var item2 in list!)
                        {
                            TableAddCellEx(table, new object[] {
                                item2.Xh,
                                item2.Qdbm,
                                item2.Mc,
                                item2.Xmtz,
                                item2.Dw,
                                item2.Sl,
                                item2.Zhdj,
                                item2.Zhhj,
                                item2.Rgf,
                                item2.Jxf,
                                item2.Zgj,
                            }, isCenter: new bool[] { true, true, false, false, true, true, true, true, true, true, true, });
                        }
                    }
                    else
                    {
                        var item1 = (Qdmx)item;
                        TableAddCellEx(table, new object[] {
                                item1.Xh,
                                item1.Qdbm,
                                item1.Mc,
                                item1.Xmtz,
                                item1.Dw,
                                item1.Sl,
                                item1.Zhdj,
                                item1.Zhhj,
                                item1.Rgf,
                                item1.Jxf,
                                item1.Zgj,
                            }, isCenter: new bool[] { true, true, false, false, true, true, true, true, true, true, true, });
                    }
                    document.Add(table);
                    document.NewPage();
                }
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 分部分项工程量清单综合单价分析表
        /// </summary>
        private static void ThirdE2(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Writes one analysis page per Qdmx row, whether the row stands alone in Qdxm or sits
            // inside a QdBt. With no Qdxm entries there is no E.2 file.
            if (dwgcxx.Qdxm == null || dwgcxx.Qdxm.Count == 0) return;

            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            // rcjhz is searched by RcjId below for the labour rate text and for each main
            // material's name, unit and price.
            var rcjhz = dwgcxx.Rcjhz;
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1, true);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                // pageCount counts a QdBt as its number of Qdmx rows and any other entry as 1,
                // matching the one page per row written below. E.g. entries [QdBt with 3 rows,
                // Qdmx, QdBt with 2 rows] give 6, and the pages read 1 of 6 through 6 of 6.
                var pageCount = dwgcxx.Qdxm.Sum(m => (m as QdBt)?.Qdmx.Count ?? 1);
                var pageNumber = 0;
                foreach (var item in dwgcxx.Qdxm)
                {
                    #region 将信息整合为List
                    // Each entry is flattened into a list of Qdmx rows so both shapes share the
                    // page code below. The same exact-name test as in ThirdE1 picks the branch.
                    List<Qdmx> qdmxList = new List<Qdmx>();
                    if (item.GetType().Name == "QdBt")
                    {
                        qdmxList = ((QdBt)item).Qdmx;
                    }
                    else
                    {
                        qdmxList.Add((Qdmx)item);
                    }
                    #endregion

                    foreach (var item2 in qdmxList)
                    {
                        pageNumber++;
                        PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc, pageNumber, pageCount);

                        #region 第一个表格
                        // First table: one row of four label/value pairs for the item's code,
                        // name, unit and quantity.
                        PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(8, new float[] { 45, 55, 45, 180, 45, 30, 45, 50 });
                        PDFHelperByITextSharp.AddCellEx(table1, "项目编码", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, item2.Qdbm, true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, "项目名称", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, item2.Mc, true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, "计量单位", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, item2.Dw, true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, "工程量", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table1, item2.Sl.ToStr(), true, 20);
                        document.Add(table1);
                        #endregion

                        #region 第二个表格
                        // Second table, 12 columns: a title row across all of them, then a two-row
                        // header where the first four cells span both rows and 单价 and 合计 each
                        // cover four fee columns.
                        PdfPTable table2 = PDFHelperByITextSharp.GetPdfPTable(12, new float[] { 45, 108, 32, 32, 32, 31, 31, 31, 45, 45, 45, 45 });
                        PDFHelperByITextSharp.AddColspan(table2, "清单综合单价组成明细", 12);
                        PDFHelperByITextSharp.AddRowspan(table2, "定额编号", 2);
                        PDFHelperByITextSharp.AddRowspan(table2, "定额项目名称", 2);
                        PDFHelperByITextSharp.AddRowspan(table2, "定额单位", 2);
                        PDFHelperByITextSharp.AddRowspan(table2, "数量", 2);
                        PDFHelperByITextSharp.AddColspan(table2, "单价", 4);
                        PDFHelperByITextSharp.AddColspan(table2, "合计", 4);
                        PDFHelperByITextSharp.AddCellEx(table2, "人工费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "材料费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "机械费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "综合费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "人工费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "材料费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "机械费", true, 20);
                        PDFHelperByITextSharp.AddCellEx(table2, "综合费", true, 20);
                        // Each 定额 row shows its unit prices, then each price times the row's
                        // quantity rounded to 2 decimals; e.g. Rgf 12.345 with Sl 2 gives 24.69.
                        // Math.Round rounds a midpoint to even by default, so 0.125 becomes 0.12.
                        foreach (var item3 in item2.Qdxdezj)
                        {
                            TableAddCellEx(table2, new object[]{
                        item3.Debm,
                        item3.Mc,
                        item3.Dw,
                        item3.Sl,
                        item3.Rgf,
                        item3.Clf,
                        item3.Jxf,
                        item3.Zhf,
                        Math.Round(item3.Rgf * item3.Sl,2),
                        Math.Round(item3.Clf * item3.Sl,2),
                        Math.Round(item3.Jxf * item3.Sl,2),
                        Math.Round(item3.Zhf * item3.Sl,2),
                    });
                        }
                        // 人工单价 spans two columns and 小计 spans six, and the four sums below fill
                        // the rest, so the row adds up to 12 columns.
                        PDFHelperByITextSharp.AddColspan(table2, "人工单价", 2);
                        PDFHelperByITextSharp.AddColspan(table2, "小计", 6);
                        // The 小计 row sums price × quantity over this item's 定额 rows, rounding only
                        // the final sum to 2 decimals. This can differ by a cent from adding the
                        // rounded cells above.
                        TableAddCellEx(table2, new object[]{
                        Math.Round(item2.Qdxdezj.Sum(m=>m.Rgf * m.Sl),2),
                        Math.Round(item2.Qdxdezj.Sum(m=>m.Clf * m.Sl),2),
                        Math.Round(item2.Qdxdezj.Sum(m=>m.Jxf * m.Sl),2),
                        Math.Round(item2.Qdxdezj.Sum(m=>m.Zhf * m.Sl),2),
                    });
                        // The next row shows the labour rate from the Rcjhz entry with RcjId "1",
                        // e.g. "(120)元/工日"; if there is no such entry the interpolation prints
                        // "()元/工日". 未计价材料费 spans six columns and an empty cell spans the last
                        // four, so that row carries no amount.
                        PDFHelperByITextSharp.AddColspan(table2, $"({rcjhz.FirstOrDefault(m => m.RcjId == "1")?.Xxj})元/工日", 2);
                        PDFHelperByITextSharp.AddColspan(table2, "未计价材料费", 6);
                        PDFHelperByITextSharp.AddColspan(table2, $"", 4);
                        document.Add(table2);
                        #endregion

                        #region 第三个表格
                        //主要材料列表
                        var zhcl = item2.Qdxrcjhl.Where(m => m.Zyclbz == true);
                        // Third table: only Qdxrcjhl entries flagged Zyclbz are listed as main
                        // materials. zhcl is a deferred query, enumerated once for the rowspan
                        // count and again by the loop below.
                        PdfPTable table3 = PDFHelperByITextSharp.GetPdfPTable(8, new float[] { 51, 85, 51, 51, 54, 54, 60, 60 });
                        PDFHelperByITextSharp.AddColspan(table3, "清单项目综合单价", 6);
                        PDFHelperByITextSharp.AddColspan(table3, "", 2);
                        // 材料费明细 spans the column-head row, one row per main material, the 其他材料费
                        // row and the 材料费小计 row, hence Count() + 3; e.g. two main materials give
                        // rowspan 5. Each of those rows therefore adds only 7 cells, for the
                        // columns to its right.
                        PDFHelperByITextSharp.AddRowspan(table3, "材料费明细", zhcl.Count() + 3);
                        TableAddCellEx(table3, new object[]{
                            "主要材料名称/规格/型号",
                            "单位",
                            "数量",
                            "单价(元)",
                            "合价(元)",
                            "暂估单价(元)",
                            "暂估合价(元)",
                        });
                        foreach (var qdxrcjhl in zhcl)
                        {
                            // Name, unit and price come from the Rcjhz entry with the same RcjId,
                            // while quantity and amount come from this item's own entry. A missing
                            // match throws NullReferenceException and ends the report through the
                            // catch. The two 暂估 columns are left blank.
                            var rcj = rcjhz.FirstOrDefault(m => m.RcjId == qdxrcjhl.RcjId)!;
                            TableAddCellEx(table3, new object[]{
                            rcj.Mc,
                            rcj.Dw,
                            qdxrcjhl.Rcjhl,
                            rcj.Dj,
                            qdxrcjhl.Rcjhj,
                            "",
                            ""});
                        }
                        // 其他材料费 shows the amount of the first Qdxrcjhl entry with RcjId "13", or
                        // an empty cell when there is none.
                        TableAddCellEx(table3, new object[]{
                            "其他材料费",
                            "-",
                            "-",
                            "-",
                            item2.Qdxrcjhl.FirstOrDefault(m=>m.RcjId == "13")?.Rcjhj,
                            "-",
                            "-"
                        });
                        // The subtotal adds Rcjhj of the main materials and of every RcjId "13"
                        // entry. It matches the rows above when there is at most one such entry
                        // and that entry is not itself flagged Zyclbz.
                        TableAddCellEx(table3, new object[]{
                            "材料费小计",
                            "-",
                            "-",
                            "-",
                            item2.Qdxrcjhl.Where(m=>m.Zyclbz || m.RcjId == "13").Sum(m=>m.Rcjhj),
                            "-",
                            "-"
                        });
                        document.Add(table3);
                        #endregion

                        // Every Qdmx row ends with NewPage, so the next row's header starts on a
                        // fresh page.
                        document.NewPage();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 措施项目清单与计价表(一)
        /// </summary>
        private static void ThirdF(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Only the ZjCs list of Csxm is reported. A null unit, Csxm or ZjCs, or an empty list,
            // gives no F file.
            if (dwgcxx?.Csxm?.ZjCs == null || dwgcxx.Csxm.ZjCs.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(6, new float[] { 40, 50, 150, 60, 50, 50 });
                // The column heads are plain cells in one row, with no spans, unlike the D and E
                // tables.
                TableAddCellEx(table1, new object[] { "序号", "项目编码", "项目名称", "计算基数", "费率(%)", "金额(元)", });
                foreach (var item in dwgcxx.Csxm.ZjCs)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Xmbm,
                        item.Mc,
                        item.Js,
                        item.Fl,
                        item.Je,}, isCenter: new bool[] { true, true, false, true, true, true, });
                }
                // 合计 spans the first five columns, and the sixth holds the sum of Je over all ZjCs
                // rows.
                PDFHelperByITextSharp.AddColspan(table1, "合计", 5);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Csxm.ZjCs.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 不可竞争项目
        /// </summary>
        private static void ThirdG(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Lists the Bkjzf fee rows; nothing is written when the list is null or empty.
            if (dwgcxx?.Bkjzf == null || dwgcxx.Bkjzf.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(6, new float[] { 40, 50, 150, 60, 50, 50 });
                TableAddCellEx(table1, new object[] { "序号", "项目编码", "项目名称", "计算基数", "费率(%)", "金额(元)", });
                foreach (var item in dwgcxx.Bkjzf)
                {
                    // Unlike the other lists, the 序号 cell is the item's 1-based position from
                    // IndexOf rather than a stored number, so an object listed twice shows the
                    // first position again.
                    TableAddCellEx(table1, new object[]{
                        dwgcxx.Bkjzf.IndexOf(item) + 1,
                        item.Bm,
                        item.Mc,
                        item.Qfjs,
                        item.Fl,
                        item.Je,}, isCenter: new bool[] { true, true, false, true, true, true, });
                }
                PDFHelperByITextSharp.AddColspan(table1, "合计", 5);
                // The total is the sum of Je over every Bkjzf row.
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Bkjzf.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }
        /// <summary>
        /// 其他项目
        /// </summary>
        private static void ThirdH1(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // The H.1 table is built from Qtxm, the same list ThirdE0 prints as sub-rows of 规费.
            if (dwgcxx?.Qtxm == null || dwgcxx.Qtxm.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                // Three columns; 合计 spans the first two and the third holds the sum of Je.
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(3, new float[] { 40, 150, 60 });
                TableAddCellEx(table1, new object[] { "序号", "项目名称", "金额(元)", });
                foreach (var item in dwgcxx.Qtxm)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Je,}, isCenter: new bool[] { true, false, true, });
                }
                PDFHelperByITextSharp.AddColspan(table1, "合计", 2);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Qtxm.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdH2(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Zlje rows with their 暂定金额 Zdje; nothing is written for a null or empty list.
            if (dwgcxx?.Zlje == null || dwgcxx.Zlje.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(5, new float[] { 10, 35, 15, 20, 40 });
                TableAddCellEx(table1, new object[] {
                    "序号",
                    "项目名称",
                    "计量单位",
                    "暂定金额(元)",
                    "备注",
                });
                foreach (var item in dwgcxx.Zlje)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Dw,
                        item.Zdje,
                        item.Bz,}, isCenter: new bool[] { true, false, true, true, true, });
                }
                // 合计 spans four columns, so the Zdje total sits in the fifth column, under 备注.
                PDFHelperByITextSharp.AddColspan(table1, "合计", 4);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Zlje.Sum(m => m.Zdje).ToStr(), true, 20);
                document.Add(table1);

                var note = $"说明：此表由招标人填写，如不能详列，也可以只列暂定金额总额，投标人应将上述暂列金额计入投标总价中。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdH3(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Zygczg rows with name, content Gcnr, amount and remark; nothing is written for a
            // null or empty list.
            if (dwgcxx?.Zygczg == null || dwgcxx.Zygczg.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(5, new float[] { 10, 35, 15, 20, 40 });
                TableAddCellEx(table1, new object[] { "序号", "工程名称", "工程内容", "金额(元)", "备注", });
                foreach (var item in dwgcxx.Zygczg)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Gcnr,
                        item.Je,
                        item.Bz,
                    }, isCenter: new bool[] { true, false, true, true, true, });
                }
                // As in H.2, 合计 covers four columns and the Je total lands in the 备注 column.
                PDFHelperByITextSharp.AddColspan(table1, "合计", 4);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Zygczg.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);

                var note = $"说明：此表中“金额”由招标人填写。投标时，投标人应按招标人所列金额计入投标总价中。结算时按合同约定结算金额填写。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdH4(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Each Jrg group prints a heading row with its Xh and Mc and four blank cells, then
            // its JrgMx detail rows, then a subtotal. There is no grand total across groups.
            if (dwgcxx?.Jrg == null || dwgcxx.Jrg.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(6, new float[] { 10, 35, 15, 15, 20, 20 });
                TableAddCellEx(table1, new object[] { "序号", "项目名称", "单位", "数量", "综合单价(元)", "合价(元)", });
                foreach (var item in dwgcxx.Jrg)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        "",
                        "",
                        "",
                        "",}, isCenter: new bool[] { true, false, true, true, true, true, });
                    // Detail rows show the group's quantity Zdsl, price Zhdj and amount Zhhj.
                    foreach (var item1 in item.JrgMx)
                    {
                        TableAddCellEx(table1, new object[]{
                        item1.Xh,
                        item1.Mc,
                        item1.Dw,
                        item1.Zdsl,
                        item1.Zhdj,
                        item1.Zhhj,}, isCenter: new bool[] { true, false, true, true, true, true, });
                    }
                    // The subtotal label names the group, e.g. "人工小计" for a group named 人工. It
                    // spans five columns, and the sixth cell sums Zhhj over that group's rows.
                    PDFHelperByITextSharp.AddColspan(table1, $"{item.Mc}小计", 5);
                    PDFHelperByITextSharp.AddCellEx(table1, item.JrgMx.Sum(m => m.Zhhj).ToStr(), true, 20);
                }

                document.Add(table1);

                var note = $"说 明：此表项目名称、数量由招标人填写，编制最高投标限价时，综合单价由招标人按有关计价规定确定；投标时，综合单价由投标人自主报价，按招标人所列数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算。";
                // The note is added as a Phrase in noteFont directly to the document, not through
                // GenerateNote like the other reports, and without the writer.
                var noteP = new Phrase(note, PDFHelperByITextSharp.noteFont);
                document.Add(noteP);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdH5(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Zcbfwf rows with project value Xmjz, service content Fwnr, rate Fl and amount Je;
            // nothing is written for a null or empty list.
            if (dwgcxx?.Zcbfwf == null || dwgcxx.Zcbfwf.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(6, new float[] { 10, 35, 15, 55, 20, 20 });
                TableAddCellEx(table1, new object[] { "序号", "工程名称", "项目价值(元)", "服务内容", "费率(%)", "金额(元)", });
                foreach (var item in dwgcxx.Zcbfwf)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Xmjz,
                        item.Fwnr,
                        item.Fl,
                        item.Je,}, isCenter: new bool[] { true, false, true, true, true, true, });
                }

                // 合计 spans five of the six columns, and the last cell sums Je.
                PDFHelperByITextSharp.AddColspan(table1, "合计", 5);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Zcbfwf.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);
                var note = $"说明：此表项目名称、服务内容由招标人填写，编制最高投标限价时，费率及金额由招标人按有关规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdI(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Sj rows with their basis text Jsjc, base amount Qfjs, rate and amount; nothing is
            // written for a null or empty list.
            if (dwgcxx?.Sj == null || dwgcxx.Sj.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(6, new float[] { 10, 35, 55, 15, 20, 20 });
                TableAddCellEx(table1, new object[] { "序号", "工程名称", "计算基础", "计算基数", "费率(%)", "金额(元)", });
                foreach (var item in dwgcxx.Sj)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Jsjc,
                        item.Qfjs,
                        item.Fl,
                        item.Je,}, isCenter: new bool[] { true, false, true, true, true, true, });
                }

                PDFHelperByITextSharp.AddColspan(table1, "合计", 5);
                PDFHelperByITextSharp.AddCellEx(table1, dwgcxx.Sj.Sum(m => m.Je).ToStr(), true, 20);
                document.Add(table1);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdJ1(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Clzg rows only; this table has no total row, just the rows and the note.
            if (dwgcxx?.Clzg == null || dwgcxx.Clzg.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(5, new float[] { 10, 55, 15, 20, 20 });
                TableAddCellEx(table1, new object[] { "序号", "材料(工程设备)名称/规格/型号", "计量单位", "数量", "单价(元)", });
                foreach (var item in dwgcxx.Clzg)
                {
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc,
                        item.Dw,
                        item.Sl,
                        item.Dj,
                        }, isCenter: new bool[] { true, false, true, true, true, });
                }

                document.Add(table1);

                var note = $"说明：此表由招标人填写，投标人应将上述材料(工程设备)暂估单价计入工程量清单综合单价报价中。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdJ2(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // Fbrgycl rows with amount Hj and remark; like J.1, there is no total row.
            if (dwgcxx?.Fbrgycl == null || dwgcxx.Fbrgycl.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(7, new float[] { 10, 45, 13, 13, 13, 13, 13 });
                TableAddCellEx(table1, new object[] { "序号", "材料(工程设备)名称/规格/型号", "计量单位", "数量", "单价(元)", "合价(元)", "备注", });
                foreach (var item in dwgcxx.Fbrgycl)
                {
                    // Name and specification are joined with "/". String concatenation treats a
                    // null Ggxh as empty, so the cell then ends in "/".
                    TableAddCellEx(table1, new object[]{
                        item.Xh,
                        item.Mc + "/" + item.Ggxh,
                        item.Dw,
                        item.Sl,
                        item.Dj,
                        item.Hj,
                        item.Bz,}, isCenter: new bool[] { true, false, true, true, true, true, true });
                }
                document.Add(table1);

                var note = $"说明：此表由招标人填写，供投标人在投标报价、确定总承包服务费时参考。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        private static void ThirdJ3(string xmmc, string bdmc, Dwgcxx dwgcxx, int index, int thirdIndex, int secondIndex)
        {
            // The unit's Item is used only when it is a CbrgyclCef. Any other type, or null, makes
            // item null and the method returns without a J.3 file, as it does for an empty
            // CbrgyclMxCef.
            var item = dwgcxx?.Item as CbrgyclCef;
            if (item?.CbrgyclMxCef == null || item.CbrgyclMxCef.Count == 0) return;
            var fileNameAndTitle = GetFileAndTitle(thirdIndex, index, secondIndex);
            Document document = new Document();
            PdfWriter? writer = null;
            try
            {
                var tuple = PDFHelperByITextSharp.GetDocumentWriter(fileNameAndTitle.Item1);
                document = tuple.Item1;
                writer = tuple.Item2;
                document.Open();
                #region 生成页眉页脚PDF内容
                PDFHelperByITextSharp.GetHeader(document, fileNameAndTitle.Item2, xmmc, bdmc);
                PdfPTable table1 = PDFHelperByITextSharp.GetPdfPTable(8, new float[] { 10, 40, 20, 15, 15, 15, 20, 20 });
                // Eight columns, with quantity, risk factor Fxxs, base price JzDj and bid price
                // TbDj; there is no total row.
                TableAddCellEx(table1, new object[] { "序号", "材料(工程设备)名称/规格/型号", "计量单位", "数量", "风险系数(%)", "基准单价", "投标单价", "备注", });
                foreach (var item2 in item.CbrgyclMxCef)
                {
                    TableAddCellEx(table1, new object[]{
                        item2.Xh,
                        item2.Mc + "/" + item2.Ggxh,
                        item2.Dw,
                        item2.Sl,
                        item2.Fxxs,
                        item2.JzDj,
                        item2.TbDj,
                        item2.Bz,}, isCenter: new bool[] { true, false, true, true, true, true, true, true });
                }
                document.Add(table1);

                var note = $"说明：1.此表由投标人在投标时自主确认投标单价，其他内容由招标人填写。2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。";
                PDFHelperByITextSharp.GenerateNote(document, writer, note);
                document.NewPage();
                #endregion
            }
            catch (Exception ex)
            {
                Dispose(document, writer);
                LogManager.Instance.Error($"{fileNameAndTitle.Item2}:{ex}");
            }
            finally
            {
                Dispose(document, writer);
            }
        }

        /// <summary>
        /// Closes the document, disposes it, then closes the writer. Any exception from these calls
        /// is discarded, so calling it from a catch block or a second time from finally does not
        /// throw.
        /// </summary>
        private static void Dispose(Document document, PdfWriter? writer)
        {
            try
            {
                document?.Close();
                document?.Dispose();
                writer?.Close();
            }
            catch { }
        }
        /// <summary>
        /// Each object becomes one cell through ToStr, in order. When isCenter is given, it must be
        /// at least as long as values; a shorter array throws IndexOutOfRangeException. The number of
        /// objects, together with any spans added before, has to fill whole rows of the table's
        /// column count.
        /// </summary>
        private static PdfPTable TableAddCellEx(PdfPTable table, object[] values, bool[]? isCenter = null)
        {
            // With isCenter null every cell is centred; otherwise isCenter[i] sets the alignment
            // of cell i.
            for (int i = 0; i < values.Length; i++)
            {
                if (isCenter != null) PDFHelperByITextSharp.AddCellEx(table, values[i].ToStr(), isCenter[i], 20);
                else PDFHelperByITextSharp.AddCellEx(table, values[i].ToStr(), true, 20);
            }
            return table;
        }
        /// <summary>
        /// 获取文件名和标题
        /// </summary>
        private static System.Tuple<string, string> GetFileAndTitle(int thirdIndex, int index, int secondIndex)
        {
            // Builds "<report dir><secondIndex>-<index>.<entry>.pdf" and takes the title from the
            // text after the last space. E.g. thirdIndex 1, index 2, secondIndex 1 gives "1-2.E.1
            // 分部分项工程量清单计价表.pdf" and the title "分部分项工程量清单计价表".
            string catalog = _thirdCatalog[thirdIndex];
            string[] parts = catalog.Split(' ');
            string fileName = PathHelper.AppTempCopeDirByReport + secondIndex + "-" + index + "." + catalog + ".pdf";
            return new System.Tuple<string, string>(fileName, parts[parts.Length - 1]);
        }
        /// <summary>
        /// 经济标实例
        /// </summary>
        public static JingJiBiao? _jingJiBiao = null;
        /// <summary>
        /// 第一级目录
        /// </summary>
        public static string[] _firstCatalog = new string[]{
            $"A  投标总价封面",
            $"B  投标总价扉页",
            $"D.1  建设项目投标报价汇总表",
        };
        /// <summary>
        /// Each name is read as "&lt;templates dir&gt;&lt;name&gt;.txt" for the cover at the same
        /// position in _firstCatalog. The last name, D.1, is never read, because that position goes
        /// to First3.
        /// </summary>
        public static string[] _firstCatalogTemplates = new string[]{
            $"A",
            $"B",
            $"D.1",
        };
        /// <summary>
        /// 第二级目录
        /// </summary>
        public static string _secondCatalog = $"D.2  单项工程投标报价汇总表";
        /// <summary>
        /// 第三级目录
        /// </summary>
        public static string[] _thirdCatalog = new string[]{
            $"D.3  单位工程投标报价汇总表",
            $"E.1  分部分项工程量清单计价表",
            $"E.2  分部分项工程量清单综合单价分析表",
            $"F    措项施项目清单与计价表",
            $"G    不可竞争费项目清单与计价表",
            $"H.1  其他项目清单与计价汇总表",
            $"H.2  暂列金额明细表",
            $"H.3  专业工程暂估价计价表",
            $"H.4  计日工表" ,
            $"H.5  总承包服务费计价表",
            $"I    税金计价表",
            $"J.1  材料（工程设备）暂估单价一览表",
            $"J.2  发包人提供材料（工程设备）一览表",
            $"J.3  承包人提供主要材料和（工程设备）一览表",
        };
    }
}
