using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.UI;

namespace QUANETIX.FT.App.Forms
{
    /// <summary>
    /// The stage dialog of a multi-stage bid: StageInfo's TB_PRJ_TBWJ attachments, one per stage
    /// (token JDn) naming that stage's bid file. The chosen stage is unpacked into a JDn folder
    /// beside StageInfo.xml and opened there; OpenProject closes this dialog.
    /// </summary>
    public partial class StageForm : Form
    {
        private readonly FormMain _mainFrm;
        private readonly string _sourceFilePath;
        private readonly string _filePath;
        private readonly string _fileName;
        private readonly HistoryControl.FileType _type;

        public StageForm(FormMain mainFrm, string sourceFilePath, string filePath, string fileName, HistoryControl.FileType type)
        {
            InitializeComponent();
            _mainFrm = mainFrm;
            _sourceFilePath = sourceFilePath;
            _filePath = filePath;
            _fileName = fileName;
            _type = type;
            lbTitle.Text = fileName;
            var stages = GlobalHelper.StageInfo?.AttachmentsList?.Find(a => a.Token == Const.TokenTbPrjTbwj)?.AttachmentList
                ?.Where(a => a.Token?.StartsWith(Const.TokenZbJd) == true).OrderBy(a => a.Token.Substring(Const.TokenZbJd.Length).ToInt()).ToList();
            foreach (var stage in stages ?? Enumerable.Empty<Attachment>())
                lstStages.Items.Add(new StageItem(stage));
            if (lstStages.Items.Count > 0) lstStages.SelectedIndex = 0;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (lstStages.SelectedItem is StageItem item) OpenStage(item.Stage);
        }

        private void OpenStage(Attachment stage)
        {
            var stageFile = Path.Combine(_filePath, _type == HistoryControl.FileType.FT_JMTBWJ ? stage.Yjmtbwj : stage.Wjmtbwj);
            var stageDir = Path.Combine(_filePath, stage.Token);
            GlobalHelper.StageToken = stage.Token;
            GlobalHelper.ConfigurationFileName = Const.ZbTemplateFile;
            // A stage unpacked before is shown again as it is.
            if (!File.Exists(Path.Combine(stageDir, Const.ZbTemplateFile)))
            {
                if (!SevZipHelper.Un7Z(stageFile, stageDir))
                {
                    UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                    return;
                }
                // A sealed stage is decrypted as a single-stage sealed bid is; a failure opens nothing.
                if (_type == HistoryControl.FileType.FT_JMTBWJ && _mainFrm.DecryptTbFile(stageDir) != true) return;
                _mainFrm.TbFileCommonHandle(stageDir);
            }
            _mainFrm.OpenProject(_sourceFilePath, stageDir, _fileName, _type, _filePath);
        }

        private class StageItem
        {
            public StageItem(Attachment stage)
            {
                Stage = stage;
            }

            public Attachment Stage { get; }

            public override string ToString() => "第" + Stage.Token.Substring(Const.TokenZbJd.Length) + "阶段  " + (Stage.DisplayName ?? Stage.Wjmtbwj ?? Stage.Yjmtbwj);
        }
    }
}
