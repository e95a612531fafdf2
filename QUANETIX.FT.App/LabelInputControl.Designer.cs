namespace QUANETIX.FT.App
{
    partial class LabelInputControl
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
            this.lbName = new QUANETIX.UI.UILabel();
            this.lbRequired = new QUANETIX.UI.UILabel();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lbName
            // 
            this.lbName.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.lbName.Location = new System.Drawing.Point(10, 8);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(200, 24);
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRequired
            // 
            this.lbRequired.ForeColor = System.Drawing.Color.Red;
            this.lbRequired.Location = new System.Drawing.Point(212, 8);
            this.lbRequired.Name = "lbRequired";
            this.lbRequired.Size = new System.Drawing.Size(14, 24);
            this.lbRequired.Text = "*";
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Font = new System.Drawing.Font("微软雅黑", 10.5F);
            this.txtValue.Location = new System.Drawing.Point(230, 6);
            this.txtValue.Size = new System.Drawing.Size(500, 28);
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // LabelInputControl
            // 
            this.Controls.Add(this.lbName);
            this.Controls.Add(this.lbRequired);
            this.Controls.Add(this.txtValue);
            this.MinimumSize = new System.Drawing.Size(0, 40);
            this.Name = "LabelInputControl";
            this.Size = new System.Drawing.Size(750, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private QUANETIX.UI.UILabel lbName;
        private QUANETIX.UI.UILabel lbRequired;
        public System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
