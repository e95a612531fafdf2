/*
 * Fills the 关于 dialog's labels from Const while it is built, opens the company website in the
 * default handler when its link is clicked, and closes on 确定.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace QUANETIX.FT.App.forms
{
    /// <summary>关于: the program's name, version, company and website.</summary>
    public partial class FormAbout : Form
    {
        public FormAbout()
        {
            InitializeComponent();
            lbName.Text = Const.AppName;
            // Const.LocalVersion is shown when it is not null; otherwise the built-in
            // Const.AppVersion is used.
            lbVersion.Text = "版本：" + (Const.LocalVersion ?? Const.AppVersion);
            lbCompany.Text = Const.CompanyName;
            lbWebsite.Text = Const.CompanyWebsite;
        }

        private void lbWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Const.CompanyWebsite);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
