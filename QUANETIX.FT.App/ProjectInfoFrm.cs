/*
 * Shows a project's information as rows of label-and-input controls built from the configuration's
 * summary data. The constructor reads the configuration, attachments and storage folder. InitData
 * then fills zbPanel with read-only rows and stores the other item list in GlobalHelper.TbItems.
 * ParentDataChanged, called with a page index, later rebuilds tbPanel from that shared list. For
 * two file types it adds an attachment row whose upload, download and delete events
 * AttachmentHandle serves by copying files into or out of the storage folder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QUANETIX.BT.Framework;
using QUANETIX.BT.Common;
using System.IO;
using QUANETIX.UI;

namespace QUANETIX.FT.App
{
    public partial class ProjectInfoFrm : UIPage
    {
        public Configuration _configuration;
        /// <summary>
        /// Attachments of the loaded configuration; AttachmentHandle writes stored file names into
        /// these entries, so changes land in the configuration itself.
        /// </summary>
        List<Attachment> _attachmentList;

        /// <summary>
        /// 文件类型
        /// </summary>
        HistoryControl.FileType _fileType;
        public ProjectInfoFrm(ConfData confData, HistoryControl.FileType fileType)
        {
            InitializeComponent();
            // Each page keeps its own configuration, attachment list, path and file type.
            _configuration = confData?.Configuration;
            _attachmentList = _configuration?.Attachments?.AttachmentList;
            _filePath = confData?.FilePath;
            _fileType = fileType;
            InitData();
        }
        /// <summary>
        /// Folder holding attachment files; the constructor replaces this empty value with
        /// confData's FilePath, which is null when confData is null.
        /// </summary>
        string _filePath = string.Empty;

        private void InitData()
        {
            // With no configuration both panels stay empty and GlobalHelper keeps whatever item
            // lists it held before.
            if (_configuration == null) return;
            var summaryTitleList = _configuration.Summarys.SummaryTitleList;

            this.zbPanel.Controls.Clear();
            // Expects a summary title with token "zb" whose first entry holds the rows to show.
            var zblist = summaryTitleList.Where(m => m.Token == "zb")?.FirstOrDefault();
            GlobalHelper.ZbItems = zblist.SummaryItemList[0]?.SummaryItemList;
            // Controls docked Top stack so the last one added sits highest, as headerPanel, added
            // last in the designer, sits at y 0 above zbPanel; adding in reverse therefore shows
            // the items in list order.
            foreach (var item in GlobalHelper.ZbItems.ToArray().Reverse())
            {
                // These rows are shown for reading only and never marked required, whatever the
                // configuration says.
                item.IsReadOnly = "1";
                item.Required = "0";
                this.zbPanel.Controls.Add(GetLabelInput(item));
            }

            var tblist = summaryTitleList.Where(m => m.Token == "tb")?.FirstOrDefault();
            // These rows are only stored here; ParentDataChanged builds their controls from this
            // shared list, so InitData must run first.
            GlobalHelper.TbItems = tblist.SummaryItemList[0]?.SummaryItemList;


        }

        internal void ParentDataChanged(TreeNode node, int pageIndex)
        {
            // Only the page whose PageIndex matches rebuilds; other pages ignore the call.
            if (this.PageIndex == pageIndex)
            {
                // Clearing first lets repeated calls rebuild the panel instead of stacking
                // duplicate rows.
                this.tbPanel.Controls.Clear();

                if (_fileType == HistoryControl.FileType.FT_WJMTBWJ || _fileType == HistoryControl.FileType.FT_JMTBWJ)
                {
                    var attachment = _attachmentList?.Find(m => m.Token == "唱标附件");
                    if (attachment != null)
                    {
                        this.tbPanel.Height += 50; //附件控件高度
                        // The row shows a copy of the attachment's fields; AttachmentHandle looks
                        // the attachment up again, so edits go to the list entry, not to this
                        // item.
                        SummaryItem item = new SummaryItem()
                        {
                            Text = attachment.Token,
                            Token = attachment.Token,
                            Value = attachment.Value,
                            Tips = attachment.Tips
                        };
                        // Added before the other rows, so with Top docking it ends up below them.
                        this.tbPanel.Controls.Add(AddAttachmentControl(item));
                    }
                }
                foreach (var item in GlobalHelper.TbItems.ToArray().Reverse())
                {
                    // Unlike the zbPanel rows these are editable, and Required is left as
                    // configured.
                    item.IsReadOnly = "0";
                    this.tbPanel.Controls.Add(GetLabelInput(item));
                }

            }
        }

        /// <summary>
        /// 添加发布文件
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private AttachmentControl AddAttachmentControl(SummaryItem item)
        {
            var control = new AttachmentControl(item)
            {
                Dock = DockStyle.Top,
                Height = 17,
            };
            control.AttachmentHandle += AttachmentHandle;
            return control;
        }


        private void AttachmentHandle(object sender, EventArgs e, AttachmentEventEnum eventType, string filePath)
        {
            try
            {
                var control = (AttachmentControl)sender;
                var attachment = _attachmentList?.Find(m => m.Token == "唱标附件");
                switch (eventType)
                {
                    case AttachmentEventEnum.Upload:
                        // A new GUID name keeps uploads from overwriting each other and keeps only
                        // the extension, e.g. quote.pdf is stored as the GUID plus ".pdf".
                        var fileName = Guid.NewGuid().ToString() + Path.GetExtension(filePath);
                        File.Copy(filePath, Path.Combine(_filePath, fileName), true);
                        attachment.Value = fileName;
                        control.uiTextBox.Text = fileName;
                        break;
                    case AttachmentEventEnum.Download:
                        // With no stored name there is nothing to copy, so the handler returns
                        // without a message.
                        if (string.IsNullOrWhiteSpace(attachment.Value)) return;
                        var storedFile = Path.Combine(_filePath, attachment.Value);
                        // If the stored file is missing, nothing is copied and no message is
                        // shown.
                        if (File.Exists(storedFile))
                        {
                            File.Copy(storedFile, filePath, true);
                            UIMessageDialog.ShowInfoDialog(this, "下载成功！", this.Style);
                        }
                        break;
                    case AttachmentEventEnum.Delete:
                        FileHelper.DeleteFile(Path.Combine(_filePath, attachment.Value));
                        attachment.Value = "";
                        control.uiTextBox.Text = "";
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged at Info level with the event type and are not shown to the
                // user.
                LogManager.Instance.Info($"{eventType}:"+ex.ToString());
            }
        }


        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private LabelInputControl GetLabelInput(SummaryItem item)
        {
            var control = new LabelInputControl(item)
            {
                Dock = DockStyle.Top,
                Height = 17,
            };
            // Only items whose Kind is "number" get the key filter; other rows accept any text.
            if (item.Kind == "number")
            {
                control.txtValue.KeyPress += txtValue_KeyPress;
            }
            return control;
        }

        private void TBBJEnter(object sender, EventArgs e)
        {
            UIMessageTip.Show("投标报价不可手动填写，导入工程量投标报价后自动回显");
        }

        /// <summary>
        /// Code 8 is backspace and 46 is the dot; any other non-digit key, e.g. 'a', is marked
        /// handled and never reaches the text box.
        /// </summary>
        void txtValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            //允许输入.
            if (char.IsDigit(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == (char)46)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
    }
}
