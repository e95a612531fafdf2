/*
 * Opens tender packages, bid packages and bill-of-quantities files, either from the Open menu or
 * from command-line arguments, and shows each one in centerPanel. DoOpenExternFile picks the file
 * type from the extension and creates a new GUID working folder. It then unpacks the package with
 * 7z or converts it to PDF; single-stage sealed bids first pass through DecryptTbFile and
 * TbFileCommonHandle. OpenProject then loads the configuration and hosts an InfoFrm2 view. Each
 * opening is recorded in History.xml, which LoadHistoryFrm shows as two five-card columns with a
 * pager. Static fields and GlobalHelper.IsMultiStageBid/StageInfo carry state between these steps,
 * so _filePath and the flag must be set before GetConfiguration runs.
 */
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App.Register;
using QUANETIX.FT.App.Forms;
using QUANETIX.UI;
using PdfiumViewer;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace QUANETIX.FT.App
{
    public partial class FormMain : UIForm
    {
        /// <summary>
        /// ClearMemory calls this with -1 for both sizes, which asks Windows to trim the current
        /// process's working set.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        /// <summary>
        /// History.xml is read by the argument constructor and LoadHistoryFrm. It is rewritten
        /// after each open, each re-open through OpenProject and each card deletion.
        /// </summary>
        private static readonly string _historyFilePath = Path.Combine(Const.AppDir, "History.xml");

        /// <summary>
        /// Holds the configuration last deserialized by GetConfiguration; DoOpenExternFile reads
        /// its summaries and OpenProject passes it to the InfoFrm2 view.
        /// </summary>
        private static Configuration _configuration;

        /// <summary>
        /// Set by GetConfiguration to the full path of the XML it is about to read.
        /// </summary>
        private static string _configurationFilePath = string.Empty;

        /// <summary>
        /// Working folder of the current file, a new GUID folder under PathHelper.AppTemporaryDir
        /// for every open. Single-stage GetConfiguration reads from here, and it is stored as
        /// HistoryNode.Extract.
        /// </summary>
        private static string _filePath = string.Empty;

        /// <summary>
        /// Holds the list GetAttachment last deserialized.
        /// </summary>
        private static FileDirectorys _attachmentFile;

        /// <summary>
        /// Ten history cards per page, five in each column; the same constant is also used as the
        /// 10-pixel top offset of both history forms.
        /// </summary>
        private const int PAGE_SIZE = 10;

        /// <summary>
        /// Source file name without extension; it becomes the history node's ProjectName and is
        /// passed to StageForm.
        /// </summary>
        private static string _fileName = string.Empty;

        /// <summary>
        /// Full path of the opened source package; history nodes are matched on it, and exported
        /// PDF names are built from it.
        /// </summary>
        private static string _sourceFilePath = string.Empty;

        /// <summary>
        /// Set only by the argument constructor; DoOpenExternFile and DecryptTbFile then show their
        /// modal dialogs in the taskbar.
        /// </summary>
        public static bool _isDoubleClickOpenMode = false;

        /// <summary>
        /// In-memory history; it is replaced whenever History.xml is read, then nodes are removed
        /// or added and the whole object is written back.
        /// </summary>
        private History _history = new History();

        /// <summary>
        /// Left and right history columns; they stay null until LoadHistoryFrm has built them from
        /// a non-empty history.
        /// </summary>
        private FormHistory _historyFrm1;
        private FormHistory _historyFrm2;

        /// <summary>
        /// Stage selection dialog for multi-stage bids; OpenProject closes it before loading a
        /// stage.
        /// </summary>
        public StageForm _stageForm = null;

        /// <summary>
        /// Type of the current file as derived from its extension; OpenProject overwrites it only
        /// when given a known type.
        /// </summary>
        private HistoryControl.FileType _type;
        /// <summary>
        /// Created in FormMain_Load and reused by OpenFile, so the folder of the previous choice
        /// carries over to the next dialog.
        /// </summary>
        private OpenFileDialog _openFileDialog;

        /// <summary>
        /// Plain start with no file; FormMain_Load then builds the history view.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();

            _type = HistoryControl.FileType.FT_UNKNOWN;//默认打开类型未知
        }

        /// <summary>
        /// Start with command-line arguments; when there are any, the whole open runs here, before
        /// the form is shown or Load runs.
        /// </summary>
        public FormMain(string[] args)
        {
            InitializeComponent();
            _type = HistoryControl.FileType.FT_UNKNOWN;//默认打开类型未知

            //双击文件打开
            if (args != null && args.Length > 0)
            {
                TopMost = true;
                Activate();
                TopMost = false;
                // This flag is static and set before the file is opened. Dialogs read it to show
                // themselves in the taskbar.
                _isDoubleClickOpenMode = true;
                string sourceFilePath = string.Empty;
                // Arguments are joined with a space between them, so a path that the shell split at
                // spaces comes back whole.
                foreach (string item in args)
                {
                    sourceFilePath += (sourceFilePath.Length > 0 ? " " : "") + item;
                }
                // The folder of the opened file gets an inheritable read/write Allow rule for the
                // Administrator account; AddDirectorySecurity discards any error.
                var path = Path.GetDirectoryName(sourceFilePath);
                var account = "Administrator";
                string allowedUserRights = "RW";
                AddDirectorySecurity(path, account, allowedUserRights);

                // Load has not run yet, so the history is read here; DoOpenExternFile needs it to
                // find an earlier node for the same path.
                if (File.Exists(_historyFilePath))
                {
                    _history = XmlHelper.DeserializeByPath<History>(_historyFilePath);
                }
                DoOpenExternFile(sourceFilePath);
            }

            // Logs start-up with the local version and the address OsHelper reports.
            LogManager.Instance.Warn("FTAppInit", Const.LocalVersion, OsHelper.GetInternetIp());
        }

        /// <summary>
        /// Builds FileSystemRights from the letters in UserRights, for example "RW" gives Read |
        /// Write, and adds an Allow rule that inherits to subfolders and files. It writes the ACL
        /// back, then prints each account rule to the console. Every exception is discarded.
        /// </summary>
        public static void AddDirectorySecurity(string DirectoryName, string Account, string UserRights)
        {
            try
            {
                // Starts with no rights; each matching letter ORs in one flag, and unknown letters
                // add nothing.
                FileSystemRights Rights = 0;

                //判断是否有文件夹读取权限
                if (UserRights.IndexOf("R") >= 0)
                {
                    Rights |= FileSystemRights.Read;
                }
                //判断是否有更改安全权限
                if (UserRights.IndexOf("C") >= 0)
                {
                    Rights |= FileSystemRights.ChangePermissions;
                }
                //判断是否有完全控制文件夹权限
                if (UserRights.IndexOf("F") >= 0)
                {
                    Rights |= FileSystemRights.FullControl;
                }
                //判断是否有写文件夹权限
                if (UserRights.IndexOf("W") >= 0)
                {
                    Rights |= FileSystemRights.Write;
                }
                bool isSuccess; //修改是否成功的标志
                DirectoryInfo dInfo = new DirectoryInfo(DirectoryName);
                DirectorySecurity dSecurity = dInfo.GetAccessControl();
                InheritanceFlags inherit = InheritanceFlags.None;
                //继承权限
                inherit = InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit;
                //创建一个访问控制规则
                FileSystemAccessRule accessRule = new FileSystemAccessRule(Account, Rights, inherit, PropagationFlags.None, AccessControlType.Allow);
                //将访问控制规则加入实例中
                dSecurity.ModifyAccessRule(AccessControlModification.Add, accessRule, out isSuccess);
                // Writes the modified ACL back to the folder; before this call the added rule
                // exists only in the in-memory DirectorySecurity.
                dInfo.SetAccessControl(dSecurity);
                //读取
                DirectorySecurity ds = Directory.GetAccessControl(DirectoryName, AccessControlSections.All);
                // Reads the ACL again and prints each rule's account name, plus its rights
                // whenever they include Read.
                foreach (FileSystemAccessRule fileSystemAccessRule in ds.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount)))
                {
                    Console.WriteLine("----------------------------------");
                    Console.WriteLine(fileSystemAccessRule.IdentityReference.Value);
                    if ((fileSystemAccessRule.FileSystemRights & FileSystemRights.Read) != 0)
                        Console.WriteLine(fileSystemAccessRule.FileSystemRights.ToString());
                }
                Console.Read();
                
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Sets the version label and creates the open dialog, which first starts on the desktop.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {

            // When the program was started with a file argument that opened, the constructor has
            // already put its view into centerPanel. Building the history here would replace it.
            if (!centerPanel.Controls.OfType<InfoFrm2>().Any()) LoadHistoryFrm();
            //版本
            lbVersion.Text = Const.LocalVersion;

            _openFileDialog = new OpenFileDialog
            {
                InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop),
            };

        }

        /// <summary>
        /// Builds a file association that points at QUANETIX.FT.App.exe and at
        /// Icos\&lt;icoFileName&gt;.ico under the base directory; any failure is shown as the
        /// exception text.
        /// </summary>
        private void DoFileRegister(string extName, string icoFileName, string fileDescription)
        {
            try
            {
                FileTypeRegInfo info = new FileTypeRegInfo();
                info.ExePath = AppDomain.CurrentDomain.BaseDirectory + "\\QUANETIX.FT.App.exe";
                info.ExtendName = extName;  // 扩展名  
                info.IcoPath = AppDomain.CurrentDomain.BaseDirectory + "\\Icos\\" + icoFileName + ".ico";
                info.Description = fileDescription;
                FileTypeRegister.RegisterFileType(info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Splits centerPanel between the two columns; with a 1436-pixel panel each column is 718
        /// wide and the right one starts 718 to the right.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Both columns stay null until a non-empty history has been loaded, so resizing before
            // that changes nothing.
            if (_historyFrm1 == null || _historyFrm2 == null) return;

            _historyFrm1.Width = centerPanel.Width / 2;
            _historyFrm2.Width = _historyFrm1.Width;
            _historyFrm2.Location = new Point(centerPanel.Location.X + _historyFrm1.Width, PAGE_SIZE);
            // Height leaves room for the pager and the top offset: 691 - 55 - 10 = 626 with the
            // designer sizes.
            _historyFrm1.Height = centerPanel.Height - uiPagination1.Height - PAGE_SIZE;
            _historyFrm2.Height = _historyFrm1.Height;
        }

        /// <summary>
        /// Rebuilds the history view from History.xml, first page only. Entries are sorted newest
        /// first, and the first ten are split into a left and a right column of five. The pager is
        /// then given the full sorted list for later pages.
        /// </summary>
        public void LoadHistoryFrm()
        {
            //清空布局
            centerPanel.Controls.Clear();

            //是否存在历史记录
            if (!File.Exists(_historyFilePath))
            {
                // On a first run the current in-memory history is written to disk and the panel
                // stays empty.
                XmlHelper.SerializerFile(_history, _historyFilePath);
            }
            else
            {
                _history = XmlHelper.DeserializeByPath<History>(_historyFilePath);

                //节点为空，直接返回
                if (_history == null || _history.Nodes.Count == 0) return;
                //最近打开的优先展示，按修改时间倒序排列
                var nodes = _history.Nodes.OrderByDescending(h => h.ModifyTime).ToList();
                var nodes1 = new List<HistoryNode>();
                var nodes2 = new List<HistoryNode>();
                var halfPageSize = 5;//每页显示数量
                var count = nodes.Count;
                var history1 = new History();
                var history2 = new History();
                // For example 3 entries fill only the left column; 8 give left 0–4 and right 5–7;
                // 23 give left 0–4 and right 5–9, and the pager reaches the rest.
                if (count <= halfPageSize)
                {
                    nodes1 = nodes;
                }
                else if (count > halfPageSize && count <= PAGE_SIZE)
                {
                    nodes1 = nodes.GetRange(0, halfPageSize);
                    nodes2 = nodes.GetRange(halfPageSize, count - halfPageSize);
                }
                else if (count > PAGE_SIZE)
                {
                    nodes1 = nodes.GetRange(0, halfPageSize);
                    nodes2 = nodes.GetRange(halfPageSize, halfPageSize);
                }
                history1.Nodes = nodes1;
                history2.Nodes = nodes2;
                //左右居中放历史记录
                _historyFrm1 = new FormHistory(this, history1, _historyFilePath)
                {
                    TopLevel = false,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    AutoScroll = true,
                    Location = new System.Drawing.Point(centerPanel.Location.X, PAGE_SIZE),
                    Margin = new System.Windows.Forms.Padding(5),
                    MinimumSize = new System.Drawing.Size(1, 1),
                    Name = "historyFrm1",
                    Size = new System.Drawing.Size(centerPanel.Width / 2, 680 - uiPagination1.Height),
                    Style = QUANETIX.UI.UIStyle.Custom,
                    TabIndex = 0,
                    Text = null,
                    StartIndex = 0,
                    HalfPageSize = halfPageSize
                };
                // Removing before adding keeps one subscription; a deleted card rebuilds the whole
                // view through the handler.
                _historyFrm1.ExecDeleteCard -= new FormHistory.DeleteCardEventHandler(_historyFrm_DeleteCardEvent);
                _historyFrm1.ExecDeleteCard += new FormHistory.DeleteCardEventHandler(_historyFrm_DeleteCardEvent);
                _historyFrm1.Show();

                // The right column's Location uses the left column's width, so it must be created
                // after it; StartIndex 5 continues the card numbering.
                _historyFrm2 = new FormHistory(this, history2, _historyFilePath)
                {
                    TopLevel = false,
                    Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                    AutoScroll = true,
                    Location = new System.Drawing.Point(centerPanel.Location.X + _historyFrm1.Width, PAGE_SIZE),
                    Margin = new System.Windows.Forms.Padding(5),
                    MinimumSize = new System.Drawing.Size(1, 1),
                    Name = "historyFrm2",
                    Size = new System.Drawing.Size(centerPanel.Width / 2, 680 - uiPagination1.Height),
                    Style = QUANETIX.UI.UIStyle.Custom,
                    TabIndex = 0,
                    Text = null,
                    StartIndex = halfPageSize,
                    HalfPageSize = halfPageSize
                };
                _historyFrm2.ExecDeleteCard -= new FormHistory.DeleteCardEventHandler(_historyFrm_DeleteCardEvent);
                _historyFrm2.ExecDeleteCard += new FormHistory.DeleteCardEventHandler(_historyFrm_DeleteCardEvent);
                _historyFrm2.Show();

                //分页
                buildUIPagination();

                // DataSource holds the whole sorted list; UiPagination1_PageChanged slices each
                // page out of it.
                uiPagination1.DataSource = nodes;
                uiPagination1.TotalCount = nodes.Count;
                uiPagination1.PageSize = PAGE_SIZE;
                uiPagination1.PageChanged -= new UIPagination.OnPageChangeEventHandler(UiPagination1_PageChanged);
                uiPagination1.PageChanged += new UIPagination.OnPageChangeEventHandler(UiPagination1_PageChanged);
                // The pager is shown only when there is more than one page.
                uiPagination1.Visible = uiPagination1.PageCount > 1;

                //左右居中放历史记录
                centerPanel.Controls.Add(_historyFrm1);
                centerPanel.Controls.Add(_historyFrm2);
                centerPanel.Controls.Add(uiPagination1);
            }
        }

        /// <summary>
        /// Reapplies to the pager the same settings InitializeComponent gives it, with PageSize
        /// taken from PAGE_SIZE.
        /// </summary>
        private void buildUIPagination()
        {
            // 
            // uiPagination1
            // 
            this.uiPagination1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.uiPagination1.AutoScroll = true;
            this.uiPagination1.FillColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.uiPagination1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPagination1.Location = new System.Drawing.Point(981, 636);
            this.uiPagination1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPagination1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPagination1.Name = "uiPagination1";
            this.uiPagination1.PagerCount = 5;
            this.uiPagination1.PageSize = PAGE_SIZE;
            this.uiPagination1.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.uiPagination1.Size = new System.Drawing.Size(455, 55);
            this.uiPagination1.Style = QUANETIX.UI.UIStyle.Custom;
            this.uiPagination1.TabIndex = 4;
            this.uiPagination1.Text = "uiPagination1";
            this.uiPagination1.TotalCount = 0;
        }

        /// <summary>
        /// Removes the card's node from the in-memory history and writes the file only if it still
        /// exists. LoadHistoryFrm then re-reads the file and rebuilds both columns from the first
        /// page.
        /// </summary>
        private void _historyFrm_DeleteCardEvent(HistoryNode node)
        {
            _history.Nodes.Remove(node);
            if (File.Exists(_historyFilePath))
            {
                XmlHelper.SerializerFile(_history, _historyFilePath);
            }
            LoadHistoryFrm();
        }


        /// <summary>
        /// pageIndex starts at 1 and count is the number of entries on that page. With 23 entries,
        /// page 3 takes GetRange(20, 3): the left column gets three cards, the right none, and
        /// numbering starts at 20 and 25.
        /// </summary>
        private void UiPagination1_PageChanged(object sender, object pagingSource, int pageIndex, int count)
        {
            var nodecollection = (List<HistoryNode>)uiPagination1.DataSource;
            var nodes = nodecollection.GetRange((pageIndex - 1) * PAGE_SIZE, count);
            var nodes1 = new List<HistoryNode>();
            var nodes2 = new List<HistoryNode>();
            var halfPageSize = 5;
            // A page with five or fewer entries fills only the left column; the right column gets
            // an empty history.
            if (count <= halfPageSize)
            {
                nodes1.AddRange(nodes);
            }
            else
            {
                nodes1 = nodes.GetRange(0, halfPageSize);
                nodes2 = nodes.GetRange(halfPageSize, count - halfPageSize);
            }
            // The cards are numbered from the page's first entry, so page 2 starts at 11.
            _historyFrm1.StartIndex = (pageIndex - 1) * PAGE_SIZE;
            _historyFrm2.StartIndex = _historyFrm1.StartIndex + halfPageSize;
            History h1 = new History();
            h1.Nodes.AddRange(nodes1);
            _historyFrm1.History = h1;
            History h2 = new History();
            h2.Nodes.AddRange(nodes2);
            _historyFrm2.History = h2;
        }

        /// <summary>
        /// Shows a project folder as an InfoFrm2 view in centerPanel. It replaces whatever was
        /// there and closes any open stage dialog. _filePath, _fileName and _type are changed only
        /// when the matching argument is supplied. Errors are logged and shown as a failure dialog,
        /// and the wait box closes on every path.
        /// </summary>
        public void OpenProject(string sourceFilePath, string path, string fileName = "", HistoryControl.FileType type = HistoryControl.FileType.FT_UNKNOWN, string filePath = "")
        {
            try
            {
                _stageForm?.Close();
                _sourceFilePath = sourceFilePath;
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                WaitHelper.Show("正在打开中，请稍候...");
                if (filePath.IsNotNull())
                    _filePath = filePath;
                // DoOpenExternFile passes null here; it has already set _fileName itself.
                if (fileName.IsNotNull())
                    _fileName = fileName;
                if (type != HistoryControl.FileType.FT_UNKNOWN)
                    _type = type;
                // For single-stage packages GetConfiguration ignores path and reads from
                // _filePath.
                _configuration = GetConfiguration(path);
                stopwatch.Stop();
                Debug.WriteLine("加载时间：" + stopwatch.ElapsedMilliseconds);
                //清空布局
                centerPanel.Controls.Clear();
                centerPanel.AutoScroll = true;
                InfoFrm2 f = new InfoFrm2(path, _configuration,_type)
                {
                    TopLevel = false,
                    Location = new Point(0, 0),
                    Dock = System.Windows.Forms.DockStyle.Fill,
                };
                centerPanel.Controls.Add(f);
                f.Show();

                // DoOpenExternFile removes the node for this path before it calls here, so this
                // refresh only finds a node when another caller opens a recorded package.
                var oldNode = _history?.Nodes?.Find(n => n.Path == _sourceFilePath);
                if (oldNode != null)
                {
                    _history.Nodes.Remove(oldNode);
                    // The refreshed node keeps name, path and zbr, takes the current time and the
                    // current working folder, and the newest time sorts it first.
                    var newNode = new HistoryNode
                    {
                        zbr = oldNode.zbr,
                        ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        ProjectName = oldNode.ProjectName,
                        Path = oldNode.Path,
                        //最后一次解压后的文件路径
                        Extract = _filePath
                    };
                    _history.Nodes.Add(newNode);
                    XmlHelper.SerializerFile(_history, _historyFilePath);
                }
            }
            catch(Exception ex)
            {
                LogManager.Instance.Error("OpenProject", ex.ToString());
                WaitHelper.Close();
                UIMessageDialog.ShowErrorDialog(this, "文件打开失败!", UIStyle.Red);
            }
            finally
            {
                WaitHelper.Close();
            }
           
        }

        /// <summary>
        /// Single-stage packages always read Configuration.xml from _filePath. Multi-stage ones
        /// read GlobalHelper.ConfigurationFileName from the folder passed in. An empty folder or
        /// file name yields a new, empty Configuration.
        /// </summary>
        private Configuration GetConfiguration(string filePath = "")
        {
            if (!GlobalHelper.IsMultiStageBid) filePath = _filePath;
            var configFileName = GlobalHelper.IsMultiStageBid ? GlobalHelper.ConfigurationFileName : "Configuration.xml";
            if (filePath.IsNull() || configFileName.IsNull()) return new Configuration();
            
            _configurationFilePath = Path.Combine(filePath, configFileName);
            return XmlHelper.DeserializeByPath<Configuration>(_configurationFilePath);
        }

        private FileDirectorys GetAttachment(string attachmentPath)
        {
            _attachmentFile = XmlHelper.DeserializeByPath<FileDirectorys>(attachmentPath);
            return _attachmentFile;
        }

        private void btn_service_Click(object sender, EventArgs e)
        {
            FormService form = new FormService();
            form.ShowDialog(this);
        }

        private void btn_portal_Click(object sender, EventArgs e)
        {
            Process.Start("https://www.portal.example");
        }

        private void btn_about_Click(object sender, EventArgs e)
        {
            var frm = new forms.FormAbout();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Close raises FormClosing, which asks for confirmation; ClearMemory runs afterwards even
        /// if the user cancelled.
        /// </summary>
        private void btn_exit_Click(object sender, EventArgs e)
        {
            Close();
            ClearMemory(sender, e);
        }

        /// <summary>
        /// Every way of closing the window, the exit button included, passes through this
        /// confirmation; answering no cancels the close.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!UIMessageDialog.ShowAskDialog(this, "确定退出本系统吗？", UIStyle.Blue))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Collects twice, waiting for finalizers in between, so objects released by finalizers are
        /// reclaimed too. On Windows NT it then trims the working set.
        /// </summary>
        public void ClearMemory(object sender, EventArgs e)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
            }
        }

        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        /// <summary>
        /// Closes the open view after confirmation: it releases the PDF document and the viewer
        /// form, trims memory and shows the history again. For multi-stage bids the stage dialog is
        /// reopened so another stage can be chosen.
        /// </summary>
        private void btn_close_Click(object sender, EventArgs e)
        {
            // Without an InfoFrm2 in centerPanel (the history cards, or nothing after a failed
            // open), no project is open. Otherwise the first control is the opened InfoFrm2.
            if (_history.Nodes.Count == 0)
                UIMessageDialog.ShowInfoDialog(this, "没有文件可供关闭！", this.Style);
            else if (!centerPanel.Controls.OfType<InfoFrm2>().Any())
                UIMessageDialog.ShowInfoDialog(this, "当前没有打开的项目！", this.Style);
            else
            {
                if (!UIMessageDialog.ShowAskDialog(this, "是否关闭本项目？", UIStyle.Blue))
                {
                    return;
                }
                // OpenProject clears the panel and adds only the InfoFrm2, so it is the first
                // control here.
                InfoFrm2 f = (InfoFrm2)centerPanel.Controls[0];
                // Only a view that created pdfFrm holds a PDF document to release.
                if (f != null && f?.pdfFrm != null)
                {
                    f.pdfFrm.PdfViewer.Document?.Dispose();
                    f.pdfFrm.PdfViewer.Document = null;
                    f.pdfFrm.Dispose();
                }
                ClearMemory(sender, e);
                LoadHistoryFrm();
                if (GlobalHelper.IsMultiStageBid && (_type == HistoryControl.FileType.FT_WJMTBWJ || _type == HistoryControl.FileType.FT_JMTBWJ))
                {
                    _stageForm = new StageForm(this, _sourceFilePath, _filePath, _fileName, _type);
                    _stageForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Copies the PDFs in the open view's working folder to a folder the user picks. Each copy
        /// is named from the current time, the source file name and a tender or bid suffix. The
        /// copied paths are then listed in the success message.
        /// </summary>
        private void btn_export_Click(object sender, EventArgs e)
        {
            if (_history.Nodes.Count == 0)
                UIMessageDialog.ShowInfoDialog(this, "没有文件可供导出！", this.Style);
            else if (!centerPanel.Controls.OfType<InfoFrm2>().Any())
                UIMessageDialog.ShowInfoDialog(this, "请先打开需要导出的文件！", this.Style);
            else
            {
                FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    var result = false;
                    var destFiles = string.Empty;
                    WaitHelper.Show("文件导出中，请稍候...");
                    InfoFrm2 f = (InfoFrm2)centerPanel.Controls[0];
                    if (f != null)
                    {
                        try
                        {
                            // The view's own working folder, which is searched for PDFs at its top
                            // level only.
                            string sourcePath = f._filePath;
                            string[] pdfFiles = Directory.GetFiles(sourcePath, "*.pdf");
                            if(pdfFiles != null && pdfFiles.Length > 0)
                            {
                                foreach (var pdfFile in pdfFiles)
                                {
                                    //合并标书，简单处理
                                    if(pdfFiles.Length > 1)
                                    {
                                        if(pdfFile.Contains("-招标文件"))
                                        {
                                            continue;
                                        }
                                    }

                                    var suffix = string.Empty;
                                    if (pdfFile.Contains("-招标文件")) suffix = "-招标文件";
                                    else if (pdfFile.Contains("-投标文件")) suffix = "-投标文件";
                                    // For a source "A.JMTBWJ" and a file containing "-投标文件", the
                                    // name is <yyyyMMddHHmmssfff>_A-投标文件.pdf; existing files are
                                    // overwritten.
                                    var destFile = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + Path.GetFileNameWithoutExtension(_sourceFilePath) + suffix + ".pdf";
                                    var destFilePath = Path.Combine(folderBrowserDialog.SelectedPath, destFile);
                                    File.Copy(pdfFile, destFilePath, true);
                                    destFiles += destFilePath + "\r\n";
                                }
                            }
                            // Reached also when the folder has no PDF, which then gives a success
                            // message with an empty list.
                            result = true;
                        }
                        catch(Exception)
                        {
                        }
                       
                    }
                    WaitHelper.Close();
                    // TrimEnd with '\r' and '\n' drops the line break after the last path.
                    if (!result) UIMessageDialog.ShowErrorDialog(this, "文件导出失败!", UIStyle.Red);
                    else UIMessageDialog.ShowInfoDialog(this, "文件导出成功，文件路径如下：\r\n" + destFiles.TrimEnd("\r\n".ToArray()), this.Style);
                }
            }
        }

        private void btn_instruction_Click(object sender, EventArgs e)
        {
            UIMessageDialog.ShowInfoDialog(this, "文档编写中...", this.Style);
        }

        /// <summary>
        /// Drops the open menu below the button; with the designer size (bottom 67, height 59) the
        /// y offset is 67 - 14 = 53.
        /// </summary>
        private void btn_open_Click(object sender, EventArgs e)
        {
            btn_open.ShowContextMenuStrip(uiContextMenuStrip1, new Point(0, btn_open.Bottom - btn_open.Height / 4));
        }

        /// <summary>
        /// The menu is closed first so it does not stay over the file dialog; each item's Name
        /// selects the dialog title and extension filter.
        /// </summary>
        private void uiContextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            uiContextMenuStrip1.Close();
            switch (e.ClickedItem.Name)
            {
                case "menuZBWJ":
                    //文件打开对话框
                    OpenFile("导入招标文件", "招标文件(*.ZBWJ)|*.ZBWJ");
                    break;
                case "menuTBWJ":
                    //文件打开对话框
                    OpenFile("导入投标文件", "投标文件(*.JMTBWJ;*.WJMTBWJ)|*.JMTBWJ;*.WJMTBWJ");
                    break;
                case "menuGCLQD":
                    //文件打开对话框
                    OpenFile("导入工程量清单", "工程量清单(*.18atb)|*.18atb");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Shows the shared dialog with the given title and filter and remembers the chosen folder
        /// for next time. Any exception from the dialog or from the open ends here with no message.
        /// </summary>
        private void OpenFile(string fileTitle, string fileFilter)
        {
            try
            {
                //设置此次默认目录为上一次对话框选择目录
                _openFileDialog.Title = fileTitle;
                _openFileDialog.Filter = fileFilter;
                if (_openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    _sourceFilePath = _openFileDialog.FileName;
                    _openFileDialog.InitialDirectory = Path.GetDirectoryName(_sourceFilePath);
                    DoOpenExternFile(_sourceFilePath);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens a package end to end. It picks the type from the extension and clears out an
        /// earlier open of the same path. Then it unpacks, converts or decrypts into a new working
        /// folder and reads the tender name (zbr). It opens the project when the type allows, and
        /// records the file as the newest history node.
        /// </summary>
        private void DoOpenExternFile(string sourceFilePath)
        {
            // Reset so the previous package's multi-stage flag cannot steer GetConfiguration for
            // this one.
            GlobalHelper.IsMultiStageBid = false;
            var fileExt = Path.GetExtension(sourceFilePath);
            _fileName = Path.GetFileNameWithoutExtension(sourceFilePath);
            // The extension is lowered, so ".ZBWJ" and ".zbwj" are treated alike.
            switch (fileExt.ToLower())
            {
                case ".zbwj":
                    _type = HistoryControl.FileType.FT_ZBWJ;
                    break;
                case ".jmtbwj":
                    _type = HistoryControl.FileType.FT_JMTBWJ;
                    break;
                case ".wjmtbwj":
                    _type = HistoryControl.FileType.FT_WJMTBWJ;
                    break;
                case ".18atb":
                    _type = HistoryControl.FileType.FT_GCLQD;
                    break;
                default:
                    _type = HistoryControl.FileType.FT_UNKNOWN;//默认打开类型未知
                    break;
            }
            // Stays true on every path except a single-stage .jmtbwj whose pieces did not all
            // decrypt.
            var isCADecryptOK = true;
            //关闭左右HistoryFrm布局,处理之前打开的文件
            var oldNode = _history?.Nodes?.Find(n => n.Path == sourceFilePath);
            if (oldNode != null)
            {
                // This cast to InfoFrm2 takes effect only when a document view is the first
                // control. When the history cards are showing, or the view never opened its PDF
                // page, no PDF is disposed.
                Control c = centerPanel.Controls[0];
                if (c != null && c is InfoFrm2 && (c as InfoFrm2).pdfFrm != null)
                {
                    var info = c as InfoFrm2;
                    info.pdfFrm.PdfViewer.Document?.Dispose();
                    info.pdfFrm.PdfViewer.Document = null;
                    info.pdfFrm.Dispose();
                }
                ClearMemory(null,null);

                // Deleting the previous extract folder keeps repeated opens of one file from
                // piling up working folders.
                if(!string.IsNullOrWhiteSpace(oldNode.Extract)) FileHelper.DeleteDir(oldNode.Extract);
                _history.Nodes.Remove(oldNode);
            }
            //获取作业文件目录
            _filePath = Path.Combine(PathHelper.AppTemporaryDir, Guid.NewGuid().ToString());
            if (!Directory.Exists(_filePath)) Directory.CreateDirectory(_filePath);
            
            var sms = new List<SummaryItem>();
            var zbr = string.Empty;
            // Tender package: 7z-extracted; StageInfo.xml marks it multi-stage, and the "zb"
            // summary of StageInfo or Configuration yields the ZB_PRJ_ZBR value.
            if (_type == HistoryControl.FileType.FT_ZBWJ)
            {
                WaitHelper.Show("文件解析中，请稍候...");
                var result = SevZipHelper.Un7Z(sourceFilePath, _filePath);
                WaitHelper.Close();
                if (!result)
                {
                    UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                    // A package that fails to extract is not recorded in the history.
                    return;
                }
                var stageInfoFilePath = Path.Combine(_filePath, "StageInfo.xml");
                GlobalHelper.IsMultiStageBid = File.Exists(stageInfoFilePath);
                if (GlobalHelper.IsMultiStageBid)
                {
                    GlobalHelper.StageInfo = XmlHelper.DeserializeByPath<StageInfo>(stageInfoFilePath);
                    sms = GlobalHelper.StageInfo.Summarys?.SummaryTitleList?.Find(m => m.Token == "zb")?.SummaryItemList?.FirstOrDefault()?.SummaryItemList;
                }
                else
                {
                    _configuration = GetConfiguration();
                    sms = _configuration.Summarys?.SummaryTitleList?.Find(m => m.Token == "zb")?.SummaryItemList?.FirstOrDefault()?.SummaryItemList;
                }
                zbr = sms?.FirstOrDefault(m => m.Token == "ZB_PRJ_ZBR")?.Value;
            }
            else if (_type == HistoryControl.FileType.FT_GCLQD)
            {
                WaitHelper.Show("文件解析中，请稍候...");
                var guidString = Guid.NewGuid().ToString();
                var fileName = guidString + ".18atb";
                var filePath = Path.Combine(_filePath, fileName);
                File.Copy(sourceFilePath, filePath, true);
                var fileName2 = guidString + ".pdf";
                var destPath = Path.Combine(_filePath, fileName2);
                var jingJiBiao = XmlHelper.DeserializeByPath<JingJiBiao>(filePath);
                if (jingJiBiao == null)
                {
                    WaitHelper.Close();
                    UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                    return;
                }
                XmlBillHelper.XmlToPdf(jingJiBiao);
                MergePdfHelper.MergePdfFiles(PathHelper.AppTempCopeDirByReport, destPath);
                WaitHelper.Close();
                zbr = jingJiBiao.TouBiaoXx.Zbr;
            }
            else if (_type == HistoryControl.FileType.FT_WJMTBWJ || _type == HistoryControl.FileType.FT_JMTBWJ)
            {
                WaitHelper.Show("文件解析中，请稍候...");
                var result = SevZipHelper.Un7Z(sourceFilePath, _filePath);
                WaitHelper.Close();
                if (!result)
                {
                    UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                    return;
                }
                var stageInfoFilePath = Path.Combine(_filePath, "StageInfo.xml");
                GlobalHelper.IsMultiStageBid = File.Exists(stageInfoFilePath);
                if (GlobalHelper.IsMultiStageBid)
                {
                    GlobalHelper.StageInfo = XmlHelper.DeserializeByPath<StageInfo>(stageInfoFilePath);
                    _stageForm = new StageForm(this, sourceFilePath, _filePath, _fileName, _type);
                    if (_isDoubleClickOpenMode)
                    {
                        _stageForm.ShowInTaskbar = true;
                    }
                    _stageForm.ShowDialog(this);
                    sms = GlobalHelper.StageInfo.Summarys?.SummaryTitleList?.Find(m => m.Token == "zb")?.SummaryItemList?.FirstOrDefault()?.SummaryItemList;
                }
                else
                {
                    if (fileExt.ToLower().Equals(".wjmtbwj"))
                    {
                        //直接文件名称最上层目录
                        TbFileCommonHandle(_filePath);
                    }
                    else if (fileExt.ToLower().Equals(".jmtbwj"))
                    {
                        var decrypted = DecryptTbFile(_filePath);
                        // Null means the user cancelled or no password was obtained; the history
                        // is left unchanged.
                        if (decrypted == null) return;
                        // A false result still merges the pieces and records the file, but the
                        // open at the end is skipped.
                        isCADecryptOK = decrypted.Value;
                        TbFileCommonHandle(_filePath);
                    }
                    _configuration = GetConfiguration();
                    sms = _configuration.Summarys?.SummaryTitleList?.Find(m => m.Token == "zb")?.SummaryItemList?.FirstOrDefault()?.SummaryItemList;
                }
                zbr = sms?.FirstOrDefault(m => m.Token == "ZB_PRJ_ZBR")?.Value;
            }
            
            // && binds tighter than ||: the project opens when (decryption succeeded and the
            // package is single-stage) or (it is a multi-stage tender). An unknown extension also
            // reaches OpenProject with the new, empty folder.
            if (isCADecryptOK && !GlobalHelper.IsMultiStageBid || GlobalHelper.IsMultiStageBid && _type == HistoryControl.FileType.FT_ZBWJ)
            {
                ///开始打开目标文件
                OpenProject(sourceFilePath, _filePath, null, _type,_filePath);
            }
            //判断历史是否存在该文件，并且将该文件置顶
            if (oldNode != null)
            {
                // Removing a node already removed above has no effect, since List.Remove just
                // returns false.
                _history.Nodes.Remove(oldNode);
            }
            // Appended last; LoadHistoryFrm sorts by ModifyTime, so this entry shows first the
            // next time the history is built.
            var newNode = new HistoryNode
            {
                zbr = zbr,
                ModifyTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                ProjectName = _fileName,
                //源文件
                Path = sourceFilePath,
                //最后一次解压后的文件路径
                Extract = _filePath
            };
            _history.Nodes.Add(newNode);
            XmlHelper.SerializerFile(_history, _historyFilePath);
        }

        /// <summary>
        /// Decrypts a sealed bid unpacked in the folder: the password comes from key.key by the
        /// way TbFile.xml's authType names, and each *.JMTBWJ piece is decrypted to a .zip beside
        /// it. Returns null when it stopped with its message, otherwise whether every piece
        /// decrypted; a piece that did not is shown as 解密失败！ too.
        /// </summary>
        public bool? DecryptTbFile(string filePath)
        {
            var isCADecryptOK = true;
            var keyFilePath = Path.Combine(filePath, "key.key");
            // The content of key.key is the encrypted key material handed to whichever decryption
            // route authType selects.
            var keyValue = FileHelper.Read(keyFilePath);
            string password = string.Empty;

            var tbSigns = Path.Combine(filePath, "TbFile.xml");
            var signs = XmlHelper.DeserializeByPath<Signs>(tbSigns);
            var authType = signs.SignList.Find(s => s.Token == "authType")?.Value;

            // A missing authType is handled the same way as e_Ca, by decrypting with the
            // certificate service. Any authType that matches none of the three
            // branches leaves the password empty, and it fails below.
            if (string.IsNullOrWhiteSpace(authType) || authType == AuthTypeEnum.e_Ca.GetDescription())
            {
                // If the certificate service cannot start, the history view is shown again and
                // null is returned.
                if (!AhCaService.Init())
                {
                    LoadHistoryFrm();
                    return null;
                }
                WaitHelper.Show("文件解密中，请稍候...");
                password = AhCaService.DecryptString(keyValue);
            }
            else if (authType == AuthTypeEnum.eqianbao.GetDescription())
            {
                // The key value is passed as the single digital envelope; the dialog's first
                // symmetric key supplies the password.
                var frm = new MobileFrm(2)
                {
                    DigitalEnvelopeList = new System.Collections.Generic.List<string>() { keyValue }
                };
                if (_isDoubleClickOpenMode)
                {
                    frm.ShowInTaskbar = true;
                }
                frm.ShowDialog(this);
                if (!frm.IsOK)
                {
                    LoadHistoryFrm();
                    return null;
                }
                password = frm.SymmetricKeys.FirstOrDefault()?.decryptStr;
            }
            else if (authType == AuthTypeEnum.eaxb.GetDescription())
            {
                // This route needs both the SignData value from TbFile.xml and the key value; the
                // dialog returns the plaintext as the password.
                var frm = new QUANETIX.FT.App.Forms.MobileFrm(4)
                {
                    EncCert4Axb = signs.SignList.Find(s => s.Token == "SignData")?.Value,
                    EncData4Axb = keyValue
                };
                if (_isDoubleClickOpenMode)
                {
                    frm.ShowInTaskbar = true;
                }
                frm.ShowDialog(this);
                if (!frm.IsOK)
                {
                    LoadHistoryFrm();
                    return null;
                }
                password = frm.Plaintext4Axb;
            }

            // The wait box may still be open from the e_Ca branch, so it is closed
            // before the error dialog is shown.
            if (string.IsNullOrWhiteSpace(password))
            {
                WaitHelper.Close();
                UIMessageDialog.ShowErrorDialog(this, "解密失败！", UIStyle.Red);
                return null;
            }
            LogManager.Instance.Info(authType + "解密成功");
            //找到所有文件类型文件
            WaitHelper.Show("文件解密中，请稍候...");
            var fileNames = Directory.GetFiles(filePath, "*.JMTBWJ");
            try
            {
                // Pieces are decrypted in parallel; each writes its own .zip, and the shared flag
                // is only ever set to false.
                Parallel.ForEach(fileNames, item =>
                {
                    using (FileStream fs = new FileStream(item, FileMode.Open, FileAccess.Read))
                    {
                        byte[] buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, (int)fs.Length);
                        // The AES key is the recovered password with "0" appended; a null result
                        // marks that piece failed and skips it while others continue.
                        byte[] decryptBytes = AesEncryptHelper.AESDecrypt(buffer, password + "0");
                        if (decryptBytes == null)
                        {
                            isCADecryptOK = false;
                            return;
                        }
                        var fileNameWithoutExt = Path.GetFileNameWithoutExtension(item);
                        //存为压缩文件
                        var newItem = filePath + "\\" + fileNameWithoutExt + ".zip";
                        using (FileStream newfs = new FileStream(newItem, FileMode.Create, FileAccess.ReadWrite))
                        {
                            newfs.Write(decryptBytes, 0, decryptBytes.Length);
                            newfs.Close();
                            newfs.Dispose();
                        }
                        fs.Close();
                        fs.Dispose();
                        buffer = null;
                        decryptBytes = null;
                        GC.Collect();
                    }
                });
            }
            catch (Exception)
            {
                // Any exception escaping Parallel.ForEach counts as a failed decryption.
                isCADecryptOK = false;
            }
            finally
            {
                WaitHelper.Close();
            }
            if (!isCADecryptOK) UIMessageDialog.ShowErrorDialog(this, "解密失败！", UIStyle.Red);
            return isCADecryptOK;
        }

        /// <summary>
        /// Concatenates every .zip in the folder, in the order Directory.GetFiles returns them,
        /// into merge.zip, then extracts that with 7z into unZip. On success it deletes all
        /// top-level files of the folder and copies unZip's top-level files up before removing
        /// unZip.
        /// </summary>
        public void TbFileCommonHandle(string filePath)
        {
            WaitHelper.Show("文件处理中，请稍候...");
            string[] zipFiles = Directory.GetFiles(filePath, "*.zip");
            string newFileName = filePath + "\\merge.zip";
            using (FileStream fs = new FileStream(newFileName, FileMode.Create, FileAccess.ReadWrite))
            {
                foreach (var item in zipFiles)
                {
                    using (FileStream partStream = new FileStream(item, FileMode.Open, FileAccess.Read))
                    {
                        try
                        {
                            long fileSize = partStream.Length;

                            // Pieces are copied 100 bytes at a time; a 250-byte piece is read as
                            // 100, 100 and 50.
                            byte[] buffer = new byte[100];

                            int bufferSize = buffer.Length;//缓冲区的大小

                            int beginPosition = 0;

                            int readSize = 0;
                            // The loop ends when the remaining size reaches zero or Read returns
                            // nothing.
                            while (fileSize > 0)
                            {
                                partStream.Position = beginPosition;
                                readSize = 0;
                                if (fileSize < bufferSize)
                                    readSize = partStream.Read(buffer, 0, Convert.ToInt32(fileSize));
                                else
                                    readSize = partStream.Read(buffer, 0, bufferSize);

                                if (readSize == 0)
                                {
                                    break;
                                }

                                beginPosition += readSize;
                                fileSize -= readSize;
                                fs.Write(buffer, 0, readSize);
                                // Keeps the window processing messages during long copies.
                                Application.DoEvents();
                            }
                            buffer = null;
                            partStream.Close();
                            partStream.Dispose();
                            GC.Collect();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                fs.Close();
                fs.Dispose();
            }
            GC.Collect();
            //开始解压
            if (System.IO.File.Exists(newFileName))
            {
                // Extraction goes to a subfolder so the pieces and merge.zip can be deleted
                // afterwards without touching the result.
                string unZipPath = filePath + "\\unZip";
                Directory.CreateDirectory(unZipPath);
                bool result = SevZipHelper.Un7Z(newFileName, unZipPath);
                if (result)
                {
                    DirectoryInfo dir = new DirectoryInfo(filePath);
                    // Only files at the folder's top level are deleted, which includes the pieces,
                    // merge.zip, key.key and TbFile.xml; subfolders stay.
                    FileInfo[] files = dir.GetFiles();
                    foreach (FileInfo fileInfo in files)
                    {
                        fileInfo.Delete();
                    }

                    // Only files directly in unZip are copied up; its subfolders are deleted with
                    // it below.
                    dir = new DirectoryInfo(unZipPath);
                    files = dir.GetFiles();
                    foreach (FileInfo fileInfo in files)
                    {
                        string file = filePath + "\\" + fileInfo.Name;
                        // CopyTo does not overwrite, which works because the folder's top-level
                        // files were just deleted.
                        fileInfo.CopyTo(file);
                    }
                    //删除unzip目录
                    dir.Delete(true);
                }
            }
            WaitHelper.Close();
        }

        private void lbWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.company.example");
        }
    }
}
