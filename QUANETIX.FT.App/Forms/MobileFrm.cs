using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MobileSign;
using QUANETIX.BT.Common.mobileAuth.response.eqianbao;

namespace QUANETIX.FT.App.Forms
{
    /// <summary>
    /// The mobile signing dialog. Type 2 (e签宝) sends DigitalEnvelopeList and receives
    /// SymmetricKeys; type 4 (安心签) sends EncCert4Axb and EncData4Axb and receives Plaintext4Axb.
    /// IsOK is true only when the keys came back.
    /// </summary>
    public partial class MobileFrm : Form
    {
        private readonly int _type;

        public List<string> DigitalEnvelopeList { get; set; } = new List<string>();

        public List<SymmetricKey> SymmetricKeys { get; private set; } = new List<SymmetricKey>();

        public string EncCert4Axb { get; set; }

        public string EncData4Axb { get; set; }

        public string Plaintext4Axb { get; private set; }

        public bool IsOK { get; private set; }

        public MobileFrm(int type)
        {
            InitializeComponent();
            _type = type;
            Text = type == 4 ? "安心签手机解密" : "e签宝手机解密";
        }

        private void MobileFrm_Shown(object sender, EventArgs e)
        {
            lbState.Text = "已发送解密请求，请在手机上确认...";
            Refresh();
            Request();
        }

        /// <summary>Sends the request to the signing service and takes its answer.</summary>
        public void Request()
        {
            var request = _type == 4 ? new List<string> { EncCert4Axb, EncData4Axb } : DigitalEnvelopeList;
            var answer = MobileSignService.Decrypt(_type, request);
            if (answer.Confirmed && answer.Values.Count > 0)
            {
                if (_type == 4) Plaintext4Axb = answer.Values[0];
                else SymmetricKeys = answer.Values.Select(v => new SymmetricKey { decryptStr = v }).ToList();
                IsOK = true;
                lbState.Text = "解密成功！";
                DialogResult = DialogResult.OK;
                return;
            }
            IsOK = false;
            lbState.Text = "解密失败：" + answer.Message;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
