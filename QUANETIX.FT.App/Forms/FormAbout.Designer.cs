namespace QUANETIX.FT.App.forms
{
    partial class FormAbout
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
            this.lbName = new System.Windows.Forms.Label();
            this.lbVersion = new System.Windows.Forms.Label();
            this.lbCompany = new System.Windows.Forms.Label();
            this.lbWebsite = new System.Windows.Forms.LinkLabel();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Bold);
            this.lbName.Location = new System.Drawing.Point(20, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(360, 32);
            // 
            // lbVersion
            // 
            this.lbVersion.Location = new System.Drawing.Point(20, 62);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new System.Drawing.Size(360, 24);
            // 
            // lbCompany
            // 
            this.lbCompany.Location = new System.Drawing.Point(20, 90);
            this.lbCompany.Name = "lbCompany";
            this.lbCompany.Size = new System.Drawing.Size(360, 24);
            // 
            // lbWebsite
            // 
            this.lbWebsite.Location = new System.Drawing.Point(20, 118);
            this.lbWebsite.Name = "lbWebsite";
            this.lbWebsite.Size = new System.Drawing.Size(360, 24);
            this.lbWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbWebsite_LinkClicked);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(300, 155);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 30);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbVersion);
            this.Controls.Add(this.lbCompany);
            this.Controls.Add(this.lbWebsite);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "关于";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label lbVersion;
        private System.Windows.Forms.Label lbCompany;
        private System.Windows.Forms.LinkLabel lbWebsite;
        private System.Windows.Forms.Button btnOK;
    }
}
