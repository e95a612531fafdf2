/*
 * Packs a folder into an encrypted archive and wraps a CA key control for encryption, signing and
 * certificate queries. Init must succeed first: it creates the control, unlocks the key with the
 * user's password and stores the certificate in certPem, and the other CA methods here read those
 * two static fields. EncryptFiles zips and splits the folder through GetDicFiles, encrypts each
 * piece with a random AES password, protects that password with EncryptString and SignString,
 * records file details in an XML sign list, and zips all of it into the target file.
 */
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using AxHWTDPOSTILLib;
using PdfiumViewer;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AxCMSCOMLib;
using QUANETIX.UI;

namespace QUANETIX.FT.App
{
    public class AhCaService
    {
        /// <summary>
        /// PEM certificate read from the key in Init; it is reset to empty at the start of each
        /// Init and passed to every encrypt and certificate-info call below.
        /// </summary>
        public static string certPem { get; set; }

        public static AxHWTDPostil axHWPostil { get; set; }

        /// <summary>
        /// Created in Init and hosted on the password dialog, and set back to null when no key is
        /// found or the password fails; the methods below call it without a null check, so Init
        /// must have succeeded first.
        /// </summary>
        private static AxCMSCOM cmscom { get; set; }

        /// <summary>
        /// Zips every file found under path into fileName.zip and returns the pieces. An archive
        /// over 50 MiB is cut into 50 MiB chunks written as 0.zip, 1.zip and so on, and the whole
        /// archive is removed; a smaller one is renamed to 0.zip. Returns null when the folder has
        /// no files and an empty list when zipping fails.
        /// </summary>
        public static List<string> GetDicFiles(string path,string fileName)
        {
            var files = new List<string>();
            var list = FileHelper.GetFiles(path);
            if (list == null || list.Count == 0) return null;
            var archive = Path.Combine(path, fileName+Const.ExtZip);
            if (SevZipHelper.Zip7zFiles(list.Select(m => m.FullName).ToList(), archive))
            {
                var fileSplit = new FileSplit(archive);
                // 50M
                if (fileSplit.FileSize > 52428800)
                {
                    fileSplit.PieceSize = 52428800;
                    for (var i = 0; i < fileSplit.PieceCount; i++)
                    {
                        var zipFile = Path.Combine(path, (i + Const.ExtZip));
                        FileHelper.BytesFile(fileSplit.getPiece(i), zipFile);
                        files.Add(zipFile);
                    }

                    FileHelper.DeleteFile(archive);
                }
                else
                {
                    var zipFile = Path.Combine(path, ("0" + Const.ExtZip));
                    //只能删除文件.
                    File.Delete(zipFile);
                    // An old 0.zip is removed first because a move fails when the target exists;
                    // File.Delete does nothing if the file is missing.
                    Directory.Move(archive, zipFile);
                    files.Add(zipFile);
                }
            }
           
            return files;
        }

