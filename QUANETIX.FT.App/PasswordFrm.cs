using System;
using System.Windows.Forms;

namespace QUANETIX.FT.App
{
    /// <summary>The CA key's PIN dialog: 确定 keeps the typed PIN in password and sets IsOK.</summary>
    public partial class PasswordFrm : Form
    {
        public bool IsOK;

        public string password = string.Empty;

        public PasswordFrm()
        {
            InitializeComponent();
            if (FormMain._isDoubleClickOpenMode) ShowInTaskbar = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            password = txtPassword.Text;
            IsOK = true;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            IsOK = false;
            Close();
        }
    }
}
