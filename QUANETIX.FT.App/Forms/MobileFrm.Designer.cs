namespace QUANETIX.FT.App.Forms
{
    partial class MobileFrm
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
            this.lbState = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbState
            // 
            this.lbState.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lbState.Location = new System.Drawing.Point(20, 20);
            this.lbState.Name = "lbState";
            this.lbState.Size = new System.Drawing.Size(380, 80);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(320, 110);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MobileFrm
            // 
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(420, 155);
            this.Controls.Add(this.lbState);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MobileFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.MobileFrm_Shown);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbState;
        private System.Windows.Forms.Button btnClose;
    }
}
