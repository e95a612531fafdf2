/*
 * Merges a directory of PDF files into one document with a bookmark tree. MergePdfFiles turns each
 * file name into a Mark holding a group number, section number, title and outline level.
 * MergePDFFiles copies every page into a temporary PDF and records on each Mark the page where its
 * file begins. GeneratePdfBookMark then stamps an outline, built from those marks and
 * XmlBillHelper._jingJiBiao, onto the final file. The outline links to the Page values set during
 * the copy, so the bookmark step has to run after the copy loop.
 */
using QUANETIX.BT.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.util;

namespace QUANETIX.BT.Framework
{
    public class MergePdfHelper
    {
        /// <summary>
        /// 合并PDF
        /// </summary>
        /// <param name="mergePath"></param>
        /// <param name="outMergeFile"></param>
        public static void MergePdfFiles(string mergePath, string outMergeFile)
        {
            try
            {
                var marks = new List<Mark>();//创建大纲对象

                var fileInfos = new DirectoryInfo(mergePath).GetFiles("*.pdf");//获取要合并文件列表
                FileHelper.SortAsFileName(ref fileInfos);
                foreach (var fileInfo in fileInfos)
                {
                    var fileName = Path.GetFileNameWithoutExtension(fileInfo.FullName);
                    // Names are read as group-section.title. For 2-3.Roof, info[0] is 2,
                    // classify2Str is 3.Roof, title is Roof and classify2 is 3. A '-' inside the
                    // title cuts it short, so 1-2.A-B gives the title A. A name with no '-', or
                    // with no '.' in its second part, throws here and stops the whole merge.
                    var info = fileName.Split('-');
                    var classify2Str = info[1];
                    var index = classify2Str.IndexOf('.');
                    var title = classify2Str.Substring(index + 1);
                    var classify2 = classify2Str.Substring(0, index).ToInt();
                    var level = 3;
                    // Section 0 marks a group-level file: 0-0.Cover becomes level 1, or level 2
                    // when its title is listed in XmlBillHelper._secondCatalog.
                    if (classify2 == 0)
                    {
                        level = 1;
                        if (XmlBillHelper._secondCatalog.Contains(title))
                        {
                            level = 2;
                        }
                    }
                    marks.Add(new Mark() { Title = title, FilePath = fileInfo.FullName, Level = level, Classify1 = info[0].ToInt(), Classify2 = classify2 });
                }

                MergePDFFiles(marks, outMergeFile);
            }
            catch (Exception ex)
            {
                // Failures are only logged, so the caller gets no signal and nothing is merged.
                LogManager.Instance.Error(string.Format("PDF合并时异常:{0}", ex));
            }
        }

        /// <summary>
        /// 合并PDF
        /// </summary>
        /// <param name="marks"></param>
        /// <param name="outMergeFile"></param>
        public static void MergePDFFiles(List<Mark> marks, string outMergeFile)
        {
            var tempFile = PathHelper.AppTempCopeDir + "已标价工程量清单Temp.pdf";
            // The old output is removed before merging starts, so a run that fails before the
            // bookmark step leaves nothing at outMergeFile. The writer and its stream are created
            // outside the try, so a failure to create the temporary file reaches the caller.
            if (File.Exists(outMergeFile))
                File.Delete(outMergeFile);
            var doc = new Document(PageSize.A4);
            var writer = PdfWriter.GetInstance(doc, new FileStream(tempFile, FileMode.Create));
            try
            {
                //打开doc
                doc.Open();
                //循环读取多个PDF文件
                Rectangle rectangle;
                var cb = writer.DirectContent;
                PdfImportedPage newPage;
                //循环处理  合并PDF文档数组
                foreach (var markItem in marks)
                {
                    //标识该页是否需要目录显示页签号  例如:封面 目录 合同协议书 投标函及其附录 不需要设置目录页签
                    if (XmlBillHelper._firstCatalog[0].Contains(markItem.Title))
                        markItem.Page = writer.PageNumber;
                    else
                        markItem.Page = writer.PageNumber + 1;

                    //读取pdf
                    PdfReader readpdf = new PdfReader(markItem.FilePath);
                    // The mark's Page was taken before this file's first NewPage, while
                    // writer.PageNumber still named the page in progress. With pages 1 to 5 filled
                    // by earlier files, that number is 5, so the mark gets 6, the page the coming
                    // NewPage opens. Titles matched by _firstCatalog[0] keep the current number
                    // instead.
                    var nReaderPageCount = readpdf.NumberOfPages;
                    for (int i = 1; i <= nReaderPageCount; i++)
                    {
                        //获取pdf页面大小
                        rectangle = readpdf.GetPageSizeWithRotation(i);
                        //为doc设置与pdf相同的size
                        doc.SetPageSize(rectangle);
                        // SetPageSize only affects pages opened afterwards, so it has to precede
                        // NewPage for the new page to take the source page's size.
                        doc.NewPage();
                        newPage = writer.GetImportedPage(readpdf, i);
                        // The template is placed unscaled, which matches because the page was sized
                        // to the source page; a rotated source page's template is turned with it.
                        var rotation = readpdf.GetPageRotation(i);
                        if (rotation == 90) cb.AddTemplate(newPage, 0, -1f, 1f, 0, 0, rectangle.Height);
                        else if (rotation == 270) cb.AddTemplate(newPage, 0, 1f, -1f, 0, rectangle.Width, 0);
                        else cb.AddTemplate(newPage, 0, 0);
                    }
                    // The imported pages are written out before the source file is released.
                    writer.FreeReader(readpdf);
                    readpdf.Close();
                }

                // Closing the document finishes the temporary PDF and releases its stream, which
                // has to happen before GeneratePdfBookMark reads that file.
                doc?.Close();

                GeneratePdfBookMark(tempFile, outMergeFile, marks);

                // GeneratePdfBookMark logs its own errors, so this deletion still runs when
                // bookmarking fails. An exception earlier in this try skips it.
                FileHelper.DeleteFile(tempFile);
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("MergePDFFiles:{0}", ex));
            }
            finally
            {
                writer?.Close();
                doc?.Close();
                doc?.Dispose();
            }
        }

