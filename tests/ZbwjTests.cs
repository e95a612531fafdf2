/*
 * UI tests for tender archives, single-stage and multi-stage, and for the export and close
 * buttons. ShownMain resets the app folder and shows a new main form. OpenedInfo finds the one
 * info view in the form's center panel, and Click switches that view by selecting a menu entry by
 * its text. WjmtbwjTests reuses these helpers.
 */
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
    public class ZbwjTests
    {
        internal static FormMain ShownMain()
        {
            AppFolder.Reset();
            var form = new FormMain(new string[0]);
            form.Show();
            return form;
        }

        internal static InfoFrm2 OpenedInfo(FormMain form) => Priv.Get<Panel>(form, "centerPanel").Controls.OfType<InfoFrm2>().Single();

        internal static void Click(InfoFrm2 info, string text)
        {
            var menu = Priv.Get<UINavMenu>(info, "uiNavMenu1");
            // Selecting the node stands in for a user's click; Single throws if the text matches
            // no entry or more than one.
            menu.SelectedNode = menu.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        [Fact]
        public void OpenTenderFileShowsInfoAndPdfAndAddsHistoryNode()
        {
            var form = ShownMain();
            var source = TestFiles.Zbwj(AppFolder.NewDir(), pages: 3);

            Priv.Call(form, "DoOpenExternFile", source);

            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            Assert.Equal("示例招标", node.ProjectName);
            Assert.Equal("示例招标人", node.zbr);
            Assert.Equal(source, node.Path);
            // The tender PDF is expected in the node's Extract folder under its name inside the
            // archive.
            Assert.True(File.Exists(Path.Combine(node.Extract, "示例-招标文件.pdf")));

            var info = OpenedInfo(form);
            var menu = Priv.Get<UINavMenu>(info, "uiNavMenu1");
            Assert.Equal(new[] { "招标基本信息", "招标文件" }, menu.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            var page = Priv.Get<UIPanel>(info, "uiPanel1").Controls.OfType<ProjectInfoFrm>().Single();
            // The panel holds the rows last-first, so Reverse puts them back in item order.
            var rows = Priv.Get<UITitlePanel>(page, "zbPanel").Controls.OfType<LabelInputControl>().Reverse().ToList();
            Assert.Equal(new[] { "示例项目", "示例招标人", "X/2024/BD01" }, rows.Select(r => r.txtValue.Text));
            Assert.All(rows, r => Assert.True(r.txtValue.ReadOnly));

            // a second view of another type leaves this one's type and configuration alone
            new InfoFrm2(node.Extract, null, HistoryControl.FileType.FT_JMTBWJ).Dispose();
            Click(info, "招标文件");
            // Three pages, matching Zbwj(pages: 3).
            Assert.Equal(3, info.pdfFrm.PdfViewer.Document.PageCount);
            // only the info page on show takes the menu's clicks
            Click(info, "招标基本信息");
            // After the second InfoFrm2 was created and disposed, exactly one handler must remain
            // on doinvokeParent.
            Assert.Single(info.doinvokeParent.GetInvocationList());
            Dialogs.Answer(true, () => form.Close());
        }
    
        [Fact]
        public void MultiStageTenderFileListsStagesAndShowsTheChosenStage()
        {
            var form = ShownMain();
            Priv.Call(form, "DoOpenExternFile", TestFiles.MultiStageZbwj(AppFolder.NewDir()));

            Assert.True(GlobalHelper.IsMultiStageBid);
            var info = OpenedInfo(form);
            var menu = Priv.Get<UINavMenu>(info, "uiNavMenu1");
            // Each stage gets its own info entry numbered from 1, while the shared tender PDF
            // keeps a single entry.
            Assert.Equal(new[] { "招标基本信息1", "招标基本信息2", "招标文件" }, menu.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Click(info, "招标基本信息2");
            var page = Priv.Get<UIPanel>(info, "uiPanel1").Controls.OfType<ProjectInfoFrm>().Single();
            Assert.Contains("二阶段", Priv.Get<UITitlePanel>(page, "zbPanel").Controls.OfType<LabelInputControl>().Select(r => r.txtValue.Text));
            Click(info, "招标文件");
            // Both stage configurations name zb.pdf, which was built with one page.
            Assert.Equal(1, info.pdfFrm.PdfViewer.Document.PageCount);
            Assert.Equal("阶段招标人", XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single().zbr);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void BrokenArchiveFailsWithoutHistoryNode()
        {
            var form = ShownMain();
            var broken = Path.Combine(AppFolder.NewDir(), "坏.ZBWJ");
            File.WriteAllText(broken, "not an archive");
            // Un7Z alone rejects the text file, before the form is asked to open it.
            Assert.False(SevZipHelper.Un7Z(broken, AppFolder.NewDir()));

            var shown = Dialogs.Answer(true, () => Priv.Call(form, "DoOpenExternFile", broken));

            Assert.Contains("文件解析失败!", shown.Single());
            // No node is added, although History.xml has existed since start-up.
            Assert.Empty(XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void ExportAndCloseNeedAnOpenProjectAndCloseReturnsToHistory()
        {
            var form = ShownMain();
            Assert.Contains("没有文件可供导出！", Dialogs.Answer(true, () => Priv.Call(form, "btn_export_Click", null, null)).Single());
            Priv.Call(form, "DoOpenExternFile", TestFiles.Zbwj(AppFolder.NewDir()));
            var pdf = OpenedInfo(form);
            Click(pdf, "招标文件");

            // The last line of the export message is taken as the exported file's path.
            var exported = Dialogs.Answer(true, () => Priv.Call(form, "btn_export_Click", null, null)).Single().Split('\n').Last().Trim();
            // The expected name is 17 digits, an underscore, then the project name joined to the
            // PDF name.
            Assert.Matches(@"^\d{17}_示例招标-招标文件\.pdf$", Path.GetFileName(exported));
            Assert.True(File.Exists(exported));
            File.Delete(exported);

            Assert.Contains("是否关闭本项目？", Dialogs.Answer(true, () => Priv.Call(form, "btn_close_Click", null, null)).Single());

            // Closing unloads the PDF document and puts the history view back, with one card for
            // the project.
            Assert.Null(pdf.pdfFrm.PdfViewer.Document);
            var cards = Priv.Get<Panel>(form, "centerPanel").Controls.OfType<FormHistory>().SelectMany(h => h.Controls.OfType<HistoryControl>());
            Assert.Equal("示例招标", cards.Single().uiLinkLabelProjectName.Text);
            // Once a project has been opened and closed, export gives a different message from the
            // one it gave at start-up.
            Assert.Contains("请先打开需要导出的文件！", Dialogs.Answer(true, () => Priv.Call(form, "btn_export_Click", null, null)).Single());
            Assert.Contains("当前没有打开的项目！", Dialogs.Answer(true, () => Priv.Call(form, "btn_close_Click", null, null)).Single());
            Dialogs.Answer(true, () => form.Close());
        }
    }
}
