namespace QUANETIX.FT.App.Forms
{
    partial class FormService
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
            this.lbHotlines = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbHotlines
            // 
            this.lbHotlines.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lbHotlines.Location = new System.Drawing.Point(20, 20);
            this.lbHotlines.Name = "lbHotlines";
            this.lbHotlines.Size = new System.Drawing.Size(360, 110);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(300, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 30);
            this.btnOK.Text = "确定";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormService
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(400, 185);
            this.Controls.Add(this.lbHotlines);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormService";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "客服";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbHotlines;
        private System.Windows.Forms.Button btnOK;
    }
}
