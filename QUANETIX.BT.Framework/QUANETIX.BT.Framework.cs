/*
 * Defines XML-serializable record types for bid-file content: resource entries, directory trees,
 * open-file history and the economic bid header. It also defines FileModel, which describes a
 * packaged bid file together with the machine that produced it. FileModel reads hardware
 * identifiers through WMI in its property initializers, so every new instance queries the machine.
 * The full constructor hashes those raw identifiers into MachineCode and then replaces them with
 * Base64 text. CheckSpecial and HandleSpecial report or strip listed characters in the identifier
 * properties. The other classes have no logic beyond their XML mapping attributes and, in some
 * cases, default empty lists.
 */
using QUANETIX.BT.Common;
using QUANETIX.UI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// XmlSerializer writes every scalar here as an attribute of the RcjhzMx element. Decimals and
    /// booleans are written in invariant form, and the two enum properties are written as member
    /// names.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "RcjhzMx")]
    public class RcjhzMx
    {
        /// <summary>
        /// With XmlArrayItem but no XmlArray, the list is wrapped in an element named after the
        /// property, RcjZc, and each entry becomes an RcjZcMx child. A null list writes no wrapper.
        /// </summary>
        [XmlArrayItem("RcjZcMx", typeof(ResourceQuantity), IsNullable = false)]
        public List<ResourceQuantity> RcjZc { set; get; }
        [XmlAttribute]
        public string RcjId { get; set; }
        [XmlAttribute]
        public string RcjBm { get; set; }
        [XmlAttribute]
        public string Mc { get; set; }
        [XmlAttribute]
        public string Ggxh { get; set; }
        [XmlAttribute]
        public string Dw { get; set; }
        [XmlAttribute]
        public decimal Sl { get; set; }
        [XmlAttribute]
        public decimal Dj { get; set; }
        [XmlAttribute]
        public decimal Xxj { get; set; }
        [XmlAttribute]
        public decimal Hj { get; set; }
        [XmlAttribute]
        public decimal XHj { get; set; }
        [XmlAttribute]
        public string Cd { get; set; }
        [XmlAttribute]
        public string Gycs { get; set; }
        [XmlAttribute]
        public string Jhfs { get; set; }
        [XmlAttribute]
        public string Sddd { get; set; }
        [XmlAttribute]
        public string Bz { get; set; }
        [XmlAttribute]
        public Common.SummaryCategory Rcjlb { get; set; }
        [XmlAttribute]
        public bool Jgbz { get; set; }
        [XmlAttribute]
        public bool Zyclbz { get; set; }
        [XmlAttribute]
        public bool Zgjbz { get; set; }
        [XmlAttribute]
        public bool IsChaiFen { get; set; }
        [XmlAttribute]
        public Common.SummaryCategoryDetail RcjlbMx { get; set; }
    }

	/// <summary>
	/// Pairs an id with a decimal amount, both written as attributes of an RcjZcMx element.
	/// </summary>
	[Serializable]
	[XmlType(AnonymousType = true)]
	[XmlRoot(Namespace = "", IsNullable = false, ElementName = "RcjZcMx")]
	public class ResourceQuantity
	{
		[XmlAttribute]
		public string RcjId { get; set; }

		[XmlAttribute]
		public decimal DwSl { get; set; }
	}

    /// <summary>
    /// DirectoryList starts empty, so a new instance serializes with no Directory children instead
    /// of failing on null. XmlElement places each FileDirectory directly under the root with no
    /// wrapper, and the public field MethodType is written just like a property.
    /// </summary>
    [Serializable, XmlRoot("Directorys")]
    public class FileDirectorys
    {
        [XmlElement("Directory")]
        public List<FileDirectory> DirectoryList { get; set; } = new List<FileDirectory>();
        [XmlAttribute("MethodType")]
        public string MethodType;
    }

    [Serializable, XmlRoot("Directory")]
    public class FileDirectory
    {
        /// <summary>
        /// Same pattern as DirectoryList: each entry becomes a repeated Nodes element directly
        /// under Directory.
        /// </summary>
        [XmlElement("Nodes")]
        public List<Nodes> NodesList { get; set; } = new List<Nodes>();
        [XmlAttribute("id")]
        public string ID { get; set; }
        [XmlAttribute("Token")]
        public string Token;
        [XmlAttribute("Text")]
        public string Text;
        [XmlAttribute("DisplayName")]
        public string DisplayName;
        [XmlAttribute("Hint")]
        public string Hint;
        [XmlAttribute("ModuleRef")]
        public string ModuleRef;
        /// <summary>
        /// Written as true or false; when the attribute is absent on reading, the field keeps its
        /// default of false.
        /// </summary>
        [XmlAttribute("SwbFlag")]
        public bool SwbFlag;
        [XmlAttribute("EvalType")]
        public string EvalType;
    }

    public class FileModel
    {
        public FileModel()
        {
        }
        /// <summary>
        /// Property initializers have already run before this body, so CPU, Board, Disk, MAC and
        /// Version hold raw machine values here.
        /// </summary>
        public FileModel(string filePath, string encryptData, string signData, int count, string crc32, string tbSoftwareLock, string fileVersion = "")
        {
            EncryptData = encryptData;
            SignData = signData;
            FileName = Path.GetFileName(filePath);
            FileCount = count;
            FileCrc32 = crc32;
            TbSoftwareLock = tbSoftwareLock;
            FileVersion = fileVersion;
            // FileKey depends only on fileVersion, so files with the same version share a key. A
            // null fileVersion makes Encoding.GetBytes throw.
            FileKey = CreateMD5(fileVersion);

            // String concatenation turns a null part into empty text, so with no MAC found the
            // composed string starts with "@". Changing the order of the parts changes every
            // resulting MachineCode.
            string machineCode = MAC + "@" + Disk + "@" + CPU + "@" + Board + "@" + Version;
            // The raw composed string is logged at warning level before it is hashed.
            LogManager.Instance.Warn(machineCode);
            MachineCode = CreateMD5(machineCode);

            // Encoding happens after hashing, so MachineCode comes from the raw values while these
            // four properties end up holding encoded text. The parameterless constructor skips
            // both steps, leaving raw values and a null MachineCode.
            MAC = Util.ConvertToBase64(MAC);
            Disk = Util.ConvertToBase64(Disk);
            CPU = Util.ConvertToBase64(CPU);
            Board = Util.ConvertToBase64(Board);
        }

        #region Property
        [TableField("招标文件版本", true)]
        public string ZbFileVersion { set; get; }

        /// <summary>
        /// Version is part of the machine code, so a different local version gives a different
        /// MachineCode on the same machine.
        /// </summary>
        [TableField("投标制作软件版本", true)]
        public string Version { set; get; } = GlobalHelper.LocalVersion;

        [TableField("文件版本", true)]
        public string FileVersion { set; get; }

        [TableField("文件key", true)]
        public string FileKey { set; get; }

        [TableField("加密信息", true)]
        public string EncryptData { set; get; }

        [TableField("签名信息", true)]
        public string SignData { set; get; }

        [TableField("文件crc32", true)]
        public string FileCrc32 { set; get; }

        [TableField("文件数量", true)]
        public int FileCount { set; get; }

        [TableField("文件名称", true)]
        public string FileName { set; get; }

        [TableField("文件token", true)]
        public string FileToken { set; get; } = "%ATLXTB%";

        [TableField("标段编号", true)]
        public string BidSectionNo { set; get; }

        [TableField("统一社会信用代码", true)]
        public string OrgCode { set; get; }

        [TableField("公司名称", true)]
        public string OrgName { set; get; }

        public string TbSoftwareLock { set; get; }

        [TableField("机器码", true)]
        public string MachineCode { set; get; }

        [TableField("投标文件创建码", true)]
        public string BidFileCreateCode { set; get; }

        [TableField("造价软件加密锁号", true)]
        public string CostDogNum { set; get; }

        public string InternetIp { set; get; }

        public string LocalTp { set; get; }

        public string authType { set; get; }

        public string OperatorId { set; get; }

        public string FileAuthor { set; get; }

        /// <summary>
        /// FileStatus and FileType both default to 4 unless a caller assigns them.
        /// </summary>
        [TableField("文件状态", true)]
        public int FileStatus { set; get; } = 4;

        [TableField("文件类型", true)]
        public int FileType { set; get; } = 4;

        /// <summary>
        /// These initializers run WMI queries on every construction, whichever constructor is used.
        /// </summary>
        public string CPU { set; get; } = WMIEx.CPUID();

        public string Board { set; get; } = WMIEx.BoardID();

        public string Disk { set; get; } = GetDisk();

        /// <summary>
        /// Only the first address found is kept, and the value is null when neither lookup finds
        /// any.
        /// </summary>
        public string MAC { set; get; } = GetMacByWmi()?.FirstOrDefault();

        [TableField("当前系统唯一识别号", true)]
        public string ThisOSMD5 { set; get; } = WMIEx.ThisOSMD5();

        public int IsJmf { set; get; } = 0;

        public string JmfDecrypt { set; get; } = string.Empty;
        #endregion

        #region 机器码
        /// <summary>
        /// 通过WMI获取Mac地址
        /// </summary>
        public static List<string> GetMacByWmi()
        {
            // Which address later becomes MAC depends on the order in which WMI enumerates the
            // adapters.
            var list = new List<string>();

            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    string macAddress = mo["MacAddress"]?.ToString();
                    // The cast throws if IPEnabled is null. The catch below then ends the scan,
                    // keeping any addresses already added.
                    if ((bool)mo["IPEnabled"] && !string.IsNullOrWhiteSpace(macAddress))
                    {
                        list.Add(macAddress);
                    }
                }
            }
            catch
            {
                // ignored
            }

            // The fallback runs only when WMI produced nothing, whether because no adapter
            // qualified or because the query failed first.
            if (list.Count == 0)
            {
                list = GetMacByAddress();
            }

            return list;
        }

        /// <summary>
        /// 通过网络接口获取Mac地址
        /// </summary>
        public static List<string> GetMacByAddress()
        {
            var list = new List<string>();

            try
            {
                var interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
                foreach (System.Net.NetworkInformation.NetworkInterface interFace in interfaces)
                {
                    var mac = interFace.GetPhysicalAddress()?.ToString();
                    // Only interfaces whose status is Up are considered.
                    if (interFace.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up && !string.IsNullOrWhiteSpace(mac))
                    {
                        // PhysicalAddress gives hex digits with no separators. Each insert index
                        // allows for the colons already added, so 001A2B3C4D5E becomes
                        // 00:1A:2B:3C:4D:5E. An address shorter than ten characters makes the last
                        // insert throw, which ends the loop through the catch.
                        mac = mac.Insert(2, ":").Insert(5, ":").Insert(8, ":").Insert(11, ":").Insert(14, ":");
                        list.Add(mac);
                    }
                }
            }
            catch
            {
                // ignored
            }

            return list;
        }

        /// <summary>
        /// 获取硬盘序列号
        /// </summary>
        private static string GetDisk()
        {
            string result = string.Empty;
            try
            {
                ManagementObjectSearcher disks = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");

                foreach (ManagementObject disk in disks.Get())
                {
                    // Only the first drive reporting a non-blank serial is used, trimmed; later
                    // drives are ignored.
                    var serialNumber = disk["SerialNumber"]?.ToString()?.Trim();
                    if (!string.IsNullOrWhiteSpace(serialNumber))
                    {
                        result += serialNumber;
                        break;
                    }
                }

                if (string.IsNullOrWhiteSpace(result))
                {
                    // WMIEx.DiskID is consulted only when no drive reported a usable serial
                    // number.
                    result = WMIEx.DiskID();
                }

                // DeleteWhiteSpace is applied to the value from either source.
                result = result.DeleteWhiteSpace();
            }
            catch
            {
                // ignored
            }

            // After an exception, the method returns whatever result held at that moment, possibly
            // empty text.
            return result;
        }

        /// <summary>
        /// Hashes the text's bytes in the system default encoding, so non-ASCII text can give
        /// different hashes under different code pages. Each of the 16 hash bytes becomes two
        /// uppercase hex digits, giving 32 characters; for example, byte 10 becomes "0A".
        /// </summary>
        public static string CreateMD5(string txt)
        {
            using (MD5 md5Hash = MD5.Create())
            {
                var bts = Encoding.Default.GetBytes(txt);
                byte[] data = md5Hash.ComputeHash(bts);

                StringBuilder sBuilder = new StringBuilder();

                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("X2"));
                }

                return sBuilder.ToString();
            }
        }
        #endregion

        #region 特殊字符校验
        /// <summary>
        /// This list is shared by detection and stripping, so adding an entry changes both.
        /// </summary>
        private readonly static string[] INVALID_XML_CHAR = new[] { "&", "<", ">", "\"", "'", ";" };

        /// <summary>
        /// Messages come in the order disk, CPU, board, MAC, and an empty list means all four
        /// values are present and free of listed characters. After the full constructor, these
        /// checks see the encoded values.
        /// </summary>
        public List<string> CheckSpecial()
        {
            var list = new List<string>();

            CheckSpecial("硬盘序列号", Disk, list);
            CheckSpecial("CPU序列号", CPU, list);
            CheckSpecial("主板序列号", Board, list);
            CheckSpecial("MAC地址", MAC, list);

            return list;
        }

        private static void CheckSpecial(string name, string txt, List<string> list)
        {
            // A whitespace-only value is reported as not obtainable and is not checked for
            // characters.
            if (string.IsNullOrWhiteSpace(txt))
            {
                list.Add(name + "：无法获取");
            }
            else
            {
                if (CheckSpecial(txt))
                {
                    list.Add(name + "识别为：" + txt);
                }
            }
        }

        /// <summary>
        /// Strips listed characters in place and leaves clean values untouched. MachineCode is not
        /// recomputed, so it still reflects the values from before stripping.
        /// </summary>
        public void HandleSpecial()
        {
            if (CheckSpecial(Disk))
            {
                Disk = ReplaceSpecial(Disk);
            }

            if (CheckSpecial(MAC))
            {
                MAC = ReplaceSpecial(MAC);
            }

            if (CheckSpecial(Board))
            {
                Board = ReplaceSpecial(Board);
            }

            if (CheckSpecial(CPU))
            {
                CPU = ReplaceSpecial(CPU);
            }
        }

        private static bool CheckSpecial(string txt)
        {
            // Returning false for null or empty input means ReplaceSpecial never receives null
            // from HandleSpecial.
            if (string.IsNullOrEmpty(txt))
            {
                return false;
            }

            foreach (var item in INVALID_XML_CHAR)
            {
                if (txt.Contains(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Every occurrence is removed rather than substituted, so "A&amp;B&lt;C" becomes "ABC".
        /// </summary>
        private static string ReplaceSpecial(string txt)
        {
            foreach (var item in INVALID_XML_CHAR)
            {
                txt = txt.Replace(item, "");
            }

            return txt;
        }
        #endregion

    }

    [Serializable, XmlRoot(Namespace = "", IsNullable = false, ElementName = "History")]
    public class History
    {
        private List<HistoryNode> nodesField;

        private string defaultCountField;

        /// <summary>
        /// Nodes starts as an empty list, so a new History serializes an empty Nodes wrapper; each
        /// entry is written as a "node" child.
        /// </summary>
        public History()
        {
            this.Nodes = new List<HistoryNode>();
        }

        [XmlArray("Nodes"), XmlArrayItem("node", IsNullable = false)]
        public List<HistoryNode> Nodes
        {
            get { return this.nodesField; }
            set { this.nodesField = value; }
        }

        [XmlAttribute]
        public string DefaultCount
        {
            get { return this.defaultCountField; }
            set { this.defaultCountField = value; }
        }
    }

    /// <summary>
    /// Several properties use XML attribute names that differ from the property names, such as bzr
    /// for Compiler. Renaming a property keeps the XML format, but changing an attribute string
    /// stops existing files from reading back into it.
    /// </summary>
    [Serializable]
    public class HistoryNode
    {

        private string bzrField;

        private string fddbrField;

        private string fhdatetimeField;

        private string fhrField;

        private string projectNameField;

        private string pathField;

        private string sectioncodeField;

        private string sectionnameField;

        private string zbcodeField;

        private string zbrField;

        private string zjzxrField;

        private string zbnameField;


        [XmlAttribute]
        public string bzdatetime { get; set; }

        [XmlAttribute("bzr")]
        public string Compiler
        {
            get { return this.bzrField; }
            set { this.bzrField = value; }
        }

        [XmlAttribute("fddbr")]
        public string LegalRepresentative
        {
            get { return this.fddbrField; }
            set { this.fddbrField = value; }
        }

        [XmlAttribute]
        public string fhdatetime
        {
            get { return this.fhdatetimeField; }
            set { this.fhdatetimeField = value; }
        }

        [XmlAttribute("fhr")]
        public string Reviewer
        {
            get { return this.fhrField; }
            set { this.fhrField = value; }
        }

        [XmlAttribute]
        public string ProjectName
        {
            get { return this.projectNameField; }
            set { this.projectNameField = value; }
        }

        /// <summary>
        /// HistoryTime and BzTime are not saved and are DateTime.MinValue after loading. Only the
        /// string properties ModifyTime and bzdatetime persist times.
        /// </summary>
        [XmlIgnore]
        public DateTime HistoryTime { get; set; }

        [XmlIgnore]
        public DateTime BzTime { get; set; }

        [XmlAttribute]
        public string ModifyTime { get; set; }

        [XmlAttribute]
        public string Path
        {
            get { return this.pathField; }
            set { this.pathField = value; }
        }

        [XmlAttribute]
        public string sectioncode
        {
            get { return this.sectioncodeField; }
            set { this.sectioncodeField = value; }
        }

        [XmlAttribute]
        public string sectionname
        {
            get { return this.sectionnameField; }
            set { this.sectionnameField = value; }
        }

        [XmlAttribute]
        public string zbcode
        {
            get { return this.zbcodeField; }
            set { this.zbcodeField = value; }
        }

        [XmlAttribute("zbr")]
        public string zbr
        {
            get { return this.zbrField; }
            set { this.zbrField = value; }
        }

        /// <summary>
        /// 最后一次解压后的文件路径
        /// </summary>
        [XmlAttribute]
        public string Extract { get; set; }

        [XmlAttribute("zjzxr")]
        public string ConsultantName
        {
            get { return this.zjzxrField; }
            set { this.zjzxrField = value; }
        }

        [XmlAttribute("zbname")]
        public string TenderName
        {
            get { return this.zbnameField; }
            set { this.zbnameField = value; }
        }
    }

    /// <summary>
    /// TouBiaoXx has no XmlElement, so its element name is the property name. Each Dxgcxx entry is
    /// written as a repeated element directly under JingJiBiao.
    /// </summary>
    [Serializable, XmlRoot(Namespace = "", IsNullable = false, ElementName = "JingJiBiao")]
    public class JingJiBiao
    {
        [XmlElement("ZhaoBiaoXx")]
        public TenderInfo Tender { get; set; }

        public TouBiaoXx TouBiaoXx { get; set; }

        [XmlElement("ZhaoBiaoKzjXx")]
        public TenderControlPriceInfo PriceCeiling { get; set; }

		[XmlElement("Dxgcxx")]
		public List<SubProjectInfo> Dxgcxx { get; set; }

		[XmlAttribute("Xmbh")]
        public string ProjectCode { get; set; }

        [XmlAttribute("Xmmc")]
        public string Xmmc { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute("Jsfs")]
        public Common.JingJiBiaoJsfs CalcMethod { get; set; }

        /// <summary>
        /// Being a decimal, the value is always written, and it reads as 0 when the attribute is
        /// absent.
        /// </summary>
        [XmlAttribute("Zjzmj")]
        public decimal TotalBuildingArea { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "ZhaoBiaoXx")]
    public class TenderInfo
    {
        [XmlAttribute]
        public string Zbr { get; set; }

        [XmlAttribute]
        public string Zxr { get; set; }

        [XmlAttribute]
        public string ZbrDb { get; set; }

        [XmlAttribute]
        public string ZxrDb { get; set; }

        [XmlAttribute]
        public string Bzr { get; set; }

        [XmlAttribute]
        public string Fhr { get; set; }

        [XmlAttribute]
        public string BzRq { get; set; }

        [XmlAttribute]
        public string FhRq { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class TouBiaoXx
    {
        [XmlAttribute]
        public string Zbr { get; set; }

        [XmlAttribute]
        public string Tbr { get; set; }

        [XmlAttribute]
        public string TbrDb { get; set; }

        [XmlAttribute]
        public string Bzr { get; set; }

        /// <summary>
        /// The date data type writes only the date part, so the time of day is lost on a round
        /// trip.
        /// </summary>
        [XmlAttribute(DataType = "date")]
        public DateTime BzRq { get; set; }

        [XmlAttribute]
        public decimal Tbzj { get; set; }

        /// <summary>
        /// Declared as an XML integer but kept as text in the object.
        /// </summary>
        [XmlAttribute(DataType = "integer")]
        public string Gq { get; set; }

        [XmlAttribute]
        public decimal Bzj { get; set; }

        [XmlAttribute]
        public string Zlcn { get; set; }

        [XmlAttribute]
        public Common.TouBiaoXxDblx Dblx { get; set; }
    }
}
