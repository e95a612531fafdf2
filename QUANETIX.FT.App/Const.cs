/*
 * Holds shared constants: display texts, file dialog filters, file extensions, fixed file names
 * and tokens used as keys in template and sign lists, plus the local version info read from
 * autoUpdate\Local.xml under the application folder.
 */
using System;
using System.Drawing;
using QUANETIX.BT.Framework;

namespace QUANETIX.FT.App
{
    public class Const
    {
        public const string CompanyName = "示例公司";
        public const string CompanyWebsite = "http://www.company.example";
        public const string XinecaiWebsite = "https://www.platform.example";
        public const string AppName = "信e采文件查看工具";
        public const string AppVersion = "1.0.0.0";
        public const string DownloadLink = "https://download.platform.example";
        public const string ServiceHotline1 = "0000-00000001";
        public const string ServiceHotline2 = "0000-00000002";
        public const string ServiceHotline3 = "0000-00000003";
        public const string ServiceHotlineCa = "000-000-0000";
        /// <summary>
        /// Filter strings take the FileDialog form of description|pattern, with several patterns
        /// joined by semicolons.
        /// </summary>
        public const string FilterZBWJ = "招标文件(*.ZBWJ)|*.ZBWJ";
        public const string FilterTBWJ = "投标文件(*.JMTBWJ;*.WJMTBWJ)|*.JMTBWJ;*.WJMTBWJ";
        public const string FilterGCLQD = "工程量清单(*.18atb)|*.18atb";
        public const string Loading = "加载中，请稍候...";
        public const string TbFileResolving = "文件解析中，请稍候...";
        public const string TbFileProcessing = "文件处理中，请稍候...";
        public const string TbFileExporting = "文件导出中，请稍候...";
        public const string FileOpening = "正在打开中，请稍候...";
        public const string FileDecrypt = "文件解密中，请稍候...";

        public const string ZbTemplateFile = "Configuration.xml";
        public const string StageInfoFile = "StageInfo.xml";
        public const string TokenZbProjectJDSL = "ZB_PRJ_JDSL";
        public const string TokenZbPrjPzwj = "ZB_PRJ_PZWJ";
        public const string TokenTbPrjTbwj = "TB_PRJ_TBWJ";
        public const string TokenZbJd = "JD";
        public const string ZbHistoryFile = "History.xml";

        /// <summary>
        /// ExtJMTBWJ and ExtYjmtbwj differ only in case; EncryptFiles names its encrypted pieces
        /// with the upper-case one.
        /// </summary>
        public const string ExtZip = ".zip";
        public const string ExtPdf = ".pdf";
        public const string ExtIco = ".ico";
        public const string ExtZBWJ = ".zbwj";
        public const string ExtJMTBWJ = ".jmtbwj";
        public const string ExtWJMTBWJ = ".wjmtbwj";
        public const string Ext18atb = ".18atb";
        /// <summary>
        /// Key and TbFileInfo are the fixed names EncryptFiles writes beside the encrypted pieces
        /// and packs into the archive.
        /// </summary>
        public const string Key = "key.key";
        public const string ExtYjmtbwj = ".JMTBWJ";
        public const string TbFileInfo = "TbFile.xml";
        public const string TokenZbPdfAzb = "招标文件PDF";
        public const string TokenTbPdfAzb = "投标文件PDF";
        public const string TokenTbr = "TB_PRJ_TBR";

        public const string SummaryTitleZbToken = "zb";
        public const string SummaryTitleTbToken = "tb";

        public const string TokenTbTbbj = "TB_PRJ_TBBJ";
        public const string TokenZbBidder = "ZB_PRJ_ZBR";
        public const string TokenZbSectionName = "ZB_PRJ_BDMC";

        public const string TokenZbPbbf = "评标办法";

        public const string MenuOther = "其他";
        public const string MenuCatalog = "目录";
        public const string TokenTbCbfj = "唱标附件";

        /// <summary>
        /// Static but not readonly, so any code can change this shared title colour at run time.
        /// </summary>
        public static Color FormTitleColor = Color.FromArgb(44, 155, 255);

        /// <summary>
        /// Must stay above LocalVersion and LastUdpate: static initializers run in textual order,
        /// and GetLocalInfo builds its path from AppDir.
        /// </summary>
        public static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Each of these two fields calls GetLocalInfo, so Local.xml is read twice when the static
        /// fields are set up; a null result leaves both fields null.
        /// </summary>
        public static readonly string LocalVersion = GetLocalInfo()?.LocalVersion;
        public static readonly string LastUdpate = GetLocalInfo()?.LastUdpate;

        public static LocalInfo GetLocalInfo()
        {
            // The path is plain concatenation, so it relies on the base directory ending with a
            // separator, as AppDomain's base directory normally does.
            return BT.Common.XmlHelper.DeserializeByPath<LocalInfo>(AppDir + "autoUpdate\\Local.xml");
        }
    }
}