        /// <summary>
        /// Returns the success flag and a list holding the plain zip pieces from GetDicFiles, plus
        /// the TbFile.xml path once that is written; the list is returned on failure too. Failures
        /// before the final zip delete the encrypted pieces and key file gathered in delFiles.
        /// </summary>
        public static Tuple<bool, List<string>> EncryptFiles(string path, string tfile, Signs signs)
        {
            //记录时间
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            //压缩文件
            var fileName = Path.GetFileNameWithoutExtension(tfile);
            var dirLists = GetDicFiles(path,fileName);

            // Concurrent bags because the parallel loop adds to them: zip collects everything to
            // pack into tfile, and delFiles the intermediates to remove afterwards.
            var delFiles = new ConcurrentBag<string>();
            var zip = new ConcurrentBag<string>();

            stopwatch.Stop();
            LogManager.Instance.Info("EncryptFiles压缩时间：", stopwatch.ElapsedMilliseconds.ToString());
            stopwatch.Restart();

            // A fresh random 15-character password for each call; every piece is encrypted with it
            // plus a trailing "0", while the key file carries the CA-encrypted password without
            // that suffix.
            var password = AesEncryptHelper.GetIv(15, "abcdefghijklmnopqrstuvwxyz0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ~!@#$%^&*()_+:");
            var signStr = "";
            try
            {
                //加密
                Parallel.ForEach(dirLists, item =>
                {
                    // The encrypted piece keeps the piece name with the .JMTBWJ extension, so
                    // 1.zip becomes 1.JMTBWJ in the same folder.
                    var newPath = Path.Combine(Path.GetDirectoryName(item), Path.GetFileNameWithoutExtension(item) + Const.ExtYjmtbwj);
                    using (var fsRead = new FileStream(item, FileMode.Open, FileAccess.Read))
                    {
                        using (var fsWrite = new FileStream(newPath, FileMode.Create, FileAccess.ReadWrite))
                        {
                            // The whole piece is read into memory at once, so memory per thread
                            // tracks the piece size of up to 50 MiB.
                            var buffer = new byte[fsRead.Length];
                            fsRead.Read(buffer, 0, (int)fsRead.Length);
                            buffer = AesEncryptHelper.AESEncrypt(buffer, password + "0");
                            fsWrite.Write(buffer, 0, buffer.Length);
                            zip.Add(newPath);
                            delFiles.Add(newPath);
                            fsWrite.Dispose();
                        }
                        fsRead.Dispose();
                    }
                });
                //校验加密数量是否一致
                // No piece at all means the zipping failed, and nothing would be sealed.
                if (dirLists.Count == 0 || dirLists.Count != zip.Count)
                {
                    LogManager.Instance.Error("Parallel加密失败：压缩文件数量与加密数量不匹配！");
                    UIMessageTip.ShowError("分片加密文件缺失！", 3000);
                    FileHelper.DeleteFiles(delFiles.ToList());
                    return new Tuple<bool, List<string>>(false, dirLists);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the loop ends here, including the one Parallel.ForEach throws
                // when GetDicFiles returned null.
                LogManager.Instance.Error(string.Format("压缩文件加密异常:{0}", ex));
                FileHelper.DeleteFiles(delFiles.ToList());
                return new Tuple<bool, List<string>>(false, dirLists);
            }

            stopwatch.Stop();
            LogManager.Instance.Info("EncryptFiles加密时间：", stopwatch.ElapsedMilliseconds.ToString());
            stopwatch.Restart();

            // The password is encrypted to the key's certificate and at once decrypted back; an
            // empty result or a mismatch aborts, so key.key is written only after the round trip
            // matches.
            var encryptedPassword = EncryptString(password);
            //校验加密密钥
            if (encryptedPassword.IsNull() || !password.Equals(DecryptString(encryptedPassword)))
            {
                LogManager.Instance.Error("密钥校验失败！");
                FileHelper.DeleteFiles(delFiles.ToList());
                return new Tuple<bool, List<string>>(false, dirLists);
            }

            LogManager.Instance.Info("加密成功:",encryptedPassword);

            var keyFile = Path.Combine(path, Const.Key);
            FileHelper.Write(keyFile, encryptedPassword, false);
            zip.Add(keyFile);
            delFiles.Add(keyFile);

            // The plain password is signed, not the encrypted one.
            signStr = SignString(password);
            if (signStr.IsNull())
            {
                LogManager.Instance.Error("密钥签名失败！");
                FileHelper.DeleteFiles(delFiles.ToList());
                return new Tuple<bool, List<string>>(false, dirLists);
            }

            // Built from the target path, the encrypted password, the signature, the piece count
            // and the certificate field from GetServiceIdentifier; its public properties are then
            // merged into signs by name.
            var tfileInfo = new FileModel(tfile, encryptedPassword, signStr, dirLists.Count, "", GetServiceIdentifier(), "");
            PropertyInfo[] properties = tfileInfo.GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                // A property whose name already appears as a Token overwrites that entry's Value,
                // otherwise a new Sign is appended, so repeated calls with the same signs add no
                // further entries for these properties.
                var sign = signs.SignList.Find(s => s.Token == property.Name);
                if (sign == null)
                {
                    signs.SignList.Add(new Sign()
                    {
                        Token = property.Name,
                        Value = property.GetValue(tfileInfo).ToStr(),
                    });
                }
                else
                {
                    sign.Value = property.GetValue(tfileInfo).ToStr();
                }
            }

            var xmlPath = Path.Combine(path, Const.TbFileInfo);
            XmlHelper.SerializerFile(signs, xmlPath);

            stopwatch.Stop();
            LogManager.Instance.Info("保存文件信息时间：", stopwatch.ElapsedMilliseconds.ToString());
            stopwatch.Restart();

            zip.Add(xmlPath);
            // The piece count was taken into FileModel before this line, so with 3 pieces the XML
            // records 3 while the returned list holds 4 paths.
            dirLists.Add(xmlPath);
            // Packs the encrypted pieces, key.key and TbFile.xml into tfile; the encrypted pieces
            // and key file are removed only on success, and on failure they stay on disk.
            if (SevZipHelper.Zip7zFiles(zip.ToList(),tfile))
            {
                FileHelper.DeleteFiles(delFiles.ToList());
            }
            else
            {
                LogManager.Instance.Error("生成已加密投标文件失败！");
                return new Tuple<bool, List<string>>(false, dirLists);
            }

            //记录时间
            stopwatch.Stop();
            LogManager.Instance.Info("生成已加密投标文件时间：", stopwatch.ElapsedMilliseconds.ToString());
            return new Tuple<bool, List<string>>(true, dirLists);
        }

