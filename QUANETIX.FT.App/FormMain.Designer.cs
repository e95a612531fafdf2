namespace QUANETIX.FT.App
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.uiPanel1 = new QUANETIX.UI.UIPanel();
            this.btn_service = new QUANETIX.UI.UIImageButton();
            this.btn_instruction = new QUANETIX.UI.UIImageButton();
            this.btn_portal = new QUANETIX.UI.UIImageButton();
            this.btn_exit = new QUANETIX.UI.UIImageButton();
            this.btn_about = new QUANETIX.UI.UIImageButton();
            this.btn_close = new QUANETIX.UI.UIImageButton();
            this.btn_export = new QUANETIX.UI.UIImageButton();
            this.btn_open = new QUANETIX.UI.UIImageButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.uiContextMenuStrip1 = new QUANETIX.UI.UIContextMenuStrip();
            this.menuZBWJ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTBWJ = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGCLQD = new System.Windows.Forms.ToolStripMenuItem();
            this.footerPanel = new QUANETIX.UI.UIPanel();
            this.lbVersion = new QUANETIX.UI.UILabel();
            this.lbWebsite = new QUANETIX.UI.UILinkLabel();
            this.centerPanel = new QUANETIX.UI.UIPanel();
            this.uiPagination1 = new QUANETIX.UI.UIPagination();
            this.uiPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btn_service)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_instruction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_portal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_about)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_export)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_open)).BeginInit();
            this.uiContextMenuStrip1.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.centerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanel1
            // 
            this.uiPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.uiPanel1.Controls.Add(this.btn_service);
            this.uiPanel1.Controls.Add(this.btn_instruction);
            this.uiPanel1.Controls.Add(this.btn_portal);
            this.uiPanel1.Controls.Add(this.btn_exit);
            this.uiPanel1.Controls.Add(this.btn_about);
            this.uiPanel1.Controls.Add(this.btn_close);
            this.uiPanel1.Controls.Add(this.btn_export);
            this.uiPanel1.Controls.Add(this.btn_open);
            this.uiPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.uiPanel1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.uiPanel1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPanel1.Location = new System.Drawing.Point(0, 33);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPanel1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.RadiusSides = QUANETIX.UI.UICornerRadiusSides.None;
            this.uiPanel1.RectSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Top | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.uiPanel1.Size = new System.Drawing.Size(1436, 74);
            this.uiPanel1.Style = QUANETIX.UI.UIStyle.Custom;
            this.uiPanel1.TabIndex = 6;
            this.uiPanel1.Text = null;
            // 
            // btn_service
            // 
            this.btn_service.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_service.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_service.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_service.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_service.Image = global::QUANETIX.FT.App.Properties.Resources.客服;
            this.btn_service.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_service.Location = new System.Drawing.Point(1181, 8);
            this.btn_service.Name = "btn_service";
            this.btn_service.Size = new System.Drawing.Size(77, 59);
            this.btn_service.TabIndex = 32;
            this.btn_service.TabStop = false;
            this.btn_service.Text = "客服";
            this.btn_service.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_service.Visible = false;
            this.btn_service.Click += new System.EventHandler(this.btn_service_Click);
            // 
            // btn_instruction
            // 
            this.btn_instruction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_instruction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_instruction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_instruction.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_instruction.Image = global::QUANETIX.FT.App.Properties.Resources.操作;
            this.btn_instruction.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_instruction.Location = new System.Drawing.Point(1264, 8);
            this.btn_instruction.Name = "btn_instruction";
            this.btn_instruction.Size = new System.Drawing.Size(77, 59);
            this.btn_instruction.TabIndex = 31;
            this.btn_instruction.TabStop = false;
            this.btn_instruction.Text = "操作说明";
            this.btn_instruction.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_instruction.Visible = false;
            this.btn_instruction.Click += new System.EventHandler(this.btn_instruction_Click);
            // 
            // btn_portal
            // 
            this.btn_portal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_portal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_portal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_portal.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.btn_portal.Image = global::QUANETIX.FT.App.Properties.Resources.门户;
            this.btn_portal.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_portal.Location = new System.Drawing.Point(1347, 8);
            this.btn_portal.Name = "btn_portal";
            this.btn_portal.Size = new System.Drawing.Size(77, 59);
            this.btn_portal.TabIndex = 30;
            this.btn_portal.TabStop = false;
            this.btn_portal.Text = "门户";
            this.btn_portal.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btn_portal.Visible = false;
            this.btn_portal.Click += new System.EventHandler(this.btn_portal_Click);
            // 
            // btn_exit
            // 
            this.btn_exit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_exit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_exit.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.btn_exit.ImageOffset = new System.Drawing.Point(38, 5);
            this.btn_exit.Location = new System.Drawing.Point(352, 8);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(77, 59);
            this.btn_exit.TabIndex = 25;
            this.btn_exit.TabStop = false;
            this.btn_exit.Text = "退出";
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // btn_about
            // 
            this.btn_about.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_about.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_about.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.btn_about.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_about.Location = new System.Drawing.Point(265, 8);
            this.btn_about.Name = "btn_about";
            this.btn_about.Size = new System.Drawing.Size(77, 59);
            this.btn_about.TabIndex = 24;
            this.btn_about.TabStop = false;
            this.btn_about.Text = "关于";
            this.btn_about.Click += new System.EventHandler(this.btn_about_Click);
            // 
            // btn_close
            // 
            this.btn_close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_close.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.btn_close.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_close.Location = new System.Drawing.Point(178, 8);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(77, 59);
            this.btn_close.TabIndex = 21;
            this.btn_close.TabStop = false;
            this.btn_close.Text = "关闭";
            this.btn_close.Click += new System.EventHandler(this.btn_close_Click);
            // 
            // btn_export
            // 
            this.btn_export.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_export.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_export.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold);
            this.btn_export.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_export.Location = new System.Drawing.Point(91, 8);
            this.btn_export.Name = "btn_export";
            this.btn_export.Size = new System.Drawing.Size(77, 59);
            this.btn_export.TabIndex = 20;
            this.btn_export.TabStop = false;
            this.btn_export.Text = "文件导出";
            this.btn_export.Click += new System.EventHandler(this.btn_export_Click);
            // 
            // btn_open
            // 
            this.btn_open.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(250)))), ((int)(((byte)(251)))));
            this.btn_open.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_open.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_open.ImageOffset = new System.Drawing.Point(24, 5);
            this.btn_open.Location = new System.Drawing.Point(4, 8);
            this.btn_open.Name = "btn_open";
            this.btn_open.Size = new System.Drawing.Size(77, 59);
            this.btn_open.TabIndex = 6;
            this.btn_open.TabStop = false;
            this.btn_open.Text = "打开";
            this.btn_open.Click += new System.EventHandler(this.btn_open_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "打开.png");
            this.imageList1.Images.SetKeyName(1, "清单.png");
            this.imageList1.Images.SetKeyName(2, "文件.png");
            // 
            // uiContextMenuStrip1
            // 
            this.uiContextMenuStrip1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uiContextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZBWJ,
            this.menuTBWJ,
            this.menuGCLQD});
            this.uiContextMenuStrip1.Name = "uiContextMenuStrip1";
            this.uiContextMenuStrip1.Size = new System.Drawing.Size(137, 70);
            this.uiContextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.uiContextMenuStrip1_ItemClicked);
            // 
            // menuZBWJ
            // 
            this.menuZBWJ.Image = global::QUANETIX.FT.App.Properties.Resources.招标;
            this.menuZBWJ.Name = "menuZBWJ";
            this.menuZBWJ.Size = new System.Drawing.Size(136, 22);
            this.menuZBWJ.Text = "招标文件";
            // 
            // menuTBWJ
            // 
            this.menuTBWJ.Image = global::QUANETIX.FT.App.Properties.Resources.投标;
            this.menuTBWJ.Name = "menuTBWJ";
            this.menuTBWJ.Size = new System.Drawing.Size(136, 22);
            this.menuTBWJ.Text = "投标文件";
            // 
            // menuGCLQD
            // 
            this.menuGCLQD.Image = global::QUANETIX.FT.App.Properties.Resources.工程量清单;
            this.menuGCLQD.Name = "menuGCLQD";
            this.menuGCLQD.Size = new System.Drawing.Size(136, 22);
            this.menuGCLQD.Text = "工程量清单";
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.lbVersion);
            this.footerPanel.Controls.Add(this.lbWebsite);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.footerPanel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.footerPanel.Location = new System.Drawing.Point(0, 798);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.footerPanel.MinimumSize = new System.Drawing.Size(1, 1);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.RadiusSides = QUANETIX.UI.UICornerRadiusSides.None;
            this.footerPanel.RectColor = System.Drawing.Color.Silver;
            this.footerPanel.Size = new System.Drawing.Size(1436, 34);
            this.footerPanel.Style = QUANETIX.UI.UIStyle.Custom;
            this.footerPanel.TabIndex = 8;
            this.footerPanel.Text = null;
            // 
            // lbVersion
            // 
            this.lbVersion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbVersion.BackColor = System.Drawing.Color.Transparent;
            this.lbVersion.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbVersion.Location = new System.Drawing.Point(1322, 6);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(109, 23);
            this.lbVersion.Style = QUANETIX.UI.UIStyle.Custom;
            this.lbVersion.TabIndex = 3;
            this.lbVersion.Text = "0.0.0.0";
            this.lbVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbWebsite
            // 
            this.lbWebsite.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(155)))), ((int)(((byte)(40)))));
            this.lbWebsite.BackColor = System.Drawing.Color.Transparent;
            this.lbWebsite.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbWebsite.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lbWebsite.LinkBehavior = System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.lbWebsite.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(48)))), ((int)(((byte)(48)))));
            this.lbWebsite.Location = new System.Drawing.Point(3, 6);
            this.lbWebsite.Name = "lbWebsite";
            this.lbWebsite.Size = new System.Drawing.Size(293, 23);
            this.lbWebsite.Style = QUANETIX.UI.UIStyle.Custom;
            this.lbWebsite.TabIndex = 2;
            this.lbWebsite.TabStop = true;
            this.lbWebsite.Text = "示例公司";
            this.lbWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbWebsite.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.lbWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbWebsite_LinkClicked);
            // 
            // centerPanel
            // 
            this.centerPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.centerPanel.Controls.Add(this.uiPagination1);
            this.centerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.centerPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.centerPanel.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.centerPanel.Location = new System.Drawing.Point(0, 107);
            this.centerPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.centerPanel.MinimumSize = new System.Drawing.Size(1, 1);
            this.centerPanel.Name = "centerPanel";
            this.centerPanel.RadiusSides = QUANETIX.UI.UICornerRadiusSides.None;
            this.centerPanel.RectColor = System.Drawing.Color.Transparent;
            this.centerPanel.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom;
            this.centerPanel.Size = new System.Drawing.Size(1436, 691);
            this.centerPanel.Style = QUANETIX.UI.UIStyle.Custom;
            this.centerPanel.TabIndex = 9;
            this.centerPanel.Text = null;
            // 
            // uiPagination1
            // 
            this.uiPagination1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPagination1.AutoScroll = true;
            this.uiPagination1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
            this.uiPagination1.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiPagination1.Location = new System.Drawing.Point(981, 636);
            this.uiPagination1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.uiPagination1.MinimumSize = new System.Drawing.Size(1, 1);
            this.uiPagination1.Name = "uiPagination1";
            this.uiPagination1.PagerCount = 5;
            this.uiPagination1.PageSize = 10;
            this.uiPagination1.RectSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.None;
            this.uiPagination1.Size = new System.Drawing.Size(455, 55);
            this.uiPagination1.Style = QUANETIX.UI.UIStyle.Custom;
            this.uiPagination1.TabIndex = 4;
            this.uiPagination1.Text = "uiPagination1";
            this.uiPagination1.TotalCount = 0;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1436, 832);
            this.Controls.Add(this.centerPanel);
            this.Controls.Add(this.footerPanel);
            this.Controls.Add(this.uiPanel1);
            this.Icon = global::QUANETIX.FT.App.Properties.Resources.logo;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FormMain";
            this.Padding = new System.Windows.Forms.Padding(0, 33, 0, 0);
            this.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(155)))), ((int)(((byte)(255)))));
            this.ShowIcon = true;
            this.ShowRadius = false;
            this.ShowShadow = true;
            this.Style = QUANETIX.UI.UIStyle.Custom;
            this.Text = "招采文件查看工具";
            this.TitleColor = System.Drawing.Color.White;
            this.TitleForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.uiPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btn_service)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_instruction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_portal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_about)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_close)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_export)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btn_open)).EndInit();
            this.uiContextMenuStrip1.ResumeLayout(false);
            this.footerPanel.ResumeLayout(false);
            this.centerPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private QUANETIX.UI.UIPanel uiPanel1;
        private QUANETIX.UI.UIImageButton btn_service;
        private QUANETIX.UI.UIImageButton btn_instruction;
        private QUANETIX.UI.UIImageButton btn_portal;
        private QUANETIX.UI.UIImageButton btn_exit;
        private QUANETIX.UI.UIImageButton btn_about;
        private QUANETIX.UI.UIImageButton btn_close;
        private QUANETIX.UI.UIImageButton btn_export;
        private QUANETIX.UI.UIImageButton btn_open;
        private System.Windows.Forms.ImageList imageList1;
        private QUANETIX.UI.UIContextMenuStrip uiContextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem menuZBWJ;
        private System.Windows.Forms.ToolStripMenuItem menuTBWJ;
        private System.Windows.Forms.ToolStripMenuItem menuGCLQD;
        private QUANETIX.UI.UIPanel footerPanel;
        private QUANETIX.UI.UIPanel centerPanel;
        private QUANETIX.UI.UIPagination uiPagination1;
        private QUANETIX.UI.UILinkLabel lbWebsite;
        private QUANETIX.UI.UILabel lbVersion;
    }
}
