/*
 * Shows the service hotlines in one label and closes on 确定.
 */
using System;
using System.Windows.Forms;

namespace QUANETIX.FT.App.Forms
{
    /// <summary>客服: the service hotlines.</summary>
    public partial class FormService : Form
    {
        public FormService()
        {
            InitializeComponent();
            // The full-width spaces after each line break indent the second and third hotlines
            // under the first number.
            lbHotlines.Text = "服务热线：" + Const.ServiceHotline1 + "\r\n　　　　　" + Const.ServiceHotline2 + "\r\n　　　　　" + Const.ServiceHotline3
                + "\r\nCA服务热线：" + Const.ServiceHotlineCa;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
