/*
 * UI tests for bid archives built by TestFiles. Each test opens a file through the main form's
 * private DoOpenExternFile, then checks the history node in History.xml, the extract folder, the
 * info page's fields and the PDF viewer. One test drives the attachment row's upload, download and
 * delete handler against the extract folder. Another answers the stage dialog of a multi-stage bid
 * and checks which stage was loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App;
using QUANETIX.FT.App.Forms;
using QUANETIX.UI;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class WjmtbwjTests
    {
        /// <summary>
        /// Single throws if the info panel holds no ProjectInfoFrm or more than one.
        /// </summary>
        private static ProjectInfoFrm InfoPage(InfoFrm2 info) => Priv.Get<UIPanel>(info, "uiPanel1").Controls.OfType<ProjectInfoFrm>().Single();

        [Fact]
        public void OpenBidFileMergesPartsAndShowsBidInfoAndPdf()
        {
            var form = ZbwjTests.ShownMain();
            Priv.Call(form, "DoOpenExternFile", TestFiles.Wjmtbwj(Path.Combine(AppFolder.NewDir(), "投标.WJMTBWJ")));

            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            Assert.Equal("示例招标人", node.zbr);
            // The nested 0.zip is expected to be unpacked, leaving exactly the three inner files;
            // the ordinal sort keeps the comparison independent of culture.
            Assert.Equal(new[] { "Configuration.xml", "cb.txt", "tb.pdf" }, Directory.GetFiles(node.Extract).Select(Path.GetFileName).OrderBy(n => n, System.StringComparer.Ordinal));

            var info = ZbwjTests.OpenedInfo(form);
            Assert.Equal(new[] { "投标基本信息", "投标文件" }, Priv.Get<UINavMenu>(info, "uiNavMenu1").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            var page = InfoPage(info);
            // In a bid, every tender row is read-only, and exactly one bid row, holding the bidder
            // name, is editable.
            Assert.All(Priv.Get<UITitlePanel>(page, "zbPanel").Controls.OfType<LabelInputControl>(), r => Assert.True(r.txtValue.ReadOnly));
            var tb = Priv.Get<UITitlePanel>(page, "tbPanel");
            Assert.Equal("示例投标人", tb.Controls.OfType<LabelInputControl>().Single(r => !r.txtValue.ReadOnly).txtValue.Text);
            Assert.Equal("cb.txt", tb.Controls.OfType<AttachmentControl>().Single().uiTextBox.Text);

            ZbwjTests.Click(info, "投标文件");
            // Two pages, because Wjmtbwj embeds tb.pdf built with PdfBytes(2).
            Assert.Equal(2, info.pdfFrm.PdfViewer.Document.PageCount);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void AttachmentUploadDownloadDeleteWorkOnTheProjectFolder()
        {
            var form = ZbwjTests.ShownMain();
            Priv.Call(form, "DoOpenExternFile", TestFiles.Wjmtbwj(Path.Combine(AppFolder.NewDir(), "投标.WJMTBWJ")));
            var folder = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single().Extract;
            var page = InfoPage(ZbwjTests.OpenedInfo(form));
            var row = Priv.Get<UITitlePanel>(page, "tbPanel").Controls.OfType<AttachmentControl>().Single();
            var upload = Path.Combine(AppFolder.NewDir(), "新附件.docx");
            File.WriteAllText(upload, "新内容");

            Priv.Call(page, "AttachmentHandle", row, null, AttachmentEventEnum.Upload, upload);
            var stored = row.uiTextBox.Text;
            // An upload is stored under a new 36-character GUID name that keeps the original
            // extension.
            Assert.Matches(@"^[0-9a-f-]{36}\.docx$", stored);
            Assert.Equal("新内容", File.ReadAllText(Path.Combine(folder, stored)));

            var target = Path.Combine(AppFolder.NewDir(), "下载.docx");
            // A download copies the stored file to the target and reports success in one message
            // dialog.
            var said = Dialogs.Answer(true, () => Priv.Call(page, "AttachmentHandle", row, null, AttachmentEventEnum.Download, target));
            Assert.Contains("下载成功！", said.Single());
            Assert.Equal("新内容", File.ReadAllText(target));

            Priv.Call(page, "AttachmentHandle", row, null, AttachmentEventEnum.Delete, stored);
            Assert.False(File.Exists(Path.Combine(folder, stored)));
            // After the delete, the row is empty, so the next download shows no message at all.
            Assert.Equal("", row.uiTextBox.Text);
            Assert.Empty(Dialogs.Answer(true, () => Priv.Call(page, "AttachmentHandle", row, null, AttachmentEventEnum.Download, target)));
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void MultiStageBidOpensTheStageChosenInTheStageDialog()
        {
            var form = ZbwjTests.ShownMain();
            var dir = AppFolder.NewDir();
            var source = TestFiles.MultiStageBid(Path.Combine(dir, "多阶段.WJMTBWJ"), "Wjmtbwj",
                TestFiles.Wjmtbwj(Path.Combine(dir, "1.WJMTBWJ"), "一阶段投标人"), TestFiles.Wjmtbwj(Path.Combine(dir, "2.WJMTBWJ"), "二阶段投标人"));
            var stages = new List<string>();
            // WithModal acts on the StageForm opened by DoOpenExternFile: it records the list
            // text, selects an entry and presses open, which lets the blocked call continue.
            Dialogs.WithModal<StageForm>(dialog =>
            {
                var list = Priv.Get<ListBox>(dialog, "lstStages");
                stages.AddRange(list.Items.Cast<object>().Select(i => i.ToString()));
                // Index 1 is the second listed stage; the test expects its token to be JD2 and its
                // page to show the second-stage bidder.
                list.SelectedIndex = 1;
                Priv.Call(dialog, "btnOpen_Click", null, null);
            }, () => Priv.Call(form, "DoOpenExternFile", source));

            Assert.Equal(2, stages.Count);
            Assert.StartsWith("第1阶段", stages[0]);
            Assert.Equal("JD2", GlobalHelper.StageToken);
            var page = InfoPage(ZbwjTests.OpenedInfo(form));
            Assert.Contains("二阶段投标人", Priv.Get<UITitlePanel>(page, "tbPanel").Controls.OfType<LabelInputControl>().Select(r => r.txtValue.Text));
            Assert.Equal("示例招标人", XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single().zbr);
            Dialogs.Answer(true, () => form.Close());
        }
    }
}
