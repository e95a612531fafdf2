/*
 * Shows recent project history as a stack of numbered cards and opens or removes the file behind a
 * card. LoadHistory sorts the History nodes newest first, takes up to HalfPageSize of them and
 * adds each card with a separator, wiring the card's delete and open events back to this page.
 * Deleting drops the node from History, removes its extract folder and raises ExecDeleteCard.
 * Opening reuses the card's extract folder if it still exists. Otherwise it unpacks the file into
 * a new temporary folder, decrypting where the file type needs it, and passes the result to the
 * main form or a stage dialog.
 */
using QUANETIX.BT.Common;
using QUANETIX.BT.Framework;
using QUANETIX.FT.App.Forms;
using AxHWTDPOSTILLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using QUANETIX.UI;

namespace QUANETIX.FT.App
{
    /// <summary>
    /// The history file name, extract folder, open file name and main form are held in static
    /// fields, so every instance shares them and each constructor or open call overwrites them.
    /// </summary>
    public class FormHistory : UIPage
    {
        /// <summary>
        /// 历史记录文件名
        /// </summary>
        static string _historyFileName = string.Empty;
        /// <summary>
        /// zbwj解压文件路径
        /// </summary>
        static string _filePath = string.Empty;
        /// <summary>
        /// 打开压缩文件名
        /// </summary>
        static string _fileName = string.Empty;
        /// <summary>
        /// 历史记录
        /// </summary>
        History _history = null;
        /// <summary>
        /// 主界面
        /// </summary>
        static FormMain _mainFrm = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 删除事件
        /// </summary>
        public event FormHistory.DeleteCardEventHandler ExecDeleteCard;
        /// <summary>
        /// Receives the node that DoDeleteRecord took out of History, after the card and its
        /// extract folder have been removed.
        /// </summary>
        public delegate void DeleteCardEventHandler(HistoryNode historyNode);

        /// <summary>
        /// 触发删除事件
        /// </summary>
        /// <param name="historyNode"></param>
        public void OnDeleteCardExec(HistoryNode historyNode)
        {
            // With no subscriber, the null-conditional call does nothing.
            ExecDeleteCard?.Invoke(historyNode);
        }

        /// <summary>
        /// The getter returns the same instance this page edits, so a delete shows in it at once
        /// through Nodes.Remove.
        /// </summary>
        public History History
        {
            get { return this._history; }
            set
            {
                _history = value;
                // Setting History rebuilds the page from scratch. The separators go too, and a
                // null or empty history leaves the page blank. The old cards are disposed.
                var old = Controls.Cast<Control>().ToList();
                // The controls are copied into a list above before Clear, so they can still be
                // reached and disposed after the collection is emptied.
                Controls.Clear();
                old.ForEach(c => c.Dispose());
                LoadHistory();
            }
        }
        /// <summary>
        /// Added to a card's position only for its displayed number and control name. With
        /// StartIndex 10, the first card reads 11. It does not change which nodes are shown.
        /// </summary>
        public int StartIndex { set; get; } = 0;
        /// <summary>
        /// Caps the number of cards. With 8 nodes and the default of 5, the five newest nodes
        /// (indexes 0 to 4) are shown.
        /// </summary>
        public int HalfPageSize { set; get; } = 5;

        /// <summary>
        /// Only stores its arguments. Cards are built later, by the Load handler or by assigning
        /// History.
        /// </summary>
        public FormHistory(FormMain mainFrm,History history, string historyFileName)
        {
            InitializeComponent();
            // Set after InitializeComponent so that it replaces the Transparent value set there.
            RectColor = Const.FormTitleColor;
            _mainFrm = mainFrm;
            _history = history;
            _historyFileName = historyFileName;
        }

        private void HistoryFrm_Load(object sender, EventArgs e)
        {
            // Builds the cards once, on first show. Later rebuilds happen through the History
            // setter.
            LoadHistory();
        }

