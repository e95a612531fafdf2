/*
 * Starts the main window on a freshly reset app folder and checks its title, version label, empty
 * history panel and history file. It then checks that the exit button disposes the form only after
 * its confirmation is answered yes. Each test closes the form through Dialogs.Answer, so any
 * confirmation the close raises is answered.
 */
using System.Linq;
using System.Windows.Forms;
using QUANETIX.FT.App;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowLoadsWithLocalVersionAndEmptyHistory()
        {
            AppFolder.Reset();
            using (var form = new FormMain(new string[0]))
            {
                form.Show();
                Assert.Equal("招采文件查看工具", form.Text);
                Assert.Equal("1.0.0.0", Priv.Get<Label>(form, "lbVersion").Text);
                // Reset deleted History.xml, so the panel has no history view yet, and the file is
                // expected to exist again after start-up.
                Assert.Empty(Priv.Get<Panel>(form, "centerPanel").Controls.OfType<FormHistory>());
                Assert.True(System.IO.File.Exists(AppFolder.HistoryFile));
                Dialogs.Answer(true, () => form.Close());
            }
        }

        [Fact]
        public void ExitAsksAndClosesOnlyOnYes()
        {
            AppFolder.Reset();
            var form = new FormMain(new string[0]);
            form.Show();
            // The first answer is no, so the form must stay open; asked holds the text of the one
            // message dialog that was shown.
            var asked = Dialogs.Answer(false, () => Priv.Call(form, "btn_exit_Click", null, null));
            Assert.Contains("确定退出本系统吗？", asked.Single());
            Assert.False(form.IsDisposed);
            Dialogs.Answer(true, () => Priv.Call(form, "btn_exit_Click", null, null));
            Assert.True(form.IsDisposed);
        }
    }
}