        /// <summary>
        /// 为PDF添加书签
        /// </summary>
        /// <param name="filePath">需要添加书签的PDF文件路径</param>
        /// <param name="outFilePath">加完书签后保存的文件路径</param>
        public static void GeneratePdfBookMark(string filePath, string outFilePath, List<Mark> marks)
        {
            PdfReader reader = null;
            PdfStamper stamp = null;

            try
            {
                var outlines = new List<INullValueDictionary<string, object>>();
                // Every level-1 mark becomes a top-level entry, in marks order and whatever its
                // group, and all of these come before the section entries.
                marks.Where(m => m.Level == 1).ToList().ForEach(mark1 => { outlines.Add(parseMarkToDict(mark1)); });

                var subProjects = XmlBillHelper._jingJiBiao?.Dxgcxx;
                // If _jingJiBiao is null, subProjects is null and the foreach throws, which skips
                // writing the output file.
                foreach (var subProject in subProjects)
                {
                    var subProjectTitle = subProject?.Dxgcmc;
                    var unitProjectTitles = subProject?.Dwgcxx.Select(d => d.Dwgcmc).ToList();
                    // Groups are matched by position: the first entry of subProjects has classify1
                    // 1 and collects the files whose names start with 1-.
                    int classify1 = subProjects.IndexOf(subProject) + 1;
                    var item1Marks = marks.Where(m => m.Classify1 == classify1).ToList();
                    var kids2 = new List<INullValueDictionary<string, object>>();
                    item1Marks.Where(m => m.Level == 2).ToList().ForEach(mark2 => { kids2.Add(parseMarkToDict(mark2)); });

                    for (int i = 0; i < unitProjectTitles.Count; i++)
                    {
                        //单位工程
                        var kids3 = new List<INullValueDictionary<string, object>>();
                        // The unit index i is 0-based but Classify2 is 1-based, so unit 0 takes
                        // files such as 1-1.x. A unit with no files gets no entry, and a unit
                        // entry links to the page of its first file in marks order.
                        var item3Marks = item1Marks.Where(m => m.Classify2 == i + 1).ToList();
                        if (item3Marks.Count > 0)
                        {
                            item3Marks.ForEach(mark3 => { kids3.Add(parseMarkToDict(mark3)); });
                            var page = item3Marks[0].Page;
                            kids2.Add(parseMarkToDict(new Mark() { Title = unitProjectTitles[i], Page = page, Kids = kids3 }));
                        }
                    }
                    // Every section entry links to its own first level 2 mark; with no level 2 mark
                    // the page is 0 and the entry has no link.
                    var sectionPage = item1Marks.Where(m => m.Level == 2).FirstOrDefault()?.Page;
                    outlines.Add(parseMarkToDict(new Mark() { Title = subProjectTitle, Page = sectionPage.ToInt(), Kids = kids2 }));
                }

                // The outline replaces the document's bookmarks, and the output file is completed
                // when stamp is closed in finally.
                reader = new PdfReader(filePath);
                stamp = new PdfStamper(reader, new FileStream(outFilePath, FileMode.Create));
                stamp.Outlines = outlines;

                LogManager.Instance.Info(new string[] { "PDF大纲生成成功" });
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("PDF大纲生成失败:{0}", ex));
            }
            finally
            {
                stamp?.Close();
                reader?.Close();
            }
        }

        /// <summary>
        /// 标签做成书签
        /// </summary>
        /// <param name="mark"></param>
        /// <returns></returns>
        public static INullValueDictionary<string, object> parseMarkToDict(Mark mark)
        {
            // Builds one outline entry in the key layout that the stamper's Outlines list reads:
            // Title always, Action and Page only for a nonzero page, and Kids only when it is not
            // null.
            INullValueDictionary<string, object> item = new NullValueDictionary<string, object>();
            item.Add("Title", mark.Title);
            // Page 6 gives the destination 6 XYZ 0 0 0. Page 0, as for a section with no level-2
            // mark, gives a titled entry with no destination.
            if (mark.Page != 0)
            {
                item.Add("Action", "GoTo");//还可以为GoToR、Launch、URI等，分别表示到某一页、打开某一文件、打开某一个 web 连接
                //如果由 Kids 项，那这一项要么不填（书签无任何动作，只是个目录项），要么只为整书里的某一页的引用
                //否则 Adobe Reader 不能正常解释这种结构，浏览器则还可以正常处理
                item.Add("Page", mark.Page + " XYZ 0 0 0");
            }
            //子项集合
            if (mark.Kids != null)
            {
                // An empty Kids list is still added, because only null is checked.
                item.Add("Kids", mark.Kids);
            }
            return item;
        }
    }
}
