/*
 * Bundles the file path, attachment path, directory data, configuration and file type for a PDF
 * view. IsExistBill starts false, which its comment ties to saving in a folder.
 */
namespace QUANETIX.BT.Framework
{
    //pdf的箭头参数
    public class PdfViewData
    {
        public string FilePath { get; set; }

        public string AttachmentPath { get; set; }

        public FileDirectorys FileDirectorys { get; set; }
        /// <summary>
        /// 是否存在文件袋假设，用于判断是保存在文件袋内，还是保存在文件夹里
        /// </summary>
        public bool IsExistBill { get; set; } = false;

        public Configuration Configuration { get; set; }

        public QUANETIX.FT.App.HistoryControl.FileType FileType { get; set; }
    }
}
