/*
 * Builds a left-hand navigation tree for one opened file, then swaps a single content page into
 * the right-hand panel on each menu click. Load picks the tree's labels from the file type and,
 * for a multi-stage ZBWJ, from the shared GlobalHelper.StageInfo attachments. The click handler
 * later reads those labels back to choose between a ProjectInfoFrm and a PdfViewFrm. So Load must
 * run before any click: it fills _zbAttachmentList, which the click handler looks up. The extract
 * folder, configuration and file type given to the constructor are passed on to every page this
 * view creates.
 */
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace QUANETIX.FT.App
{
    public class InfoFrm2 : QUANETIX.UI.UIForm
    {

        /// <summary>
        /// 配置
        /// </summary>
        Configuration _configuration;
        /// <summary>
        /// 文件类型
        /// </summary>
        HistoryControl.FileType _fileType;

        /// <summary>
        /// Holds only the latest PDF page. Each non-info click replaces it, and the panel clear
        /// drops the earlier one from view.
        /// </summary>
        public PdfViewFrm pdfFrm;

        /// <summary>
        /// This is filled only in Load, for a multi-stage ZBWJ, and it is the same list object held
        /// by GlobalHelper.StageInfo. The click handler reads it only under the same two
        /// conditions.
        /// </summary>
        List<Attachment> _zbAttachmentList;

        /// <summary>
        /// A multicast delegate. Each info page subscribes its ParentDataChanged while it is in the
        /// panel, and every click calls all current subscribers.
        /// </summary>
        public Action<TreeNode, int> doinvokeParent;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Each InfoFrm2 keeps its own configuration and file type.
        /// </summary>
        public InfoFrm2(string path = "", Configuration configuration = null, HistoryControl.FileType type = HistoryControl.FileType.FT_UNKNOWN)
        {
            InitializeComponent();
            // The extract folder that every page reads from. Load shows an error when this folder
            // does not exist, which includes the empty default.
            _filePath = path;
            _configuration = configuration;
            _fileType = type;
        }
       
        //解压路径
        public string _filePath = string.Empty;

        /// <summary>
        /// 左侧导航窗口加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InfoFrm2_Load(object sender, EventArgs e)
        {
            // The error is shown, but the tree is still built.
            if (!Directory.Exists(_filePath)) UI.UIMessageDialog.ShowErrorDialog(this, "文件打开失败!", UI.UIStyle.Red);

            //创建TreeNode对象 
            TreeNode root = new TreeNode();
            List<TreeNode> treeNodes = new List<TreeNode>();
            // Each case builds the children first, then a root that holds them. The root's text
            // names the file kind.
            switch (_fileType)
            {
                case HistoryControl.FileType.FT_ZBWJ:
                    //多阶段  目前多阶段不会详创明细
                    if (GlobalHelper.IsMultiStageBid)
                    {
                        //按照预审清标报告以及2个详查报告排序
                        _zbAttachmentList = GlobalHelper.StageInfo.AttachmentsList.Find(a => a.Token == "ZB_PRJ_PZWJ").AttachmentList;
                        // The sort reorders the shared StageInfo list in place, and its order
                        // becomes the menu order.
                        _zbAttachmentList.Sort((x, y) => x.Token.CompareTo(y.Token));                        
                        // Each stage attachment gives one info child, in the sorted token order.
                        foreach (Attachment attachment in _zbAttachmentList)
                        {
                            //JD10--- 每个阶段，用jd替换
                            var stage = attachment.Token?.Replace("JD","")?.Trim();
                            // The label suffix is the token without "JD": "JD10" gives "招标基本信息10".
                            // The click handler rebuilds the token from this label, so the two
                            // must stay inverse.
                            treeNodes.Add(new TreeNode("招标基本信息" + stage));
                        }
                    }
                    else
                    {
                        treeNodes.Add(new TreeNode("招标基本信息"));
                    }
                    // This label has no "基本信息", so clicking it opens the PDF view.
                    treeNodes.Add(new TreeNode("招标文件"));
                    root = new TreeNode("招标文件", treeNodes.ToArray());
                    break;
                // Both bid file types get the same two children; the PDF view receives _fileType
                // to tell them apart.
                case HistoryControl.FileType.FT_WJMTBWJ:
                case HistoryControl.FileType.FT_JMTBWJ:
                    treeNodes.Add(new TreeNode("投标基本信息"));
                    treeNodes.Add(new TreeNode("投标文件"));
                    root = new TreeNode("投标文件", treeNodes.ToArray());
                    break;
                case HistoryControl.FileType.FT_GCLQD:
                    // The only child of the bill root, and it opens the PDF view.
                    treeNodes.Add(new TreeNode("工程量清单文件"));
                    root = new TreeNode("工程量清单", treeNodes.ToArray());
                    break;
                // An unknown type adds an empty root with no children.
                default:break;
            }
            
            //根节点设置图标索引
            root.ImageIndex = 0;

            // Exactly one root is added, so the loop below visits that root and its direct
            // children only.
            this.uiNavMenu1.Nodes.Add(root);


            foreach (TreeNode rootNode in this.uiNavMenu1.Nodes)
            {
                // A tip is set only on nodes with a Name. TreeNode(text) leaves Name empty.
                if (!string.IsNullOrWhiteSpace(rootNode.Name))
                {
                    //一级菜单
                    this.uiNavMenu1.SetNodeTipsText(rootNode, "√");
                }

                foreach (TreeNode childNode in rootNode.Nodes)
                {
                    if(!string.IsNullOrWhiteSpace(childNode.Name))
                    {
                        this.uiNavMenu1.SetNodeTipsText(childNode, "√");
                    }
                }


               
            }
            this.uiNavMenu1.SelectFirst();


        }

        /// <summary>
        /// 导航菜单点击
        /// </summary>
        /// <param name="node">点击的节点</param>
        /// <param name="item">菜单项</param>
        /// <param name="pageIndex">页面索引</param>
        private void uiNavMenu1_MenuItemClick(TreeNode node, QUANETIX.UI.NavMenuItem item, int pageIndex)
        {
            
            //判断如果是一级菜单则退出
            if (node?.Level == 0) return;

            // Only one page is shown at a time; the previous page is cleared before the new one is
            // added.
            if (this.uiPanel1 != null)
            {
                // The info pages cleared away are no longer called on later clicks.
                foreach (var page in this.uiPanel1.Controls.OfType<ProjectInfoFrm>()) doinvokeParent -= page.ParentDataChanged;
                // Clearing the panel removes the old page from view. Its pdfFrm reference stays
                // set until the next PDF click.
                this.uiPanel1.Controls.Clear();
            }

            // The page choice rests on the label text built in InfoFrm2_Load: any label containing
            // "基本信息" opens the info page, all others the PDF view.
            if (node.Text.Contains("基本信息"))
            {
                // 读取项目配置文件
                // 开启多阶段
                if (GlobalHelper.IsMultiStageBid && _fileType == HistoryControl.FileType.FT_ZBWJ)
                {
                    // This reverses the label: "招标基本信息10" gives "JD10". The matching attachment
                    // value is a path relative to the extract folder.
                    string jdToken = "JD" + node.Text.Replace("招标基本信息", "")?.Trim();
                    // Takes the first attachment whose token matches. Its Value is the stage's
                    // configuration path, relative to the extract folder.
                    string sourcePath = _zbAttachmentList.Find(a => a.Token == jdToken).Value;

                    // Path.Combine returns sourcePath unchanged when it is already rooted, so an
                    // absolute Value bypasses the extract folder.
                    string dest = Path.Combine(_filePath, sourcePath);
                    // This replaces this view's configuration, so later PDF pages also use the
                    // chosen stage's configuration.
                    _configuration = XmlHelper.DeserializeByPath<Configuration>(dest);
                }
                
                // Bundles the folder and the configuration in effect now. After a stage switch
                // above, that is the stage's configuration.
                ConfData data = new ConfData();
                data.FilePath = this._filePath;
                data.Configuration = _configuration;
                // TopLevel false is what lets a form be hosted as a child control inside the
                // panel.
                ProjectInfoFrm projectInfoFrm = new ProjectInfoFrm(data, _fileType)
                {
                    TopLevel = false,
                    Location = new System.Drawing.Point(0, 0),
                    Dock = DockStyle.Fill
                };


                if (this.uiPanel1 != null)
                    this.uiPanel1.Controls.Add(projectInfoFrm);

                // Subscribed here and removed at the next click's clear, so at most the page on
                // screen is called.
                doinvokeParent += projectInfoFrm.ParentDataChanged;

                projectInfoFrm.Show();

            }
            else
            {
                // Uses _configuration as it stands, which may be a stage configuration loaded by
                // an earlier info click.
                PdfViewData pdfViewData = new PdfViewData() { FilePath = this._filePath, Configuration = _configuration, FileType = _fileType };

                pdfFrm = new PdfViewFrm(pdfViewData)
                {
                    TopLevel = false,
                    Location = new System.Drawing.Point(0, 0),
                    Dock = DockStyle.Fill
                };

                // Unlike the info page, the PDF page is shown before it is added to the panel, and
                // it is never subscribed to doinvokeParent.
                pdfFrm.Show();
                if (this.uiPanel1 != null)
                    this.uiPanel1.Controls.Add(pdfFrm);
            }

            // Handlers run after the page is added, so a new info page already receives this
            // click's node and pageIndex.
            if (null != doinvokeParent)
            {
                // Passes the clicked node and the menu's pageIndex to every subscriber. Only the
                // current info page can be among them.
                doinvokeParent(node, pageIndex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoFrm2));
            this.uiNavMenu1 = new QUANETIX.UI.UINavMenu();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.uiPanel1 = new QUANETIX.UI.UIPanel();
            this.SuspendLayout();
            // 
            // uiNavMenu1
            // 
            this.uiNavMenu1.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.uiNavMenu1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uiNavMenu1.Dock = System.Windows.Forms.DockStyle.Left;
            this.uiNavMenu1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.uiNavMenu1.FillColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.uiNavMenu1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiNavMenu1.ForeColor = System.Drawing.Color.FromArgb(48, 48, 48);
            this.uiNavMenu1.FullRowSelect = true;
            this.uiNavMenu1.HoverColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.uiNavMenu1.ImageIndex = 0;
            this.uiNavMenu1.ImageList = this.imageList1;
            this.uiNavMenu1.ItemHeight = 50;
            this.uiNavMenu1.Location = new System.Drawing.Point(0, 0);
            this.uiNavMenu1.MenuStyle = QUANETIX.UI.UIMenuStyle.Custom;
            this.uiNavMenu1.Name = "uiNavMenu1";
            this.uiNavMenu1.SelectedColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.uiNavMenu1.SelectedImageIndex = 0;
            this.uiNavMenu1.ShowLines = false;
            this.uiNavMenu1.ShowOneNode = true;
            this.uiNavMenu1.ShowTips = true;
            this.uiNavMenu1.Size = new System.Drawing.Size(267, 450);
            this.uiNavMenu1.Style = QUANETIX.UI.UIStyle.Custom;
            this.uiNavMenu1.TabIndex = 0;
            this.uiNavMenu1.TipsColor = System.Drawing.Color.FromArgb(44, 155, 255);
            this.uiNavMenu1.MenuItemClick += new QUANETIX.UI.UINavMenu.OnMenuItemClick(this.uiNavMenu1_MenuItemClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "file");
            // 
            // uiPanel1
            // 
            this.uiPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uiPanel1.FillColor = System.Drawing.Color.Transparent;
            this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPanel1.Location = new System.Drawing.Point(267, 0);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.RadiusSides = QUANETIX.UI.UICornerRadiusSides.None;
            this.uiPanel1.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.uiPanel1.Size = new System.Drawing.Size(533, 450);
            this.uiPanel1.Style = QUANETIX.UI.UIStyle.Custom;
            this.uiPanel1.TabIndex = 1;
            this.uiPanel1.Text = null;
            // 
            // InfoFrm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.uiPanel1);
            this.Controls.Add(this.uiNavMenu1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoFrm2";
            this.Padding = new System.Windows.Forms.Padding(0);
            this.ShowRadius = false;
            this.ShowRect = false;
            this.ShowTitle = false;
            this.Style = QUANETIX.UI.UIStyle.Custom;
            this.Text = "InfoFrm2";
            this.Load += new System.EventHandler(this.InfoFrm2_Load);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The tree Load fills. Its MenuItemClick is wired to the click handler above.
        /// </summary>
        private QUANETIX.UI.UINavMenu uiNavMenu1;
        /// <summary>
        /// The host for the single current page, docked to fill the space right of the menu.
        /// </summary>
        private QUANETIX.UI.UIPanel uiPanel1;
        private ImageList imageList1;
    }
}