        /// <summary>
        /// Shows the password dialog, creates the CA control on it, unlocks the key and runs Check;
        /// it returns true only when all of these pass, and a cancelled dialog returns false
        /// without touching the key.
        /// </summary>
        public static bool Init()
        {
            var frm = new PasswordFrm();
            var result = false;
            try
            {
                certPem = "";
                frm.ShowDialog();
                if (frm.IsOK)
                {
                    WaitHelper.Show("Ca锁校验中，请稍候...");
                    // The control is added to the dialog between BeginInit and EndInit; on success
                    // the dialog is not disposed, which keeps the control alive for the later
                    // calls.
                    cmscom = new AxCMSCOM();
                    cmscom.BeginInit();
                    frm.Controls.Add(cmscom);
                    cmscom.EndInit();
                    var pwd = frm.password;
                    // The control reports that no key is attached as the string "False".
                    if (cmscom.GetUKeyList() == "False")
                    {
                        WaitHelper.Close();
                        UIMessageTip.ShowError("未检测到锁设备!");
                        cmscom = null;
                        return false;
                    }
                    cmscom.ClearPasswd();
                    var value = cmscom.SetPasswd("P11", pwd, 1);
                    if (value)
                    {
                        certPem = cmscom.GetCertEx(1);
                        WaitHelper.Close();
                        // If Check fails, cmscom stays set and certPem filled, but result stays
                        // false, so the finally block disposes the dialog that hosts the control.
                        result = Check();
                        return result;
                    }
                    else
                    {
                        var error = GetLastErrorText();
                        WaitHelper.Close();
                        UIMessageTip.ShowError(error);
                        LogManager.Instance.Error("初始化失败,错误原因：" + error);
                        cmscom = null;
                        return false;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("初始化异常,ex：{0}", ex));
                WaitHelper.Close();
                UIMessageTip.ShowError("AHCA数字证书助手异常，请卸载重新安装！");
                return false;
            }
            finally
            {
                // A failed or cancelled check releases the dialog and the control hosted on it.
                if (!result) frm.Dispose();
            }
        }

        /// <summary>
        /// Accepts the key only if its certificate OU is one of two fixed values and the date from
        /// GetValidPeriod has not passed; a date DateTime.Parse cannot read throws, and Init's
        /// catch reports that as an assistant error.
        /// </summary>
        private static bool Check()
        {
            var ou = GetCertificateOU();
            var arr = new[] { "374", "99" };
            if (!arr.Contains(ou))
            {
                UIMessageTip.ShowError("请插入信e采平台的Ca锁！");
                return false;
            }

            if (DateTime.Now > DateTime.Parse(GetValidPeriod()))
            {
                UIMessageTip.ShowError("您的ca锁已过有效期,请及时延期!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Encrypts to certPem through the control and returns the encrypted data, or an empty
        /// string on failure or exception, which EncryptFiles tests with IsNull.
        /// </summary>
        public static string EncryptString(string aSourceStr)
        {
            var result = string.Empty;
            try
            {
                    var stopwatch = new Stopwatch();
                    stopwatch.Start();

                    if (cmscom.Encrypt(aSourceStr, certPem))
                        result = cmscom.EncryptedData;
                    else
                        LogManager.Instance.Error("加密失败,错误原因：" + GetLastErrorText());

                    stopwatch.Stop();
                    LogManager.Instance.Info("CA加密时间：" + stopwatch.ElapsedMilliseconds);

                    return result;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("加密异常,ex：{0}", ex));
                return result;
            }
        }

        /// <summary>
        /// Decrypts with the key unlocked in Init; like EncryptString it returns an empty string
        /// instead of throwing.
        /// </summary>
        public static string DecryptString(string aSourceStr)
        {
            var result = string.Empty;
            try
            {
                if (cmscom.Decrypt(aSourceStr))
                    result = cmscom.DecryptedData;
                else
                    LogManager.Instance.Error("解密失败,错误原因：" + GetLastErrorText());

                return result;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("解密异常,ex：{0}", ex));
                return result;
            }
        }

        /// <summary>
        /// Signs with the unlocked key and returns an empty string on failure, which EncryptFiles
        /// treats as an abort.
        /// </summary>
        public static string SignString(string aSourceStr)
        {
            var result = string.Empty;
            try
            {
                    var stopwatch = new Stopwatch();
                    stopwatch.Start();

                    if (cmscom.Sign(aSourceStr))
                        result = cmscom.SignedData;
                    else
                        LogManager.Instance.Error("签名失败,错误原因：" + GetLastErrorText());

                    stopwatch.Stop();
                    LogManager.Instance.Info("CA签名时间：" + stopwatch.ElapsedMilliseconds);

                    return result;
            }
            catch (Exception ex)
            {
                LogManager.Instance.Error(string.Format("签名异常,ex：{0}", ex));
                return result;
            }
        }

        /// <summary>
        /// Unlike the methods above, this catches no exceptions from the control, so they reach the
        /// caller.
        /// </summary>
        public static bool VerifyString(string aSourceStr, string signStr)
        {

            return cmscom.Verify(aSourceStr,signStr);

        }

        /// <summary>
        /// Each getter below asks the control for one field of certPem by a numeric field code and
        /// returns the control's string as it is.
        /// </summary>
        public static string GetCertificateName()
        {
            return cmscom.GetCertInfo(certPem, 3007, "");
        }

        public static string GetServiceIdentifier()
        {
            return cmscom.GetCertInfo(certPem, 3031, "");
        }

        public static string GetAcJgdmh()
        {
            return cmscom.GetCertInfo(certPem, 2007, "");
        }

        public static string GetValidPeriodFrom()
        {
            return cmscom.GetCertInfo(certPem, 3041, "");
        }

        public static string GetValidPeriod()
        {
            return cmscom.GetCertInfo(certPem, 3042, "");
        }

        public static string GetValidPeriodTo()
        {
            return cmscom.GetCertInfo(certPem, 3043, "");
        }

        public static string GetLastErrorText()
        {
            // Falls back to a fixed message when the control returns null.
            return cmscom.GetLastErrorInfo(0) ?? "用户取消!";
        }

        public static string GetCertificateOU()
        {
            return cmscom.GetCertInfo(certPem, 3006, "");
        }
    }
}
