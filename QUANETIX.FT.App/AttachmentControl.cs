using System;
using System.Windows.Forms;
using QUANETIX.BT.Framework;

namespace QUANETIX.FT.App
{
    /// <summary>
    /// The 唱标附件 row: its label, the stored file name, and 上传 / 下载 / 删除, each raising
    /// AttachmentHandle with the chosen path; the owner does the file work.
    /// </summary>
    public partial class AttachmentControl : UserControl
    {
        public delegate void AttachmentHandleEventHandler(object sender, EventArgs e, AttachmentEventEnum eventType, string filePath);

        public event AttachmentHandleEventHandler AttachmentHandle;

        public AttachmentControl(SummaryItem item)
        {
            InitializeComponent();
            lbName.Text = string.IsNullOrWhiteSpace(item.DisplayName) ? item.Text : item.DisplayName;
            uiTextBox.Name = item.Token;
            uiTextBox.Text = item.Value;
            if (!string.IsNullOrWhiteSpace(item.Tips)) toolTip.SetToolTip(uiTextBox, item.Tips);
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Title = "上传" + lbName.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    AttachmentHandle?.Invoke(this, e, AttachmentEventEnum.Upload, dialog.FileName);
            }
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Title = "下载" + lbName.Text, FileName = uiTextBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    AttachmentHandle?.Invoke(this, e, AttachmentEventEnum.Download, dialog.FileName);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            AttachmentHandle?.Invoke(this, e, AttachmentEventEnum.Delete, uiTextBox.Text);
        }
    }
}
