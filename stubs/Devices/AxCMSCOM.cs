// Stand-in for the CA USB key ActiveX control (a device, not rebuilt): it behaves as a machine
// with no key plugged in. No certificate, key or PIN is made here.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxCMSCOMLib
{
    public class AxCMSCOM : Control, ISupportInitialize
    {
        private const string NoKey = "未检测到锁设备!";

        public string EncryptedData => string.Empty;
        public string DecryptedData => string.Empty;
        public string SignedData => string.Empty;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Answers "False": no key is plugged in.</summary>
        public string GetUKeyList() => "False";
        public void ClearPasswd() { }
        public bool SetPasswd(string provider, string password, int type) => false;
        public string GetCertEx(int type) => string.Empty;
        public bool Encrypt(string data, string certPem) => false;
        public bool Decrypt(string data) => false;
        public bool Sign(string data) => false;
        public bool Verify(string data, string signed) => false;
        public string GetCertInfo(string certPem, int item, string exOid) => string.Empty;
        public string GetLastErrorInfo(int type) => NoKey;
    }
}
