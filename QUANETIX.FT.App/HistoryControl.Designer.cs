namespace QUANETIX.FT.App
{
    partial class HistoryControl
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
            this.lbNumber = new QUANETIX.UI.UILabel();
            this.uiLinkLabelProjectName = new QUANETIX.UI.UILinkLabel();
            this.lbZbr = new QUANETIX.UI.UILabel();
            this.lbPath = new QUANETIX.UI.UILabel();
            this.btnDelete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbNumber
            // 
            this.lbNumber.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold);
            this.lbNumber.ForeColor = System.Drawing.Color.FromArgb(44, 155, 255);
            this.lbNumber.Location = new System.Drawing.Point(10, 14);
            this.lbNumber.Name = "lbNumber";
            this.lbNumber.Size = new System.Drawing.Size(60, 40);
            this.lbNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiLinkLabelProjectName
            // 
            this.uiLinkLabelProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.uiLinkLabelProjectName.AutoEllipsis = true;
            this.uiLinkLabelProjectName.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.uiLinkLabelProjectName.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.uiLinkLabelProjectName.Location = new System.Drawing.Point(80, 6);
            this.uiLinkLabelProjectName.Name = "uiLinkLabelProjectName";
            this.uiLinkLabelProjectName.Size = new System.Drawing.Size(580, 26);
            this.uiLinkLabelProjectName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.uiLinkLabelProjectName_LinkClicked);
            // 
            // lbZbr
            // 
            this.lbZbr.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbZbr.ForeColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.lbZbr.Location = new System.Drawing.Point(80, 34);
            this.lbZbr.Name = "lbZbr";
            this.lbZbr.Size = new System.Drawing.Size(240, 20);
            // 
            // lbPath
            // 
            this.lbPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPath.AutoEllipsis = true;
            this.lbPath.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbPath.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.lbPath.Location = new System.Drawing.Point(320, 34);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(340, 20);
            // 
            // btnDelete
            // 
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnDelete.Location = new System.Drawing.Point(670, 20);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(64, 30);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // HistoryControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lbNumber);
            this.Controls.Add(this.uiLinkLabelProjectName);
            this.Controls.Add(this.lbZbr);
            this.Controls.Add(this.lbPath);
            this.Controls.Add(this.btnDelete);
            this.Name = "HistoryControl";
            this.Size = new System.Drawing.Size(750, 70);
            this.ResumeLayout(false);
        }

        private QUANETIX.UI.UILabel lbNumber;
        public QUANETIX.UI.UILinkLabel uiLinkLabelProjectName;
        private QUANETIX.UI.UILabel lbZbr;
        private QUANETIX.UI.UILabel lbPath;
        private System.Windows.Forms.Button btnDelete;
    }
}
