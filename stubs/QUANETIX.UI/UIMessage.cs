// Replacement for the QUANETIX.UI message dialogs and tips (not served): a modal message form
// whose buttons answer the question, and a small tip window that closes itself.
using System.Drawing;
using System.Windows.Forms;

namespace QUANETIX.UI
{
    public class UIMessageForm : Form
    {
        public UIMessageForm(string message, string title, bool ask)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(16);
            var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            layout.Controls.Add(new Label { Text = message, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(0, 0, 0, 16) });
            var buttons = new FlowLayoutPanel { AutoSize = true, Anchor = AnchorStyles.Right };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK };
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            if (ask)
            {
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(cancel);
                CancelButton = cancel;
            }
            layout.Controls.Add(buttons);
            Controls.Add(layout);
        }
    }

    public static class UIMessageDialog
    {
        public static bool ShowAskDialog(Form owner, string message, UIStyle style)
        {
            return Show(owner, message, "询问", true) == DialogResult.OK;
        }

        public static void ShowInfoDialog(Form owner, string message, UIStyle style)
        {
            Show(owner, message, "提示", false);
        }

        public static void ShowErrorDialog(Form owner, string message, UIStyle style)
        {
            Show(owner, message, "错误", false);
        }

        private static DialogResult Show(Form owner, string message, string title, bool ask)
        {
            using (var form = new UIMessageForm(message, title, ask))
            {
                // A form hosted inside another (TopLevel false) cannot own a dialog: its top form does.
                var top = owner?.TopLevelControl as Form;
                return top != null && top.Visible ? form.ShowDialog(top) : form.ShowDialog();
            }
        }
    }

    public static class UIMessageTip
    {
        public static void Show(string text)
        {
            ShowTip(text, Color.FromArgb(44, 155, 255), 1000);
        }

        public static void ShowError(string text)
        {
            ShowError(text, 1000);
        }

        public static void ShowError(string text, int delay)
        {
            ShowTip(text, Color.FromArgb(230, 80, 80), delay);
        }

        private static void ShowTip(string text, Color color, int delay)
        {
            var tip = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = color,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                Padding = new Padding(12),
            };
            tip.Controls.Add(new Label { Text = text, AutoSize = true, ForeColor = Color.White });
            var timer = new Timer { Interval = delay };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Close(); };
            tip.Show();
            timer.Start();
        }
    }
}
