/*
 * Drives FormMain's history screen through a history file written before the form is built. Cards
 * from HistoryNode records are shown newest first in two halves of five per page, with a pager for
 * the rest. Other tests click a card's private handlers to reopen an extract folder or delete a
 * record, and reopen a project through OpenFile. They also start the form with a file argument,
 * reading the history file back after each action. Private members are reached through Priv and
 * message boxes through Dialogs.Answer.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App;
using QUANETIX.UI;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class HistoryTests
    {
        /// <summary>
        /// The history halves are FormHistory controls inside centerPanel; with a project open
        /// there are none.
        /// </summary>
        private static FormHistory[] Halves(FormMain form) => Priv.Get<Panel>(form, "centerPanel").Controls.OfType<FormHistory>().ToArray();

        /// <summary>The cards of a half as they show, top to bottom: number and project name.</summary>
        private static string[] Cards(FormHistory half) =>
            half.Controls.OfType<HistoryControl>().Reverse().Select(c => c.Number + " " + c.uiLinkLabelProjectName.Text).ToArray();

        private static FormMain MainOver(History history, params string[] args)
        {
            // The form reads the history at construction, so the folder is reset and the file
            // written before new FormMain; args act as the start-up command line.
            AppFolder.Reset();
            XmlHelper.SerializerFile(history, AppFolder.HistoryFile);
            var form = new FormMain(args);
            form.Show();
            return form;
        }

        [Fact]
        public void TwelveNodesShowFivePlusFiveNewestFirstAndPageTwoHoldsTheRest()
        {
            var history = new History();
            // Each node gets a later ModifyTime than the one before, so node 12 is the newest and
            // must come first.
            for (var i = 1; i <= 12; i++)
                history.Nodes.Add(new HistoryNode { ProjectName = $"项目{i:00}", zbr = "招标人" + i, Path = $"/none/{i}.ZBWJ", ModifyTime = $"2024-01-{i:00} 10:00:00" });
            var form = MainOver(history);

            var halves = Halves(form);
            // Ten cards fill page one, five per half, numbered from 01 in newest-first order.
            Assert.Equal(new[] { "01 项目12", "02 项目11", "03 项目10", "04 项目09", "05 项目08" }, Cards(halves[0]));
            Assert.Equal(new[] { "06 项目07", "07 项目06", "08 项目05", "09 项目04", "10 项目03" }, Cards(halves[1]));
            var pager = Priv.Get<UIPagination>(form, "uiPagination1");
            Assert.True(pager.Visible);
            // Twelve nodes at ten per page need two pages.
            Assert.Equal(2, pager.PageCount);

            pager.ActivePage = 2;

            // Page two continues the numbering at 11 and, with only two cards left, fills the
            // first half and leaves the second empty.
            Assert.Equal(new[] { "11 项目02", "12 项目01" }, Cards(halves[0]));
            Assert.Empty(Cards(halves[1]));
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void CardReopensAnExistingExtractFolderWithoutUnpacking()
        {
            var source = TestFiles.Zbwj(AppFolder.NewDir());
            var extract = AppFolder.NewDir();
            // The archive is unpacked by hand and then overwritten with plain text. Any attempt to
            // unpack it again would fail, so a silent open proves the existing Extract folder was
            // used.
            SevZipHelper.Un7Z(source, extract);
            File.Delete(source);
            File.WriteAllText(source, "no longer an archive");
            var history = new History();
            history.Nodes.Add(new HistoryNode { ProjectName = "示例招标", zbr = "示例招标人", Path = source, Extract = extract, ModifyTime = "2024-01-01 10:00:00" });
            var form = MainOver(history);
            // With a single node there is one page, so the pager is hidden.
            Assert.False(Priv.Get<UIPagination>(form, "uiPagination1").Visible);
            var card = Halves(form)[0].Controls.OfType<HistoryControl>().Single();

            // Clicking the project name opens the record with no message box shown.
            Assert.Empty(Dialogs.Answer(true, () => Priv.Call(card, "uiLinkLabelProjectName_LinkClicked", null, null)));

            Assert.Equal(extract, ZbwjTests.OpenedInfo(form)._filePath);
            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            Assert.Equal(extract, node.Extract);
            // Reopening keeps the Extract folder but stamps a new ModifyTime on the record.
            Assert.NotEqual("2024-01-01 10:00:00", node.ModifyTime);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void DeleteRemovesCardRecordAndExtractFolderOnlyOnYes()
        {
            var extract = AppFolder.NewDir();
            var history = new History();
            history.Nodes.Add(new HistoryNode { ProjectName = "留下", Path = "/none/a.ZBWJ", ModifyTime = "2024-01-01 10:00:00" });
            history.Nodes.Add(new HistoryNode { ProjectName = "删除", Path = "/none/b.ZBWJ", Extract = extract, ModifyTime = "2024-01-02 10:00:00" });
            var form = MainOver(history);
            HistoryControl Card(string name) => Halves(form)[0].Controls.OfType<HistoryControl>().Single(c => c.uiLinkLabelProjectName.Text == name);

            // Answering no to the delete question keeps both records in the file.
            Assert.Contains("是否删除该历史记录？", Dialogs.Answer(false, () => Priv.Call(Card("删除"), "btnDelete_Click", null, null)).Single());
            Assert.Equal(2, XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Count);

            // Answering yes removes the Extract folder, the record and the card.
            Dialogs.Answer(true, () => Priv.Call(Card("删除"), "btnDelete_Click", null, null));

            Assert.False(Directory.Exists(extract));
            Assert.Equal("留下", XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single().ProjectName);
            Assert.Equal(new[] { "01 留下" }, Cards(Halves(form)[0]));

            // The remaining record points at a path that does not exist, so the click asks whether
            // to drop it, and yes empties the history.
            Assert.Contains("文件不存在，是否删除该记录？", Dialogs.Answer(true, () => Priv.Call(Card("留下"), "uiLinkLabelProjectName_LinkClicked", null, null)).Single());
            Assert.Empty(XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void ReopeningAShownProjectWhosePdfPageNeverOpenedOpensItAgain()
        {
            var form = ZbwjTests.ShownMain();
            var source = TestFiles.Zbwj(AppFolder.NewDir());
            // The first open records the project and its extract folder; the dialog is then preset
            // to the same file so OpenFile picks it without user input.
            Priv.Call(form, "DoOpenExternFile", source);
            var first = ZbwjTests.OpenedInfo(form)._filePath;
            var dialog = Priv.Get<OpenFileDialog>(form, "_openFileDialog");
            dialog.InitialDirectory = Path.GetDirectoryName(source);
            dialog.FileName = source;

            Dialogs.Answer(true, () => Priv.Call(form, "OpenFile", "打开招标文件", "招标文件(*.ZBWJ)|*.ZBWJ"));

            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            // Opening the same source again unpacks into a new extract folder, and the single
            // record and the shown panel both move to it.
            Assert.NotEqual(first, node.Extract);
            Assert.Equal(node.Extract, ZbwjTests.OpenedInfo(form)._filePath);
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void StartWithAFileThatFailsShowsTheHistory()
        {
            var history = new History();
            history.Nodes.Add(new HistoryNode { ProjectName = "甲", Path = "/none/a.ZBWJ", ModifyTime = "2024-01-01 10:00:00" });
            history.Nodes.Add(new HistoryNode { ProjectName = "乙", Path = "/none/b.ZBWJ", ModifyTime = "2024-01-02 10:00:00" });
            var broken = TestFiles.Write(Path.Combine(AppFolder.NewDir(), "x.ZBWJ"), "not an archive");
            // form is assigned inside the lambda because construction itself raises the failure
            // message that Dialogs.Answer collects.
            FormMain form = null;

            Assert.Contains("文件解析失败!", Dialogs.Answer(true, () => form = MainOver(history, broken)).Single());

            // After the failed start-up file, the history cards still show, newest first.
            Assert.Equal(new[] { "01 乙", "02 甲" }, Cards(Halves(form)[0]));
            // The close button with nothing open reports that no project is open.
            Assert.Contains("当前没有打开的项目！", Dialogs.Answer(true, () => Priv.Call(form, "btn_close_Click", null, null)).Single());
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void StartWithFileArgumentOpensThatFile()
        {
            // No history file is written here, so the only node afterwards comes from the start-up
            // argument.
            AppFolder.Reset();
            var source = TestFiles.Zbwj(AppFolder.NewDir());

            var form = new FormMain(new[] { source });
            form.Show();

            var node = XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes.Single();
            Assert.Equal(source, node.Path);
            Assert.Equal(node.Extract, ZbwjTests.OpenedInfo(form)._filePath);
            // With a project opened at start-up, no history halves are created.
            Assert.Empty(Halves(form));
            Dialogs.Answer(true, () => form.Close());
        }
    }
}