        /// <summary>
        /// 催生历史记录卡片
        /// </summary>
        private void LoadHistory()
        {
            // A null history, or one with no nodes, adds no controls at all.
            if (_history == null) return;
            // After sorting, index 0 is the most recently modified node.
            List<HistoryNode> historyNodeAll = _history.Nodes.OrderByDescending(h => h.ModifyTime).ToList();
            int totalCount = historyNodeAll.Count;
            if (totalCount == 0) return;
            //上下切换逆序加载历史卡片
            for (int i = (totalCount > HalfPageSize ? HalfPageSize : totalCount) - 1; i > -1; i--)
            {
                // The loop runs from the last shown index down to 0. In WinForms, of several
                // Top-docked controls, the one added last sits highest, so node 0 (the newest) is
                // added last and ends up at the top.
                HistoryNode node = historyNodeAll[i];
                HistoryControl historyCard = new HistoryControl();
                historyCard.Size = new System.Drawing.Size(750, 70);
                historyCard.Dock = System.Windows.Forms.DockStyle.Top;

                // PadLeft only widens to two digits. Position 1 with StartIndex 0 gives "01", and
                // position 12 stays "12".
                string number = (i + 1 + StartIndex).ToString().PadLeft(2, '0');
                historyCard.Name = "historyCard" + (i + 1 + StartIndex);
                historyCard.uiLinkLabelProjectName.LinkColor = Color.FromArgb(44, 115, 255);

                historyCard.Number = number;
                //项目名称
                historyCard.uiLinkLabelProjectName.Text = node.ProjectName;
                //招标人
                historyCard.Zbr = node.zbr;
                //路径
                historyCard.Path = node.Path;
                //展开目录
                historyCard.Extract = node.Extract;
                // GetExtension keeps the dot, and ToLower lets ".ZBWJ" match too. Any other
                // extension leaves FileSignType at whatever value the card starts with.
                string extension = Path.GetExtension(historyCard.Path);
                switch (extension.ToLower())
                {
                    case ".zbwj":
                        historyCard.FileSignType = HistoryControl.FileType.FT_ZBWJ;
                        break;
                    case ".jmtbwj":
                        historyCard.FileSignType = HistoryControl.FileType.FT_JMTBWJ;
                        break;
                    case ".wjmtbwj":
                        historyCard.FileSignType = HistoryControl.FileType.FT_WJMTBWJ;
                        break;
                    case ".18atb":
                        historyCard.FileSignType = HistoryControl.FileType.FT_GCLQD;
                        break;
                    default:
                        break;
                }

                //删除历史记录
                historyCard.DeleteEvent += new EventHandler(DeleteHistoryEvent);
                //打开文档
                historyCard.OpenProjectEvent += new EventHandler(OpenProjectEvent);

                //分割线
                Panel panel = new Panel();
                panel.BackColor = Color.FromArgb(244, 244, 244);
                panel.Size = new System.Drawing.Size(750, 3);
                panel.Dock = System.Windows.Forms.DockStyle.Top;
                // The separator is added before its card, so under Top docking the card sits just
                // above its own separator line.
                Controls.Add(panel);

                Controls.Add(historyCard);
            }


        }

