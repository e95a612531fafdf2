namespace QUANETIX.FT.App.Forms
{
    partial class PdfViewFrm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PdfViewer.Document?.Dispose();
                PdfViewer.Document = null;
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PdfViewer = new PdfiumViewer.PdfViewer();
            this.lbMessage = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // PdfViewer
            // 
            this.PdfViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PdfViewer.Name = "PdfViewer";
            // 
            // lbMessage
            // 
            this.lbMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbMessage.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lbMessage.ForeColor = System.Drawing.Color.Red;
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(800, 40);
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbMessage.Visible = false;
            // 
            // PdfViewFrm
            // 
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.PdfViewer);
            this.Controls.Add(this.lbMessage);
            this.Name = "PdfViewFrm";
            this.Style = QUANETIX.UI.UIStyle.Custom;
            this.Text = "PDF";
            this.ResumeLayout(false);
        }

        public PdfiumViewer.PdfViewer PdfViewer;
        private System.Windows.Forms.Label lbMessage;
    }
}
