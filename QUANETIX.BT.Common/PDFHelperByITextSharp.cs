/*
 * Builds A4 tender and bill-of-quantities forms as PDF files with iTextSharp, and post-processes
 * existing PDFs by stamping watermarks, counting pages, merging files under one outline, and
 * rewriting bookmarks. Every form method follows the same path: create a Document and PdfWriter on
 * a file, Open, add a centred title and a three-cell project line through GetHeader, fill a table
 * built by GetPdfPTable through the Add* extensions, and optionally place an explanatory note,
 * then close both objects in finally. All text shares the static Chinese-capable fonts declared at
 * the top, including the watermark text. Tables must come from GetPdfPTable so that the Add*
 * helpers can complete rows that rowspans cover entirely before each cell is placed.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.util;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// Static helper holding shared fonts, table-building extension methods, sample form generators
    /// and whole-file PDF operations.
    /// </summary>
    public static class PDFHelperByITextSharp
    {
        //中文字体，解决中文不能显示问题
        public static BaseFont baseFont = BaseFont.CreateFont(Path.Combine(PathHelper.AppDir, "Resources/simsun.ttf"), BaseFont.IDENTITY_H, false);
        /// <summary>
        /// The fonts are built on baseFont when the class is first used; baseFont loads the font
        /// file under Resources in PathHelper.AppDir with Identity-H encoding, so if that load
        /// throws, the type initializer fails and every later use of this class throws
        /// TypeInitializationException. Sizes are in points: 14 bold for titles, 10 for body cells
        /// and 9 for notes. These are public mutable statics shared by all callers.
        /// </summary>
        public static Font headerFont = new Font(baseFont, 14, Font.BOLD);
        public static Font noteFont = new Font(baseFont, 9, Font.NORMAL);
        public static Font normalFont = new Font(baseFont, 10, Font.NORMAL);
        /// <summary>
        /// 获取文档写对象
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="isRotate"></param>
        /// <returns></returns>
        public static Tuple<Document, PdfWriter> GetDocumentWriter(string fileName, bool isRotate = false)
        {
            // A new Document starts with iText's default page size and margins; only the size is
            // changed below.
            Document pdfDoc = new Document();
            //生成pdf
            PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, new FileStream(fileName, FileMode.Create));
            //创建文档
            //设置纸张大小
            var rect = iTextSharp.text.PageSize.A4;
            // Rotate swaps width and height, so A4 (595 x 842 points) becomes 842 x 595 landscape.
            if (isRotate)
                rect = rect.Rotate();
            // Wrapping the size in a new Rectangle passes the page size as its own object rather
            // than handing over the library's static PageSize.A4 instance.
            pdfDoc.SetPageSize(new Rectangle(rect));
            // The document is returned unopened; the caller must call Open before adding content
            // and close both items afterwards, as the form methods do in their finally blocks.
            // FileMode.Create truncates an existing file at fileName as soon as the writer is
            // made.
            return new Tuple<Document, PdfWriter>(pdfDoc, pdfWriter);
        }
        /// <summary>
        /// 添加表格标题头
        /// </summary>
        /// <param name="document"></param>
        /// <param name="titleName"></param>
        /// <param name="projectName"></param>
        /// <param name="section"></param>
        /// <param name="page"></param>
        /// <param name="count"></param>
        public static void GetHeader(this Document document, string titleName, string projectName, string section, int page = 1, int count = 1)
        {
            //标题
            Paragraph ph = new Paragraph(titleName, headerFont);
            // SpacingAfter is measured in points and leaves a gap between the title and the
            // project line table.
            ph.SpacingAfter = 12;//标题后空行12行
            ph.Alignment = Element.ALIGN_CENTER;
            document.Add(ph);
            //头
            PdfPTable table = new PdfPTable(3);
            // The header table spans the full text width between the document margins.
            table.WidthPercentage = 100;
            //FAB: 表眉、编号、页码打印出间隔 重设表眉、编号、页码的高度
            table.SpacingAfter = 5;
            // Relative widths 40:45:15 split the line into project name, section and page counter;
            // with 100 percent width each column gets that share of the width between the margins.
            table.SetWidths(new int[] { 40, 45, 15 });
            PdfPCell cell;
            cell = new PdfPCell(new Phrase("工程名称：" + projectName, normalFont));
            cell.Border = Rectangle.NO_BORDER;
            // Leading here is 0 fixed plus 1.2 times the font size, so the 10-point body font
            // gives 12 points between baselines.
            cell.SetLeading(0, 1.20f);
            table.AddCell(cell);
            // When section passes IsNotNull it gets the section label prefix; otherwise it is
            // placed in the middle cell as it was passed.
            if (section.IsNotNull())
            {
                section = "标段:" + section;
            }
            cell = new PdfPCell(new Phrase(section, normalFont));
            cell.Border = Rectangle.NO_BORDER;
            cell.SetLeading(0, 1.20f);
            table.AddCell(cell);
            // The counter text is built from the page and count arguments, not from the writer's
            // real page number; with the defaults it always reads page 1 of 1.
            cell = new PdfPCell(new Phrase($"第{page}页共{count}页", normalFont));
            cell.Border = Rectangle.NO_BORDER;
            cell.SetLeading(0, 1.20f);
            // UseAscender measures the first line from the font ascender so that vertical middle
            // alignment centres the text visually within the cell.
            cell.UseAscender = true;
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            table.AddCell(cell);
            document.Add(table);

        }
        /// <summary>
        /// 页尾注释说明
        /// </summary>
        /// <param name="document"></param>
        /// <param name="writer"></param>
        public static void GenerateNote(Document document, PdfWriter writer, string note = "")
        {
            // Draws the note at an absolute position on the writer's direct content of the page
            // that is current when it is called, outside the normal flow, so content already
            // placed in that area is drawn over rather than pushed aside.
            Phrase phra = new Phrase(new Chunk(note, noteFont));
            PdfContentByte cb = writer.DirectContent;
            ColumnText ct = new ColumnText(cb);
            // The right edge is derived from the portrait A4 width of 595 points, whatever the
            // page size of the document; with iText's default 36-point margins the column runs
            // from x 36 to x 559.
            int width = (int)iTextSharp.text.PageSize.A4.Width;
            //生成的第一行参数为：左、下、右、上
            ct.SetSimpleColumn(phra, document.Left, 60, width - document.Left, document.Bottom, 12f, Element.ALIGN_LEFT);
            // With the default bottom margin of 36 the column spans y 36 to 60, room for about two
            // lines at the 12-point leading; Go lays out as much of the phrase as fits there.
            ct.Go();
        }
        /// <summary>
        /// 获取pdf表格
        /// </summary>
        /// <param name="numColumns"></param>
        /// <returns></returns>
        public static PdfPTable GetPdfPTable(int numColumns, float[] widths = null)
        {
            // A RowspanTable rather than a plain PdfPTable is what lets AddCellBelowRowspans
            // complete fully covered rows; tables made elsewhere skip that step.
            PdfPTable pdfPTable = new RowspanTable(numColumns);
            // When given, widths are relative and their count has to equal numColumns, as
            // SetWidths requires.
            if (widths != null)
                pdfPTable.SetWidths(widths);
            pdfPTable.WidthPercentage = 100;//特别注意：这个参数要写table对象，写PdfPCell无效
            // The default-cell alignment applies only to cells the table creates itself from text;
            // the PdfPCell objects built by CellEx carry their own alignment.
            pdfPTable.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            pdfPTable.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            return pdfPTable;
        }

        /// <summary>
        /// Builds a body-font cell that is at least minimumHeight points tall (20 by default) and
        /// vertically centred; with isCenter false the horizontal alignment is left at the cell
        /// default, which AddCellExRight then overrides.
        /// </summary>
        public static PdfPCell CellEx(string cellText, bool isCenter = true, int minimumHeight = 20)
        {
            PdfPCell cell = new PdfPCell(new Phrase(cellText, normalFont));
            cell.MinimumHeight = minimumHeight;
            cell.UseAscender = true;
            cell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            if (isCenter)
            {
                cell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            }
            return cell;
        }
        /// <summary>
        /// iText 5 completes the rows that rowspans from above cover entirely before it places the
        /// next cell; the served port (the 4.1.6 API) does not, so such rows are completed here.
        /// </summary>
        private class RowspanTable : PdfPTable
        {
            public RowspanTable(int numColumns) : base(numColumns)
            {
            }

            /// <summary>
            /// Runs before each cell is added; when the pending row has no cells yet, it appends
            /// empty rows for as long as every column of the next row index is covered by a cell
            /// above.
            /// </summary>
            public void CompleteCoveredRows()
            {
                // A pending row that already holds a cell is partly filled, so the next cell
                // belongs in it and no row may be inserted in front of it.
                if (CurrentRow.Any(c => c != null)) return;
                // Rows.Count is the index the pending row will take. Example with two columns
                // whose row 0 holds two rowspan-2 cells: at index 1 both columns are covered, so
                // one all-null row is added; at index 2 the rowspan from row 0 no longer reaches
                // (0 + 2 > 2 is false), so the loop stops. An empty table never adds rows.
                while (Rows.Count > 0 && Enumerable.Range(0, NumberOfColumns).All(c => Covered(Rows.Count, c)))
                    Rows.Add(new PdfPRow(new PdfPCell[NumberOfColumns]));
                // After the inserted rows, CurrentRowIdx is set back to 0 so the next cell is
                // placed from the first column of the new pending row.
                CurrentRowIdx = 0;
            }

            /// <summary>
            /// Reports whether cell position (row, col) lies inside a cell placed in an earlier
            /// row, judged by that cell's Colspan and Rowspan.
            /// </summary>
            private bool Covered(int row, int col)
            {
                // Rows are searched from the nearest one upward, and within a row from col
                // leftward; all-null slots, including the empty rows added by CompleteCoveredRows,
                // are skipped.
                for (var r = row - 1; r >= 0; r--)
                {
                    var cells = Rows[r].GetCells();
                    for (var k = col; k >= 0; k--)
                    {
                        // The first cell found decides: it covers the position only if its columns
                        // k to k + Colspan - 1 include col and its rows r to r + Rowspan - 1
                        // include row. Example: a cell at row 0, column 6 with Colspan 5 and
                        // Rowspan 1 covers column 8 of row 0 but not of row 1.
                        if (cells[k] != null) return k + cells[k].Colspan > col && r + cells[k].Rowspan > row;
                    }
                }
                // No cell at or left of col in any earlier row means nothing spans into this
                // position.
                return false;
            }
        }

        /// <summary>
        /// The `as` test makes the completion step apply only to RowspanTable instances; any other
        /// PdfPTable gets a plain AddCell.
        /// </summary>
        private static void AddCellBelowRowspans(PdfPTable table, PdfPCell cell)
        {
            (table as RowspanTable)?.CompleteCoveredRows();
            table.AddCell(cell);
        }

        /// <summary>
        /// Adds a cell spanning rowspan rows (2 by default) downward from the current position; the
        /// columns it occupies in the following rows are then skipped by later cells.
        /// </summary>
        public static void AddRowspan(this PdfPTable table, string cellText, int rowspan = 2, bool isCenter = true)
        {
            PdfPCell cell = CellEx(cellText, isCenter);
            cell.Rowspan = rowspan;
            AddCellBelowRowspans(table, cell);
        }
        /// <summary>
        /// Adds a cell spanning colspan columns (2 by default); the spans in a row must add up to
        /// the table's column count for the row to be completed.
        /// </summary>
        public static void AddColspan(this PdfPTable table, string cellText, int colspan = 2, bool isCenter = true)
        {
            PdfPCell cell = CellEx(cellText, isCenter);
            cell.Colspan = colspan;
            AddCellBelowRowspans(table, cell);
        }
        /// <summary>
        /// Adds a single-column, single-row cell; the form methods call this once per column to
        /// fill plain rows.
        /// </summary>
        public static void AddCellEx(this PdfPTable table, string cellText, bool isCenter = true, int minimumHeight = 20)
        {
            PdfPCell cell = CellEx(cellText, isCenter, minimumHeight);
            AddCellBelowRowspans(table, cell);
        }
        /// <summary>
        /// Right-aligns the text with 5 points of right padding, used for numeric columns in the
        /// material tables.
        /// </summary>
        public static void AddCellExRight(this PdfPTable table, string cellText)
        {
            PdfPCell cell = CellEx(cellText, false);
            cell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            cell.PaddingRight = 5;
            AddCellBelowRowspans(table, cell);
        }
        /// <summary>
        /// 获取单项工程费汇总表（三-1）
        /// </summary>
        /// <param name="fileName"></param>
        public static void ThirdE1(string fileName)
        {
            //新建一个空的文档，在这个文档上写入表格
            Document pdfDoc = new Document();
            //FileMode.Create:创建新的文件,如果已存在就删除重新建
            PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, new FileStream(fileName, FileMode.Create));
            // The catch only rethrows, so the finally block is what always closes the document and
            // writer, whether the layout succeeds or fails.
            try
            {
                //创建文档
                //设置纸张大小
                pdfDoc.SetPageSize(new Rectangle(iTextSharp.text.PageSize.A4.Rotate()));
                pdfDoc.Open();

                pdfDoc.GetHeader("分部分项工程量清单综合单价分析表", "示例招标清单xml052901", "单位工程");
                // Eleven relative widths summing to 765, so the description column gets 350/765,
                // about 46 percent, of the landscape width.
                PdfPTable pdfPTable = GetPdfPTable(11, new float[] { 25, 45, 50, 350, 40, 40, 40, 40, 45, 50, 40 });
                // Header layout over 11 columns: row 0 holds six rowspan-3 cells in columns 0-5
                // plus the amount cell spanning columns 6-10.
                pdfPTable.AddRowspan("序号", 3);
                pdfPTable.AddRowspan("项目编号", 3);
                pdfPTable.AddRowspan("项目名称", 3);
                pdfPTable.AddRowspan("项目特征描述", 3);
                pdfPTable.AddRowspan("计量单位", 3);
                pdfPTable.AddRowspan("工程量", 3);
                pdfPTable.AddColspan("金额（元）", 5);
                // Row 1 starts at column 6 because columns 0-5 are still covered; two rowspan-2
                // cells take columns 6 and 7 and the colspan-3 cell takes 8-10.
                pdfPTable.AddRowspan("综合单价", 2);
                pdfPTable.AddRowspan("合价", 2);
                pdfPTable.AddColspan("其中", 3);
                // Row 2 has columns 0-7 covered by the spans above (0 + 3 > 2 and 1 + 2 > 2), so
                // these three cells land in columns 8, 9 and 10.
                pdfPTable.AddCellEx("定额人工费");
                pdfPTable.AddCellEx("定额人机械费");
                pdfPTable.AddCellEx("暂估价");
                // Each pass adds exactly 11 cells, so it fills one whole data row; ten passes give
                // rows 3 to 12.
                for (int j = 0; j < 10; j++)
                {
                    pdfPTable.AddCellEx((j + 1).ToString());
                    pdfPTable.AddCellEx((j + 2).ToString());
                    pdfPTable.AddCellEx((j + 3).ToString());
                    pdfPTable.AddCellEx((j + 4).ToString());
                    pdfPTable.AddCellEx((j + 4).ToString());
                    pdfPTable.AddCellEx("");
                    pdfPTable.AddCellEx("");
                    pdfPTable.AddCellEx("");
                    pdfPTable.AddCellEx("");
                    pdfPTable.AddCellEx("");
                    pdfPTable.AddCellEx("");
                }
                pdfDoc.Add(pdfPTable);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter.Close();
            }
        }
        /// <summary>
        /// Builds a portrait sample of the unit price analysis form out of three tables stacked in
        /// order: an 8-column item line, a 12-column price breakdown and an 8-column material
        /// detail block.
        /// </summary>
        public static void ThirdE2(string fileName)
        {
            //新建一个空的文档，在这个文档上写入表格
            Document pdfDoc = new Document();
            //FileMode.Create:创建新的文件,如果已存在就删除重新建
            PdfWriter pdfWriter = PdfWriter.GetInstance(pdfDoc, new FileStream(fileName, FileMode.Create));
            try
            {
                //创建文档
                //设置纸张大小
                pdfDoc.SetPageSize(new Rectangle(iTextSharp.text.PageSize.A4));
                pdfDoc.Open();

                pdfDoc.GetHeader("分部分项工程量清单综合单价分析表", "示例招标清单xml052901", "单位工程");
                #region
                // One row of four label and value pairs.
                PdfPTable pdfPTable = GetPdfPTable(8);
                pdfPTable.AddCellEx("项目编码");
                pdfPTable.AddCellEx("010101001001");
                pdfPTable.AddCellEx("项目名称");
                pdfPTable.AddCellEx("平整场地");
                pdfPTable.AddCellEx("计量单位");
                pdfPTable.AddCellEx("m2");
                pdfPTable.AddCellEx("工程量");
                pdfPTable.AddCellEx("1");
                pdfDoc.Add(pdfPTable);
                #endregion
                #region
                // Header rows: the colspan-12 title fills row 0; in row 1 four rowspan-2 cells
                // take columns 0-3 and two colspan-4 cells take 4-7 and 8-11.
                PdfPTable pdfPTable2 = GetPdfPTable(12);
                pdfPTable2.WidthPercentage = 100;//特别注意：这个参数要写table对象，写PdfPCell无效
                //columnspan
                pdfPTable2.AddColspan("清单综合单价组成明细", 12);
                //rowspan
                pdfPTable2.AddRowspan("定额编号");
                // The remaining rowspan cells all use the default span of 2.
                pdfPTable2.AddRowspan("定额项目名称");
                pdfPTable2.AddRowspan("定额单位");
                pdfPTable2.AddRowspan("数量");
                //columnspan
                pdfPTable2.AddColspan("单价", 4);
                // Spans in row 1 add up to 4 + 4 + 4 = 12, completing that row.
                pdfPTable2.AddColspan("合计", 4);

                // Row 2 has columns 0-3 covered, so these eight cells fill columns 4-11 under the
                // two four-column groups.
                pdfPTable2.AddCellEx("人工费");
                pdfPTable2.AddCellEx("材料费");
                pdfPTable2.AddCellEx("机械费");
                pdfPTable2.AddCellEx("综合费");
                pdfPTable2.AddCellEx("人工费");
                pdfPTable2.AddCellEx("材料费");
                pdfPTable2.AddCellEx("机械费");
                pdfPTable2.AddCellEx("综合费");

                // Twelve cells per pass make one full row each, ten rows in total.
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToString();
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                    pdfPTable2.AddCellEx(numStr);
                }

                // Spans 2 + 6 plus the four single cells below make 12, one full summary row.
                pdfPTable2.AddColspan("人工单价", 2);
                pdfPTable2.AddColspan("小计", 6);

                pdfPTable2.AddCellEx("332.08");
                pdfPTable2.AddCellEx("561.19");
                pdfPTable2.AddCellEx("561.19");
                pdfPTable2.AddCellEx("");

                // Again 2 + 6 + 4 = 12 columns for the last row.
                pdfPTable2.AddColspan("140元/工日", 2);
                pdfPTable2.AddColspan("未计价材料费", 6);
                pdfPTable2.AddColspan("", 4);
                pdfDoc.Add(pdfPTable2);
                #endregion
                #region
                // Eight columns: row 0 is a 6 + 2 span, and from row 1 onward column 0 is held by
                // the rowspan-6 label.
                PdfPTable pdfPTable3 = GetPdfPTable(8);
                //columnspan
                pdfPTable3.AddColspan("清单项目综合单价", 6);
                // 6 + 2 = 8 completes row 0.
                pdfPTable3.AddColspan("998.32", 2);

                // Covers column 0 of rows 1 to 6, so every later row has only seven free columns.
                pdfPTable3.AddRowspan("材料费明细", 6);

                // Seven header cells fill columns 1-7 of row 1.
                pdfPTable3.AddCellEx("主要材料名称、规格、型号");
                pdfPTable3.AddCellEx("单位");
                pdfPTable3.AddCellEx("数量");
                pdfPTable3.AddCellEx("单价（元）");
                pdfPTable3.AddCellEx("合价（元）");
                pdfPTable3.AddCellEx("暂估单价（元）");
                pdfPTable3.AddCellEx("暂估合价（元）");

                // Seven cells per pass fill rows 2, 3 and 4.
                for (int j = 0; j < 3; j++)
                {
                    string numStr = (j + 1).ToString();
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                    pdfPTable3.AddCellEx(numStr);
                }

                // The two summary rows have five cells each; the label spans three columns so
                // each row fills the seven-column body.
                pdfPTable3.AddColspan("其他材料费", 3);
                pdfPTable3.AddCellEx("-");
                pdfPTable3.AddCellEx("1816.2408");
                pdfPTable3.AddCellEx("-");
                pdfPTable3.AddCellEx("");

                pdfPTable3.AddColspan("材料费小计", 3);
                pdfPTable3.AddCellEx("-");
                pdfPTable3.AddCellEx("1816.2408");
                pdfPTable3.AddCellEx("-");
                pdfPTable3.AddCellEx("");
                pdfDoc.Add(pdfPTable3);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter.Close();
            }
        }
        /// <summary>
        /// Builds the measures list and pricing form on a portrait page through GetDocumentWriter,
        /// with six columns and a final total row.
        /// </summary>
        public static void ThirdF(string fileName)
        {
            Document pdfDoc = new Document();
            // The writer stays null until GetDocumentWriter succeeds; if that call throws, the
            // finally block skips it and the original error reaches the caller.
            PdfWriter pdfWriter = null;
            try
            {
                // GetDocumentWriter is called inside try, replacing the Document created above;
                // its default leaves the page portrait.
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("措施项目清单与计价表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(6);
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("项目编码");
                pdfPTable.AddCellEx("项目名称");
                pdfPTable.AddCellEx("计算基础");
                pdfPTable.AddCellEx("费率（%）");
                pdfPTable.AddCellEx("金额（元）");

                // Six cells per pass fill one row each.
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号" + numStr);
                    pdfPTable.AddCellEx("项目编码" + numStr);
                    pdfPTable.AddCellEx("项目名称" + numStr);
                    pdfPTable.AddCellEx("计算基础" + numStr);
                    pdfPTable.AddCellEx("费率（%）" + numStr);
                    pdfPTable.AddCellEx("金额（元）" + numStr);
                }

                // The total label spans four columns and two single cells finish the six-column
                // row.
                pdfPTable.AddColspan("合计", 4);
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }

        public static void ThirdHG(string fileName)
        {

        }

        /// <summary>
        /// Builds the other items summary form: three columns with relative widths 20:50:30, ten
        /// sample rows and a total row.
        /// </summary>
        public static void ThirdH1(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("其他项目清单与计价汇总表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(3);
                // SetWidths is applied after GetPdfPTable, which was called without widths, so the
                // table starts with equal columns and takes these instead.
                pdfPTable.SetWidths(new int[] { 20, 50, 30 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("项目名称");
                pdfPTable.AddCellEx("金额（元）");

                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号" + numStr);
                    pdfPTable.AddCellEx("项目名称" + numStr);
                    pdfPTable.AddCellEx("金额（元）" + numStr);
                }
                // 2 + 1 = 3 columns complete the total row.
                pdfPTable.AddColspan("合计", 2);
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }

        /// <summary>
        /// Builds the provisional amount form with five columns, a total row and a note drawn near
        /// the page bottom.
        /// </summary>
        public static void ThirdH2(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("其他项目清单与计价汇总表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(5);
                pdfPTable.SetWidths(new int[] { 10, 35, 15, 20, 20 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("项目名称");
                pdfPTable.AddCellEx("计量单位");
                pdfPTable.AddCellEx("暂定金额（元）");
                pdfPTable.AddCellEx("备注");

                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号" + numStr);
                    pdfPTable.AddCellEx("项目名称" + numStr);
                    pdfPTable.AddCellEx("计量单位" + numStr);
                    pdfPTable.AddCellEx("暂定金额（元）" + numStr);
                    pdfPTable.AddCellEx("备注" + numStr);
                }
                // 3 + 1 + 1 = 5 columns complete the total row.
                pdfPTable.AddColspan("合计", 3);
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
                string note = "说明：此表由招标人填写，如不能详列，也可以只列暂定金额总额，投标人应将上述暂列金额计入投标总价中。";
                // The note is drawn after the table is added, so it lands at the bottom of
                // whichever page the table ends on.
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }
        /// <summary>
        /// Builds the professional works provisional price form with the same five-column layout,
        /// total row and bottom note as ThirdH2, under different headings.
        /// </summary>
        public static void ThirdH3(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("专业工程暂估价计价表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(5);
                pdfPTable.SetWidths(new int[] { 10, 35, 15, 20, 20 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("工程名称");
                pdfPTable.AddCellEx("工作内容");
                pdfPTable.AddCellEx("金额（元）");
                pdfPTable.AddCellEx("备注");

                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号" + numStr);
                    pdfPTable.AddCellEx("项目名称" + numStr);
                    pdfPTable.AddCellEx("计量单位" + numStr);
                    pdfPTable.AddCellEx("暂定金额（元）" + numStr);
                    pdfPTable.AddCellEx("备注" + numStr);
                }
                // Total label over three columns plus two single cells fills the five-column row.
                pdfPTable.AddColspan("合计", 3);
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
                string note = "说明：此表中“金额”由招标人填写。投标时，投标人应按招标人所列金额计入投标总价中。结算时按合同约定结算金额填写。";
                // Same absolute placement as in ThirdH2, on the page where the table ends.
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }

        /// <summary>
        /// Builds the daywork form: three groups (labour, materials, machinery), each with a
        /// heading row, five item rows and a subtotal row, then a grand total; the note here is
        /// added to the flow instead of drawn at a fixed spot.
        /// </summary>
        public static void ThirdH4(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("计日工表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(6);
                pdfPTable.SetWidths(new int[] { 10, 35, 10, 10, 15, 20 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("项目名称");
                pdfPTable.AddCellEx("单位");
                pdfPTable.AddCellEx("数量");
                pdfPTable.AddCellEx("综合单价（元）");
                pdfPTable.AddCellEx("合价（元）");
                // Group heading row: number and name, then four empty cells to complete six
                // columns.
                pdfPTable.AddCellEx("一");
                pdfPTable.AddCellEx("人工");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                // Six cells per pass, five item rows per group.
                for (int j = 0; j < 5; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("一" + numStr);
                    pdfPTable.AddCellEx("人工" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                }
                // The subtotal label spans five columns and the value cell completes the sixth;
                // the same pattern closes each group and the grand total.
                pdfPTable.AddColspan("人工小计", 5);
                pdfPTable.AddCellEx("");
                //--
                pdfPTable.AddCellEx("二");
                pdfPTable.AddCellEx("材料");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                for (int j = 0; j < 5; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("二" + numStr);
                    pdfPTable.AddCellEx("材料" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                }
                pdfPTable.AddColspan("材料小计", 5);
                pdfPTable.AddCellEx("");
                //--
                pdfPTable.AddCellEx("三");
                pdfPTable.AddCellEx("机械");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                for (int j = 0; j < 5; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("三" + numStr);
                    pdfPTable.AddCellEx("机械" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                    pdfPTable.AddCellEx("" + numStr);
                }
                pdfPTable.AddColspan("施工机械小计", 5);
                pdfPTable.AddCellEx("");

                // Grand total row after the three groups.
                pdfPTable.AddColspan("合计", 5);
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
                string note = "说 明：此表项目名称、数量由招标人填写，编制最高投标限价时，综合单价由招标人按有关计价规定确定；投标时，综合单价由投标人自主报价，按招标人所列数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算。";
                #region 页尾
                Phrase phrase = new Phrase(note, noteFont);
                // Added to the document as a Phrase, the note follows directly below the table in
                // the normal flow and can move onto a new page, unlike the absolute placement of
                // GenerateNote.
                pdfDoc.Add(phrase);
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }

        /// <summary>
        /// Builds the general contracting service fee form: six columns, ten rows that repeat the
        /// header labels, a total row and a bottom note.
        /// </summary>
        public static void ThirdH5(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("总承包服务费计价表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(6);
                pdfPTable.SetWidths(new int[] { 10, 30, 15, 15, 15, 15 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("工程名称");
                pdfPTable.AddCellEx("项目价值（元）");
                pdfPTable.AddCellEx("服务内容");
                pdfPTable.AddCellEx("费率（%）");
                pdfPTable.AddCellEx("金额（元）");
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号");
                    pdfPTable.AddCellEx("工程名称");
                    pdfPTable.AddCellEx("项目价值（元）");
                    pdfPTable.AddCellEx("服务内容");
                    pdfPTable.AddCellEx("费率（%）");
                    pdfPTable.AddCellEx("金额（元）");
                }
                // 5 + 1 = 6 columns complete the total row.
                pdfPTable.AddColspan("合计", 5);
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
                string note = "说明：此表项目名称、服务内容由招标人填写，编制最高投标限价时，费率及金额由招标人按有关规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。";
                // Drawn at the bottom of the page where the table ends.
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }

        /// <summary>
        /// Builds the tax pricing form: six columns with relative widths 10:20:25:15:15:15, ten
        /// sample rows and a total row.
        /// </summary>
        public static void ThirdI(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("税金计价表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(6);
                pdfPTable.SetWidths(new int[] { 10, 20, 25, 15, 15, 15 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("工程名称");
                pdfPTable.AddCellEx("计算基础");
                pdfPTable.AddCellEx("计算基数");
                pdfPTable.AddCellEx("费率（%）");
                pdfPTable.AddCellEx("金额（元）");
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号");
                    pdfPTable.AddCellEx("工程名称" + numStr);
                    pdfPTable.AddCellEx("计算基础" + numStr);
                    pdfPTable.AddCellEx("计算技术" + numStr);
                    pdfPTable.AddCellEx("费率（%）" + numStr);
                    pdfPTable.AddCellEx("金额（元）" + numStr);
                }
                // 4 + 1 + 1 = 6 columns complete the total row.
                pdfPTable.AddColspan("合计", 4);
                pdfPTable.AddCellEx("");
                pdfPTable.AddCellEx("");
                pdfDoc.Add(pdfPTable);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }
        /// <summary>
        /// Builds the provisional material unit price form with five columns, the last two
        /// right-aligned, followed by a bottom note.
        /// </summary>
        public static void ThirdJ1(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("材料（工程设备）暂估单价一览表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(5);
                pdfPTable.SetWidths(new int[] { 10, 30, 20, 20, 20 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("材料（工程设备）名称、规格、型号");
                pdfPTable.AddCellEx("计量单位");
                pdfPTable.AddCellEx("数量");
                pdfPTable.AddCellEx("单价（元）");
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号");
                    pdfPTable.AddCellEx("工程名称" + numStr);
                    pdfPTable.AddCellEx("计算基础" + numStr);
                    // The last two columns use AddCellExRight, so their values sit against the
                    // right border with 5 points of padding.
                    pdfPTable.AddCellExRight("计算技术" + numStr);
                    pdfPTable.AddCellExRight("费率（%）" + numStr);
                }
                pdfDoc.Add(pdfPTable);
                string note = "说明：此表由招标人填写，投标人应将上述材料(工程设备)暂估单价计入工程量清单综合单价报价中。";
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }
        /// <summary>
        /// Builds the employer-supplied material form with seven columns, three right-aligned value
        /// columns and a bottom note.
        /// </summary>
        public static void ThirdJ2(string fileName)
        {
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("发包人提供材料（工程设备）一览表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(7);
                pdfPTable.SetWidths(new int[] { 10, 25, 13, 13, 13, 13, 13 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("材料（工程设备）名称、规格、型号");
                pdfPTable.AddCellEx("计量单位");
                pdfPTable.AddCellEx("数量");
                pdfPTable.AddCellEx("单价（元）");
                pdfPTable.AddCellEx("合价（元）");
                pdfPTable.AddCellEx("备注");
                for (int j = 0; j < 10; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx("序号" + numStr);
                    pdfPTable.AddCellEx("材料（工程设备）名称、规格、型号" + numStr);
                    pdfPTable.AddCellEx("计量单位" + numStr);
                    // Quantity, unit price and total price are right-aligned; the remark column
                    // goes back to centred.
                    pdfPTable.AddCellExRight("数量" + numStr);
                    pdfPTable.AddCellExRight("单价（元）" + numStr);
                    pdfPTable.AddCellExRight("合价（元）" + numStr);
                    pdfPTable.AddCellEx("备注" + numStr);
                }
                pdfDoc.Add(pdfPTable);
                string note = "说明：此表由招标人填写，供投标人在投标报价、确定总承包服务费时参考。";
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }
        /// <summary>
        /// 承包人提供主要材料和设备一览表
        /// </summary>
        /// <param name="fileName"></param>
        public static void ThirdJ3(string fileName)
        {
            // Builds the contractor-supplied material form: eight columns, twenty sample rows and
            // a two-point bottom note.
            Document pdfDoc = new Document();
            PdfWriter pdfWriter = null;
            try
            {
                var dw = GetDocumentWriter(fileName);
                pdfDoc = dw.Item1;
                pdfWriter = dw.Item2;
                pdfDoc.Open();
                pdfDoc.GetHeader("承包人提供主要材料和（工程设备）一览表", "示例招标清单xml052901", "单位工程");
                PdfPTable pdfPTable = GetPdfPTable(8);
                pdfPTable.SetWidths(new int[] { 10, 20, 10, 10, 10, 10, 10, 10 });
                pdfPTable.AddCellEx("序号");
                pdfPTable.AddCellEx("材料（工程设备）名称、规格、型号");
                pdfPTable.AddCellEx("计量单位");
                pdfPTable.AddCellEx("数量");
                pdfPTable.AddCellEx("风险系数（%）");
                pdfPTable.AddCellEx("基准单价");
                pdfPTable.AddCellEx("投标单价");
                pdfPTable.AddCellEx("备注");
                // Twenty rows with long names in column 1 usually run past one page, so the table
                // continues on further pages and the note is drawn on the last one.
                for (int j = 0; j < 20; j++)
                {
                    string numStr = (j + 1).ToStr();
                    pdfPTable.AddCellEx(numStr);
                    // The long name wraps inside its narrow column, and the row grows beyond the
                    // 20-point minimum height to fit it.
                    pdfPTable.AddCellEx("材料（工程设备）名称、规格、型号，材料（工程设备）名称、规格、型号" + numStr);
                    pdfPTable.AddCellExRight("计量单位" + numStr);
                    pdfPTable.AddCellExRight("数量" + numStr);
                    pdfPTable.AddCellExRight("风险系数（%）" + numStr);
                    pdfPTable.AddCellExRight("基准单价" + numStr);
                    pdfPTable.AddCellExRight("投标单价" + numStr);
                    pdfPTable.AddCellEx("备注" + numStr);
                }
                pdfDoc.Add(pdfPTable);
                string note = "说明：1.此表由投标人在投标时自主确认投标单价，其他内容由招标人填写。2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。";
                GenerateNote(pdfDoc, pdfWriter, note);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                //关闭流
                pdfDoc.Close();
                pdfWriter?.Close();
            }
        }
        /// <summary>
        /// 批量设置水印
        /// </summary>
        /// <param name="pdfFiles"></param>
        /// <param name="text"></param>
        public static void SetWaterMarkBatch(List<string> pdfFiles, string text)
        {
            // Files are processed one after another in list order; each call catches its own
            // errors, and the returned success flags and messages are not collected here.
            foreach (string filePath in pdfFiles)
            {
                SetWaterMark(filePath, text);
            }
        }
        /// <summary>
        /// 设置水印
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="text"></param>
        public static Tuple<bool, string> SetWaterMark(string filePath, string text)
        {
            // Draws the text four times on every page at 30 percent gray opacity into a temporary
            // copy next to the source, then copies it over the source only when stamping
            // succeeded; returns (true, "") or (false, message).
            PdfReader reader = null;
            PdfStamper stamper = null;
            var stamped = false;
            //临时文件
            string temp = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath) + "_temp.pdf");
            try
            {
                FileHelper.SetFileAttributes(filePath);
                reader = new PdfReader(filePath);
                // The stamped output goes to a separate temp file because the reader still has the
                // source open while the stamper writes.
                stamper = new PdfStamper(reader, new FileStream(temp, FileMode.Create));

                // pageCount is one past the last page so the loop visits pages 1 to N; for a
                // 3-page file pageCount is 4 and pages 1, 2 and 3 are stamped.
                int currentPage = 1, pageCount = reader.NumberOfPages + 1;
                // Positions for every page come from page 1's size with its rotation, so on a file
                // that mixes portrait and landscape pages the marks land at the same absolute
                // coordinates on all of them.
                Rectangle psize = reader.GetPageSizeWithRotation(1);
                float width = psize.Width;
                float height = psize.Height;
                PdfContentByte waterMarkContent;
                // One graphics state object is shared by all pages; its opacity is set before each
                // use.
                PdfGState gs = new PdfGState();
                while (currentPage != pageCount)
                {
                    waterMarkContent = stamper.GetOverContent(currentPage);
                    // 0.3 fill opacity keeps the page content readable beneath the gray text.
                    gs.FillOpacity = 0.3f;//设置透明度
                    waterMarkContent.SetGState(gs);
                    waterMarkContent.BeginText();
                    waterMarkContent.SetColorFill(BaseColor.Gray);

                    waterMarkContent.SetFontAndSize(baseFont, 15);

                    waterMarkContent.SetTextMatrix(0, 0);

                    // Four marks rotated 35 degrees and centred on their points; on portrait A4
                    // (595 x 842) these are about (495, 100), (198, 281), (397, 561) and (150,
                    // 692).
                    waterMarkContent.ShowTextAligned(Element.ALIGN_CENTER, text, width - 100, 100, 35);
                    waterMarkContent.ShowTextAligned(Element.ALIGN_CENTER, text, width / 3 * 1, height / 3 * 1, 35);
                    waterMarkContent.ShowTextAligned(Element.ALIGN_CENTER, text, width / 3 * 2, height / 3 * 2, 35);
                    waterMarkContent.ShowTextAligned(Element.ALIGN_CENTER, text, 150, height - 150, 35);
                    waterMarkContent.EndText();
                    ++currentPage;
                }
                LogManager.Instance.Info(Path.GetFileName(filePath), "添加水印成功");
                stamped = true;
                // The finally block still runs after this return, so the temp file is copied and
                // deleted before the caller gets the result.
                return new Tuple<bool, string>(true, "");
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(Path.GetFileName(filePath), "添加水印失败", ex.ToString());
                // The full exception is logged; the caller gets only the message, prefixed with
                // the failure text.
                return new Tuple<bool, string>(false, "添加水印失败:" + ex.Message);
            }
            finally
            {
                // The stamper is closed first because closing it writes out the temp file; the
                // reader is closed next to release the source before it is overwritten.
                if (stamper != null)
                    stamper.Close();
                if (reader != null)
                    reader.Close();
                // The source is replaced only after a successful stamp; a failure leaves it as it
                // was.
                if (stamped) File.Copy(temp, filePath, true);
                // The temp file is removed on both success and failure.
                File.Delete(temp);
            }
        }
        /// <summary>
        /// 获取页面数量
        /// </summary>
        /// <param name="pdfFilePath"></param>
        /// <returns></returns>
        public static int GetPageCount(string pdfFilePath)
        {
            // Returns the number of pages, or -1 when opening or reading the file throws for any
            // reason.
            PdfReader reader = null;
            try
            {
                reader = new PdfReader(pdfFilePath);
                return reader.NumberOfPages;
            }
            catch (Exception)
            {
                // Any exception, such as a missing or unreadable file, becomes -1 rather than
                // propagating.
                return -1;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                if (reader != null)
                    reader.Dispose();
            }
        }
        /// <summary>
        /// 合并PDF文件
        /// </summary>
        /// <param name="markList"></param>
        /// <param name="outMergeFile"></param>
        /// <returns></returns>
        public static bool MergePdf(List<Mark> markList, string outMergeFile)
        {
            // Concatenates the PDFs named in markList into outMergeFile, in list order, and builds
            // a top-level bookmark per file whose children are that file's own bookmarks shifted
            // to their new page numbers; it returns true or throws, never returns false.
            Document document = new Document();
            PdfCopy copy = null;
            PdfReader reader = null;
            try
            {
                PdfImportedPage page = null;
                // n is the current file's page count and mark_i the number of pages already merged
                // before it.
                int n = 0;
                int mark_i = 0;
                int pages = 0;
                List<INullValueDictionary<string, object>> markSum = new List<INullValueDictionary<string, object>>();
                INullValueDictionary<string, object> mark = new NullValueDictionary<string, object>();
                foreach (var t in markList)
                {
                    // Each entry supplies its file path and the title of its top-level bookmark.
                    reader = new PdfReader(t.FilePath);
                    // Named destinations are resolved into explicit page references so the
                    // bookmarks read next point at pages that can be shifted.
                    reader.ConsolidateNamedDestinations();
                    n = reader.NumberOfPages;
                    // Null when the file has no outline; ShiftPageNumbers and the Kids check
                    // handle that case.
                    IList<INullValueDictionary<string, object>> bookmark = iTextSharp.text.pdf.SimpleBookmark.GetBookmark(reader);
                    // The first entry decides the output: its first page size, with rotation,
                    // becomes the merged document's initial size, and the PdfCopy and output
                    // stream are created here.
                    if (markList.IndexOf(t) == 0)
                    {
                        document = new Document(reader.GetPageSizeWithRotation(1));
                        copy = new PdfCopy(document, new FileStream(outMergeFile, FileMode.Create));
                        document.Open();
                    }
                    //书签执行页数移动n页
                    iTextSharp.text.pdf.SimpleBookmark.ShiftPageNumbers(bookmark, mark_i, null);
                    // Bookmark entry for this file. Example with files of 3 and 5 pages: the first
                    // entry points to page "1 XYZ 0 0 0" and keeps its bookmarks as they are; the
                    // second points to "4 XYZ 0 0 0" with its bookmarks shifted by 3.
                    mark = new NullValueDictionary<string, object>();
                    mark.Add("Title", t.Title);
                    mark.Add("Action", "GoTo");
                    //书签位置定位到哪页
                    mark.Add("Page", (mark_i + 1).ToString() + " XYZ 0 0 0");
                    //子级书签数据
                    if (bookmark != null)
                    {
                        // Kids are added only when the source file had an outline, so a file
                        // without bookmarks gets a childless top entry.
                        mark.Add("Kids", bookmark);
                    }
                    markSum.Add(mark);
                    // mark_i advances after the entry is built, so it always holds the page offset
                    // of the next file.
                    mark_i += n;
                    //当前总页数
                    pages += n;
                    //加入每页内容
                    for (int j = 1; j <= n; j++)
                    {
                        // Page numbers passed to GetImportedPage are 1-based, matching the loop
                        // from 1 to n.
                        page = copy.GetImportedPage(reader, j);
                        copy.AddPage(page);
                    }
                    if (reader != null)
                        reader.Dispose();
                    if (reader != null)
                        reader.Close();
                }
                // The outline is set once after all pages have been added, replacing any outline
                // the copy would otherwise carry.
                copy.Outlines = markSum;
                LogManager.Instance.Info(Path.GetFileName(outMergeFile), "合并成功");
                // The finally block closes the remaining reader, copy and document before this
                // result reaches the caller.
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(Path.GetFileName(outMergeFile), "合并失败", ex.ToString());

                // The original exception is logged in full and replaced by a new one carrying only
                // its message; the original stack trace is not attached.
                throw new Exception("合并失败," + ex.Message);
            }
            finally
            {
                reader?.Close();
                if (copy != null)
                    copy.Dispose();
                if (copy != null)
                    copy.Close();
                if (document != null)
                    document.Dispose();
                if (document != null)
                    document.Close();
                // Forces a full garbage collection and waits for pending finalizers before the
                // method returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        /// <summary>
        /// 合并PDF文件 ,增加签名书签
        /// </summary>
        /// <param name="marks">_iTextSharp.Mark集合</param>
        /// <param name="outputPdf"></param>
        /// <returns></returns>
        public static void MergePdfWithBookMark(List<Mark> marks, string outputPdf)
        {
            // Merges the files like MergePdf but always gives each top-level bookmark a Kids list,
            // empty when the source file has none, and returns nothing; failures throw.
            Document document = new Document();
            PdfCopy copy = null;
            int totalPages = 0;
            int t = 0;
            var bookmarks = new List<INullValueDictionary<string, object>>();
            PdfReader reader = null;
            try
            {
                foreach (Mark mark in marks)
                {
                    // Fresh list per file, so each file's bookmarks become children of only its
                    // own top entry.
                    List<INullValueDictionary<string, object>> kids = new List<INullValueDictionary<string, object>>();
                    reader = new PdfReader(mark.FilePath);
                    reader.ConsolidateNamedDestinations();
                    int pages = reader.NumberOfPages;
                    var bookmark = iTextSharp.text.pdf.SimpleBookmark.GetBookmark(reader);
                    // For the first entry the output document takes that file's first page size,
                    // with rotation, and the copy and output stream are created.
                    if (marks.IndexOf(mark) == 0)
                    {
                        document = new Document(reader.GetPageSizeWithRotation(1));
                        copy = new PdfCopy(document, new FileStream(outputPdf, FileMode.Create));
                        document.Open();
                        // t is 0 for the first file, so this shift leaves its bookmark pages
                        // unchanged.
                        iTextSharp.text.pdf.SimpleBookmark.ShiftPageNumbers(bookmark, t, null);
                        t += pages;
                        if (bookmark != null)
                            kids.AddRange(bookmark);
                        //第一份文件的总页数
                        totalPages = pages;
                    }
                    else
                    {
                        // Later files have their bookmarks shifted by t, the total pages merged so
                        // far, before t grows by this file's count.
                        iTextSharp.text.pdf.SimpleBookmark.ShiftPageNumbers(bookmark, t, null);
                        if (bookmark != null)
                            kids.AddRange(bookmark);
                        t += pages;
                        totalPages += pages;
                    }
                    // Every page of the current file is appended in order after the pages already
                    // copied.
                    for (int i = 1; i <= pages; i++)
                    {
                        iTextSharp.text.pdf.PdfImportedPage page = copy.GetImportedPage(reader, i);
                        copy.AddPage(page);
                    }
                    // The reader is closed once its pages are imported; the finally block closes
                    // it again only as the last one used.
                    reader.Close();
                    // totalPages already includes this file, so totalPages - pages + 1 is its
                    // first page. Example with files of 3 and 5 pages: 3 - 3 + 1 = 1 and 8 - 5 + 1
                    // = 4.
                    bookmarks.Add(new NullValueDictionary<string, object>()
                    { { "Title", mark.Title},
                        { "Action","GoTo"},
                        { "Page",(totalPages -pages+1)+ " XYZ 0 0 0" },
                        { "Kids",kids}});
                }
                // All top-level entries are assigned at once after every file has been copied.
                copy.Outlines = bookmarks;
                LogManager.Instance.Info(Path.GetFileName(outputPdf), "合并签名PDF成功");
            }
            catch (Exception ex)
            {
                // As in MergePdf, the failure is logged and rethrown with its message.
                LogManager.Instance.Error(Path.GetFileName(outputPdf), "合并签名PDF失败", ex.ToString());
                throw new Exception("合并签名PDF失败," + ex.Message);
            }
            finally
            {
                reader?.Close();
                if (document != null)
                {
                    document.Close();
                }
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        /// <summary>
        /// 集合添加PDF对应书签
        /// </summary>
        /// <param name="bookmarks"></param>
        /// <param name="pdfPath"></param>
        /// <returns></returns>
        public static bool BuildBookmark4Pdf(List<INullValueDictionary<string, object>> bookmarks, string pdfPath)
        {
            // Reads the PDF at pdfPath and writes it back with its pages and the given outline.
            PdfReader reader = null;
            try
            {
                // The whole file is read into memory first so that the same path can be reopened
                // with FileMode.Create for output; reading from a file that has just been
                // truncated would fail.
                reader = new PdfReader(File.ReadAllBytes(pdfPath));
                // Writing straight over pdfPath keeps all pages and replaces the file's content,
                // including any outline it had before.
                PdfStamper stamper = new PdfStamper(reader, new FileStream(pdfPath, FileMode.Create));
                // The given list becomes the complete outline; an existing outline is not merged
                // with it.
                stamper.Outlines = bookmarks;
                stamper.Close();
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(Path.GetFileName(pdfPath), "生成书签失败", ex.ToString());
                // Failures are logged and reported as false instead of being thrown.
                return false;
            }
            finally
            {
                reader?.Close();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
    }
}
