using System.Drawing;
using System.Windows.Forms;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// A small "please wait" window, shown without blocking; Close may be called any number of times.
    /// </summary>
    public static class WaitHelper
    {
        private static Form _form;

        public static void Show(string message)
        {
            Close();
            _form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = Color.White,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(24),
            };
            _form.Controls.Add(new Label { Text = message, AutoSize = true });
            _form.Show();
            _form.Refresh();
        }

        public static void Close()
        {
            var form = _form;
            _form = null;
            if (form != null && !form.IsDisposed) form.Close();
        }
    }
}
