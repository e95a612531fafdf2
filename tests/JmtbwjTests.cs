/*
 * Covers opening encrypted bid packages (.JMTBWJ) and sealing a folder into one. Jmtbwj builds a
 * package whose TbFile.xml names an authType. The tests then open it through the form's private
 * DoOpenExternFile, answering whichever modal dialog that auth type raises: a PIN dialog, the
 * mobile dialog, a plain message or the stage dialog. In every failing case they check that no
 * history record or InfoFrm2 view is left behind. The last two tests decrypt a piece by hand
 * before merging it with TbFileCommonHandle, and pin how AhCaService zips and splits files and
 * stops without a CA key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App;
using QUANETIX.FT.App.Forms;
using Xunit;

namespace QUANETIX.FT.Tests
{
    public class JmtbwjTests
    {
        /// <summary>
        /// Each piece is encrypted with this value plus the piece index, so piece 0 uses Password +
        /// "0".
        /// </summary>
        private const string Password = "Ab3~xY9!qW2#eR5";

        /// <summary>An encrypted bid: key.key, TbFile.xml with authType, and the 0.zip part encrypted with password + "0".</summary>
        private static string Jmtbwj(string authType)
        {
            var dir = AppFolder.NewDir();
            var part = File.ReadAllBytes(TestFiles.Wjmtbwj(Path.Combine(dir, "plain.zip")));
            var inner = Path.Combine(dir, "inner");
            SevZipHelper.Un7Z(Path.Combine(dir, "plain.zip"), inner);
            // The inner 0.zip comes from unpacking a plain bid built by TestFiles.Wjmtbwj; only
            // that part is encrypted, while key.key and TbFile.xml stay readable in the outer zip.
            return TestFiles.Zip(Path.Combine(dir, "加密.JMTBWJ"), new Dictionary<string, object>
            {
                ["key.key"] = "wrapped-key",
                ["TbFile.xml"] = $"<Signs><Sign Token=\"authType\" Value=\"{authType}\" /></Signs>",
                ["0.JMTBWJ"] = AesEncryptHelper.AESEncrypt(File.ReadAllBytes(Path.Combine(inner, "0.zip")), Password + "0"),
            });
        }

        [Fact]
        public void CaKeyPathAsksPinThenFindsNoKeyAndDecryptsNothing()
        {
            var form = ZbwjTests.ShownMain();
            // The action runs while WithModal answers the PasswordFrm it raises: a PIN is typed
            // and OK pressed.
            Dialogs.WithModal<PasswordFrm>(pin =>
            {
                Priv.Get<TextBox>(pin, "txtPassword").Text = "123456";
                Priv.Call(pin, "btnOK_Click", null, null);
            }, () => Priv.Call(form, "DoOpenExternFile", Jmtbwj("1")));

            // After the PIN, a form showing the no-lock-device label is open, and nothing was
            // recorded or shown as an opened project.
            Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Controls.OfType<Label>().Any(l => l.Text == "未检测到锁设备!"));
            Assert.Empty(XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes);
            Assert.Empty(Priv.Get<Panel>(form, "centerPanel").Controls.OfType<InfoFrm2>());
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void MobilePathShowsTheServiceAnswerAndUnknownAuthTypeFails()
        {
            var form = ZbwjTests.ShownMain();
            string state = null;
            Dialogs.WithModal<MobileFrm>(mobile =>
            {
                // The status label is read before the mobile dialog is closed, since the form is
                // gone afterwards.
                state = Priv.Get<Label>(mobile, "lbState").Text;
                mobile.Close();
            }, () => Priv.Call(form, "DoOpenExternFile", Jmtbwj("2")));
            Assert.StartsWith("解密失败", state);
            Assert.Empty(XmlHelper.DeserializeByPath<History>(AppFolder.HistoryFile).Nodes);

            // An auth type of 9 raises neither dialog and ends in a plain decryption failure
            // message.
            Assert.Contains("解密失败！", Dialogs.Answer(true, () => Priv.Call(form, "DoOpenExternFile", Jmtbwj("9"))).Single());
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void SealedStageOfAnUnknownAuthTypeFailsInTheStageDialogAndOpensNoView()
        {
            var form = ZbwjTests.ShownMain();
            // Both stages are sealed with auth type 9, so the failure only surfaces when a stage
            // is opened from StageForm.
            var source = TestFiles.MultiStageBid(Path.Combine(AppFolder.NewDir(), "多阶段.JMTBWJ"), "Yjmtbwj", Jmtbwj("9"), Jmtbwj("9"));
            var messages = new List<string>();
            Dialogs.WithModal<StageForm>(stage =>
            {
                // Messages raised by the stage's open button are collected inside the modal,
                // before the stage dialog closes.
                messages.AddRange(Dialogs.Answer(true, () => Priv.Call(stage, "btnOpen_Click", null, null)));
                stage.Close();
            }, () => Priv.Call(form, "DoOpenExternFile", source));

            Assert.Contains("解密失败！", messages.Single());
            Assert.Empty(Priv.Get<Panel>(form, "centerPanel").Controls.OfType<InfoFrm2>());
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void PiecesDecryptWithThePasswordAndMergeIntoTheProject()
        {
            var folder = AppFolder.NewDir();
            SevZipHelper.Un7Z(Jmtbwj("1"), folder);
            var piece = File.ReadAllBytes(Path.Combine(folder, "0.JMTBWJ"));

            // A wrong password makes AESDecrypt return null instead of throwing.
            Assert.Null(AesEncryptHelper.AESDecrypt(piece, "wrong-password-0"));
            File.WriteAllBytes(Path.Combine(folder, "0.zip"), AesEncryptHelper.AESDecrypt(piece, Password + "0"));
            var form = ZbwjTests.ShownMain();
            form.TbFileCommonHandle(folder);

            // Only these three names remain in the folder after the merge. Ordinal order puts
            // uppercase C (0x43) before lowercase c, so Configuration.xml comes ahead of cb.txt.
            Assert.Equal(new[] { "Configuration.xml", "cb.txt", "tb.pdf" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal));
            Dialogs.Answer(true, () => form.Close());
        }

        [Fact]
        public void SealSplitsZipsAndStopsWithoutCaKey()
        {
            var folder = AppFolder.NewDir();
            File.WriteAllText(Path.Combine(folder, "a.txt"), "甲");
            File.WriteAllBytes(Path.Combine(folder, "b.bin"), Enumerable.Range(0, 3000).Select(i => (byte)i).ToArray());

            // Two small files fit in a single part, named 0.zip, which unpacks back to the
            // original text.
            var parts = AhCaService.GetDicFiles(folder, "bid");
            Assert.Equal("0.zip", Path.GetFileName(parts.Single()));
            var check = AppFolder.NewDir();
            Assert.True(SevZipHelper.Un7Z(parts[0], check));
            Assert.Equal("甲", File.ReadAllText(Path.Combine(check, "a.txt")));

            // 3000 bytes in 1024-byte pieces give 1024 + 1024 + 952, so three pieces, and
            // concatenating them restores the file.
            var split = new FileSplit(Path.Combine(check, "b.bin")) { PieceSize = 1024 };
            Assert.Equal(3, split.PieceCount);
            Assert.Equal(File.ReadAllBytes(Path.Combine(check, "b.bin")), Enumerable.Range(0, 3).SelectMany(split.getPiece).ToArray());

            var sealedFolder = AppFolder.NewDir();
            File.WriteAllText(Path.Combine(sealedFolder, "a.txt"), "甲");
            // Without a CA key the seal reports failure and leaves neither key.key nor any .JMTBWJ
            // in the folder.
            var result = AhCaService.EncryptFiles(sealedFolder, Path.Combine(AppFolder.NewDir(), "bid.JMTBWJ"), new Signs());
            Assert.False(result.Item1);
            Assert.False(File.Exists(Path.Combine(sealedFolder, "key.key")));
            Assert.Empty(Directory.GetFiles(sealedFolder, "*.JMTBWJ"));
        }
    }
}
