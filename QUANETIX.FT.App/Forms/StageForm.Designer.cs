namespace QUANETIX.FT.App.Forms
{
    partial class StageForm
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.lstStages = new System.Windows.Forms.ListBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(20, 15);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(440, 28);
            // 
            // lstStages
            // 
            this.lstStages.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lstStages.ItemHeight = 24;
            this.lstStages.Location = new System.Drawing.Point(20, 50);
            this.lstStages.Name = "lstStages";
            this.lstStages.Size = new System.Drawing.Size(440, 196);
            this.lstStages.DoubleClick += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(380, 260);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(80, 30);
            this.btnOpen.Text = "打开";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // StageForm
            // 
            this.AcceptButton = this.btnOpen;
            this.ClientSize = new System.Drawing.Size(480, 305);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lstStages);
            this.Controls.Add(this.btnOpen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择阶段";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.ListBox lstStages;
        private System.Windows.Forms.Button btnOpen;
    }
}
