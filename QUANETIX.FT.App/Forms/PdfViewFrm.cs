/*
 * Works out the PDF path for the given file type and loads it into the viewer while the page is
 * built. When no file is found or loading throws, the red message bar shows why and the viewer
 * stays empty.
 */
using System;
using System.IO;
using System.Linq;
using PdfiumViewer;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.UI;

namespace QUANETIX.FT.App.Forms
{
    /// <summary>
    /// The PDF page of InfoFrm2: the tender file's PDF (attachment 招标文件PDF), the bid's (投标文件PDF)
    /// or the bill's report PDF, all pages scrolling.
    /// </summary>
    public partial class PdfViewFrm : UIPage
    {
        public PdfViewFrm(PdfViewData pdfViewData)
        {
            InitializeComponent();
            var path = GetPdfPath(pdfViewData);
            // A missing folder or attachment gives a null path; a named file that no longer exists
            // lands here too.
            if (path == null || !File.Exists(path))
            {
                lbMessage.Text = "未找到PDF文件！";
                lbMessage.Visible = true;
                return;
            }
            try
            {
                PdfViewer.Document = PdfDocument.Load(path);
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error("PdfViewFrm", path, ex.Message);
                lbMessage.Text = "PDF文件打开失败！";
                lbMessage.Visible = true;
            }
        }

        private static string GetPdfPath(PdfViewData data)
        {
            if (data?.FilePath == null || !Directory.Exists(data.FilePath)) return null;
            // Bills take the first PDF in the folder, whatever its name. Other types look up the
            // attachment by token: FT_ZBWJ uses the 招标文件 token, and every other type uses the
            // bid's.
            if (data.FileType == HistoryControl.FileType.FT_GCLQD)
                return Directory.GetFiles(data.FilePath, "*" + Const.ExtPdf).FirstOrDefault();
            var token = data.FileType == HistoryControl.FileType.FT_ZBWJ ? Const.TokenZbPdfAzb : Const.TokenTbPdfAzb;
            var value = data.Configuration?.Attachments?.AttachmentList?.Find(a => a.Token == token)?.Value;
            return value.IsNull() ? null : Path.Combine(data.FilePath, value);
        }
    }
}
