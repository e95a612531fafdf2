/*
 * Holds one history entry's number, 招标人, path, extract folder and file type. Clicks on the project
 * name and the delete button are passed on to the card's listeners.
 */
using System;
using System.Windows.Forms;

namespace QUANETIX.FT.App
{
    /// <summary>
    /// One card of the history list: number, project name (a click opens it), 招标人, path and a
    /// delete button.
    /// </summary>
    public partial class HistoryControl : UserControl
    {
        /// <summary>
        /// PdfViewFrm and StageForm pick their paths by this value: FT_GCLQD for bills, FT_ZBWJ for
        /// the tender file and FT_JMTBWJ for a sealed bid.
        /// </summary>
        public enum FileType
        {
            FT_UNKNOWN,
            FT_ZBWJ,
            FT_JMTBWJ,
            FT_WJMTBWJ,
            FT_GCLQD,
        }

        public event EventHandler DeleteEvent;

        public event EventHandler OpenProjectEvent;

        private string _zbr;
        private string _path;

        public HistoryControl()
        {
            InitializeComponent();
        }

        public string Number
        {
            get { return lbNumber.Text; }
            set { lbNumber.Text = value; }
        }

        public string Zbr
        {
            get { return _zbr; }
            set
            {
                _zbr = value;
                // The label adds a 招标人 prefix, while the getter returns the value bare.
                lbZbr.Text = "招标人：" + value;
            }
        }

        public string Path
        {
            get { return _path; }
            set
            {
                _path = value;
                lbPath.Text = value;
            }
        }

        /// <summary>最后一次解压后的文件路径</summary>
        public string Extract { get; set; }

        public FileType FileSignType { get; set; } = FileType.FT_UNKNOWN;

        private void uiLinkLabelProjectName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The sender is this card, so one handler can serve every card and read its Path or
            // FileSignType.
            OpenProjectEvent?.Invoke(this, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DeleteEvent?.Invoke(this, e);
        }
    }
}