        /// <summary>
        /// 删除历史记录事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeleteHistoryEvent(object sender,EventArgs e)
        {
            // If the user declines, nothing changes.
            if (UIMessageDialog.ShowAskDialog(this, "是否删除该历史记录？", UIStyle.Blue))
            {
                try
                {
                    // A failed cast or any exception thrown while deleting is only logged, not
                    // shown to the user.
                    HistoryControl historyControl = (HistoryControl)sender;
                    DoDeleteRecord(historyControl, e);
                }
                catch (Exception ex)
                {
                    LogManager.Instance.Error(new string[] { "历史记录删除错误", ex.Message });
                }
            }            
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="historyControl"></param>
        /// <param name="e"></param>
        private void DoDeleteRecord(HistoryControl historyControl, EventArgs e)
        {
            // Only the card is removed here. The separator panel added with it stays in Controls.
            this.Controls.Remove(historyControl);

            var delPath = historyControl.Path;
            var delExtract = historyControl.Extract;
            // Matches on Path and takes the first such node. If none matches, delNode is null,
            // List.Remove removes nothing, and subscribers receive null.
            var delNode = _history.Nodes.Find(n => n.Path == delPath);
            _history.Nodes.Remove(delNode);

            //删除对应文件夹内容
            try
            {
                // Deletes the extract folder recursively. Any failure, such as a locked file, is
                // swallowed so the rest of the delete still finishes.
                if (Directory.Exists(delExtract))
                {
                    Directory.Delete(delExtract, true);
                }

            }
            catch { }

            OnDeleteCardExec(delNode);
        }

        /// <summary>
        /// 打开工程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenProjectEvent(object sender, EventArgs e)
        {
            // Both flags are reset first so state from the previous open does not carry into this
            // one.
            GlobalHelper.IsMultiStageBid = false;

            FormMain._isDoubleClickOpenMode = false;

            try
            {                
                HistoryControl historyControl = (HistoryControl)sender;

                string filePath = historyControl.Path;
                HistoryControl.FileType fileType = historyControl.FileSignType;
                // _filePath starts as the card's extract folder and is replaced by a new temporary
                // folder below if that folder is gone.
                _filePath = historyControl.Extract;
                // A missing source file offers to delete the record. Whatever the answer, the
                // method returns without opening, and the outer finally still closes any wait
                // indicator.
                if (!File.Exists(filePath))
                {
                    if (UIMessageDialog.ShowAskDialog(this, "文件不存在，是否删除该记录？", UIStyle.Blue))
                    {
                        this.Controls.Remove(historyControl);
                        DoDeleteRecord(historyControl, e);
                    }
                    return;
                }

                // For example, "D:\a\bid.zbwj" gives "bid", which is passed to the main form as
                // the project file name.
                _fileName = Path.GetFileNameWithoutExtension(filePath);

                //判断缓存是否已存在 不存在则重新创建缓存目录
                if (Directory.Exists(_filePath))
                {
                    //判断文件是否有清标报告，修改上面文件的bool值
                    string stageInfoPath = Path.Combine(_filePath, "StageInfo.xml");
                    // This is the reuse path: nothing is unpacked again. A StageInfo.xml in the
                    // folder marks a multi-stage bid, and its contents are loaded into
                    // GlobalHelper.StageInfo.
                    if (File.Exists(stageInfoPath))
                    {
                        GlobalHelper.IsMultiStageBid = true;

                        GlobalHelper.StageInfo = XmlHelper.DeserializeByPath<StageInfo>(stageInfoPath);
                        // A .zbwj file opens directly even when it is multi-stage. Every other
                        // type goes through the modal StageForm instead.
                        if (fileType == HistoryControl.FileType.FT_ZBWJ)
                        {
                            _mainFrm.OpenProject(filePath, _filePath, _fileName, fileType, _filePath);
                        }                        
                        else
                        {
                            _mainFrm._stageForm = new StageForm(_mainFrm, filePath, _filePath, _fileName, fileType);
                            _mainFrm._stageForm.ShowDialog(this);
                        }
                    }
                    else
                    {
                        GlobalHelper.IsMultiStageBid = false;

                        _mainFrm.OpenProject(filePath, _filePath, _fileName, fileType, _filePath);
                    }

                    // Returning here skips the unpack and decrypt steps below entirely.
                    return;
                }


                // isCADecryptOK starts true and only the encrypted branch can clear it. Every
                // other type that gets past its early returns therefore reaches OpenProject at the
                // end. The folder path below is made unique by a new GUID.
                bool isCADecryptOK = true;
                //缓存文件夹不存在，重建
                _filePath = Path.Combine(PathHelper.AppTemporaryDir, Guid.NewGuid().ToString());
                //判断是否存在
                if (!Directory.Exists(_filePath)) Directory.CreateDirectory(_filePath);


                if (fileType == HistoryControl.FileType.FT_ZBWJ)
                {
                    WaitHelper.Show("文件解析中，请稍候...");
                    // The wait indicator is closed before the result is checked. On failure an
                    // error is shown and the method returns before OpenProject.
                    bool un7Z = SevZipHelper.Un7Z(filePath, _filePath, "");
                    WaitHelper.Close();
                    if (!un7Z)
                    {
                        UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                        return;
                    }

                    //判断文件是否有清标报告，修改上面文件的bool值
                    string stageInfoPath = Path.Combine(_filePath, "StageInfo.xml");
                    // For a .zbwj file this only sets the multi-stage flag and StageInfo. The file
                    // then opens through OpenProject at the end, with no StageForm.
                    GlobalHelper.IsMultiStageBid = File.Exists(stageInfoPath);

                    if (GlobalHelper.IsMultiStageBid)
                    {
                        GlobalHelper.StageInfo = XmlHelper.DeserializeByPath<StageInfo>(stageInfoPath);
                    }
                }
                else if(fileType == HistoryControl.FileType.FT_GCLQD)
                {
                    WaitHelper.Show("文件解析中，请稍候...");
                    // One GUID names both the .18atb copy and the PDF, so they pair up and cannot
                    // clash with other files in the folder.
                    string guidStr = Guid.NewGuid().ToString();
                    string fileName18atb = guidStr + ".18atb";
                    string path18atb = Path.Combine(_filePath, fileName18atb);
                    File.Copy(filePath, path18atb, true);

                    string pdfFileName = guidStr + ".pdf";
                    string pdfPath = Path.Combine(_filePath, pdfFileName);

                    //解析18atb内容
                    JingJiBiao jingJiBiao = XmlHelper.DeserializeByPath<JingJiBiao>(path18atb);
                    // A null result from deserializing is treated as a parse failure. The
                    // indicator is closed before the error dialog appears.
                    if (jingJiBiao == null)
                    {
                        WaitHelper.Close();
                        UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                        return;
                    }

                    // XmlToPdf is given the parsed data. MergePdfFiles then combines the files in
                    // PathHelper.AppTempCopeDirByReport into pdfPath inside the extract folder.
                    XmlBillHelper.XmlToPdf(jingJiBiao);
                    MergePdfHelper.MergePdfFiles(PathHelper.AppTempCopeDirByReport, pdfPath);


                    WaitHelper.Close();

                }

                else if(fileType == HistoryControl.FileType.FT_WJMTBWJ || fileType == HistoryControl.FileType.FT_JMTBWJ)
                {
                    // Encrypted and unencrypted bid files are unpacked the same way. They differ
                    // only in the handling after the multi-stage check.
                    WaitHelper.Show("文件解析中，请稍候...");
                    bool un7Z = SevZipHelper.Un7Z(filePath, _filePath, "");
                    WaitHelper.Close();
                    if (!un7Z)
                    {
                        UIMessageDialog.ShowErrorDialog(this, "文件解析失败!", UIStyle.Red);
                        return;
                    }

                    //判断文件是否有清标报告，修改上面文件的bool值
                    string stageInfoPath = Path.Combine(_filePath, "StageInfo.xml");
                    GlobalHelper.IsMultiStageBid = File.Exists(stageInfoPath);

                    if (GlobalHelper.IsMultiStageBid)
                    {
                        GlobalHelper.StageInfo = XmlHelper.DeserializeByPath<StageInfo>(stageInfoPath);
                        // A multi-stage bid file is opened through the modal StageForm, and the
                        // method returns, which skips OpenProject.
                        _mainFrm._stageForm = new StageForm(_mainFrm, filePath, _filePath, _fileName, fileType);
                        _mainFrm._stageForm.ShowDialog(this);
                        return;
                    }
                    else
                    {
                        //非分段投标文件
                        string extension = Path.GetExtension(filePath);

                        //未加密-文件解析
                        if (extension.ToLower().Equals(".wjmtbwj"))
                        {
                            // An unencrypted single-stage file needs no key. After this call it
                            // falls through to OpenProject at the end.
                            _mainFrm.TbFileCommonHandle(_filePath);

                        }

                        //已加密-文件解析 CA解密
                        else if (extension.ToLower().Equals(".jmtbwj"))
                        {
                            // 获取TbFile的key.key
                            string encKeyFilePath = Path.Combine(_filePath, "key.key");
                            // The content of key.key is the encrypted key. It is handed to
                            // whichever provider below decrypts it into the password.
                            string encKeyFileContent = FileHelper.Read(encKeyFilePath);

                            string password = string.Empty;

                            //获取本地公钥识别口令来源(1-ca 2-e签宝 3-安心签)
                            string tbFilePath = Path.Combine(_filePath, "TbFile.xml");
                            Signs signs = XmlHelper.DeserializeByPath<Signs>(tbFilePath);
                            // authType is read from the sign list in TbFile.xml. If the entry is
                            // missing or blank, the CA branch is used.
                            string authType = signs.SignList.Find(s => s.Token == "authType")?.Value;

                            if (string.IsNullOrWhiteSpace(authType) || authType == EnumUtil.GetDescription(AuthTypeEnum.e_Ca, true))
                            {
                                // If Init fails, the method returns without any message from this
                                // code.
                                bool ok = AhCaService.Init();
                                if (!ok)
                                    return;

                                WaitHelper.Show("文件解密中，请稍候...");
                                password = AhCaService.DecryptString(encKeyFileContent);

                            }
                            else if (authType == EnumUtil.GetDescription(AuthTypeEnum.eqianbao, true))
                            {
                                //调用e签宝SDK
                                //多条(mchKey=应用key&mchKeyPw=应用key密码)
                                MobileFrm frm = new MobileFrm(2) { DigitalEnvelopeList = new List<string> { encKeyFileContent } };
                                // Mode 2 receives the key content as a list. If the user cancels,
                                // the method returns. Otherwise the password is the first
                                // decrypted key, or null if there is none.
                                frm.ShowDialog(this);
                                if (!frm.IsOK)
                                    return;
                                password = frm.SymmetricKeys?.FirstOrDefault()?.decryptStr;

                            }
                            else if (authType == EnumUtil.GetDescription(AuthTypeEnum.eaxb, true))
                            {
                                //调用a.x.b SDK 
                                //单条(encCert=SignData;encData= 互解密串)
                                MobileFrm frm = new MobileFrm(4);
                                // Mode 4 takes the SignData entry as the certificate and the key
                                // content as the data. Its plaintext becomes the password.
                                frm.EncCert4Axb = signs.SignList.Find(s => s.Token == "SignData")?.Value;
                                frm.EncData4Axb = encKeyFileContent;
                                frm.ShowDialog(this);
                                if (!frm.IsOK)
                                {
                                    return;
                                }
                                password = frm.Plaintext4Axb;

                            }

                            // A blank password from any branch ends with an error. This includes
                            // an authType that matches none of the branches, since the password
                            // then stays empty.
                            if (string.IsNullOrWhiteSpace(password))
                            {
                                WaitHelper.Close();
                                UIMessageDialog.ShowErrorDialog(this, "解密失败！", UIStyle.Red);
                                return;
                            }

                            // Only the auth type is logged, not the password.
                            LogManager.Instance.Info(new[] { authType + "解密成功" });

                            // 解密验证口令
                            string[] fileNames = Directory.GetFiles(_filePath, "*.JMTBWJ");

                            try
                            {
                                // Every *.JMTBWJ file in the extract folder is decrypted in
                                // parallel. A null result for one file marks failure but does not
                                // stop the others.
                                Parallel.ForEach(fileNames, (item) =>
                                {
                                    #region ReadFile
                                    using (FileStream handleFile = new FileStream(item, FileMode.Open, FileAccess.Read))
                                    {
                                        byte[] handleByte = new byte[handleFile.Length];
                                        handleFile.Read(handleByte, 0, (int)handleFile.Length);

                                        byte[] fileContent = AesEncryptHelper.AESDecrypt(handleByte, password + "0");
                                        if (fileContent == null)
                                        {
                                            isCADecryptOK = false;
                                            return;
                                        }
                                        string decryptionFileName = Path.GetFileNameWithoutExtension(item);
                                        // The output keeps the base name with a .zip extension.
                                        // For example, "part1.JMTBWJ" becomes "part1.zip" in the
                                        // same folder.
                                        string decryptionFilePath = _filePath + "\\" + decryptionFileName + ".zip";
                                        
                                        using (FileStream file = new FileStream(decryptionFilePath, FileMode.Create, FileAccess.ReadWrite))
                                        {
                                            file.Write(fileContent, 0, fileContent.Length);
                                            file.Close();
                                            file.Dispose();

                                        }

                                        #region 释放内存
                                        handleFile.Close();
                                        handleFile.Dispose();
                                        handleByte = null;
                                        fileContent = null;
                                        // Each buffer holds a whole file, so the references are
                                        // dropped and a collection is forced before the next file
                                        // is handled.
                                        GC.Collect();
                                        #endregion
                                    }
                                    #endregion
                                });



                            }
                            catch (Exception)
                            {
                                // Parallel.ForEach gathers exceptions from its workers into one
                                // AggregateException. Catching that here turns any worker failure
                                // into a decryption failure.
                                isCADecryptOK = false;
                            }
                            finally
                            {
                                // Closes the indicator opened before CA decryption. The outer
                                // finally calls Close again in any case.
                                WaitHelper.Close();
                            }
                            _mainFrm.TbFileCommonHandle(_filePath);
                        }
                    }


                    


                   
                }


                // OpenProject is skipped only when some file failed to decrypt, which is shown.
                if (isCADecryptOK)
                {
                    // This is reached by .zbwj, .18atb, unencrypted and encrypted single-stage
                    // opens that did not return earlier.
                    _mainFrm.OpenProject(filePath, _filePath, _fileName, fileType, _filePath);
                }
                else UIMessageDialog.ShowErrorDialog(this, "解密失败！", UIStyle.Red);
                return;
            }
            finally
            {
                // Runs on every exit, early returns included. Exceptions are not caught here, so
                // they propagate to the caller after the indicator is closed.
                WaitHelper.Close();
            }
            

        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the shown code, so in practice this only passes
            // disposal on to the base class.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides the layout values, this wires the Load handler that builds the first set of
        /// cards. RectColor is set to Transparent here and later replaced by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // HistoryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "FormHistory";
            this.RectColor = System.Drawing.Color.Transparent;
            this.Style = QUANETIX.UI.UIStyle.Custom;
            this.Text = "HistoryFrm";
            this.Load += new System.EventHandler(this.HistoryFrm_Load);
            this.ResumeLayout(false);

        }
    }
}
