// Replacement for the QUANETIX.UI WinForms control library, which is not served: only the members
// the viewer calls, on plain WinForms controls. Style values are kept; colours and fonts are
// applied where WinForms has the matching property.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QUANETIX.UI
{
    public enum UIStyle { Custom, Blue, Red }

    public enum UICornerRadiusSides { None }

    public enum UIMenuStyle { Custom }

    public class UIForm : Form
    {
        public UIForm()
        {
            Font = new Font("微软雅黑", 12F);
        }

        public UIStyle Style { get; set; }
        public Color RectColor { get; set; }
        public bool ShowRadius { get; set; }
        public bool ShowShadow { get; set; }
        public bool ShowRect { get; set; }
        private bool _showTitle = true;

        /// <summary>A form without a title has no border either, as when it is hosted inside another.</summary>
        public bool ShowTitle
        {
            get => _showTitle;
            set
            {
                _showTitle = value;
                if (!value) FormBorderStyle = FormBorderStyle.None;
            }
        }
        public Color TitleColor { get; set; }
        public Color TitleForeColor { get; set; }

        /// <summary>
        /// Kept, not applied: the layout is designed in pixels for 微软雅黑 12pt at 96 DPI, and where a
        /// substitute font stands in, scaling by its metrics would move the controls that the code
        /// places at fixed points.
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get; set; }

        /// <summary>The title bar is drawn in the top padding, as the form has no system caption of its own style.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowTitle || Padding.Top <= 0 || !TopLevel) return;
            var bar = new Rectangle(0, 0, ClientSize.Width, Padding.Top);
            using (var brush = new SolidBrush(TitleColor))
                e.Graphics.FillRectangle(brush, bar);
            bar.X += 8;
            TextRenderer.DrawText(e.Graphics, Text, Font, bar, TitleForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class UIPage : Form
    {
        public UIPage()
        {
            FormBorderStyle = FormBorderStyle.None;
            Font = new Font("微软雅黑", 12F);
        }

        public UIStyle Style { get; set; }
        public Color RectColor { get; set; }
        /// <summary>No page is bound to a menu node here, so every page and node has index 0.</summary>
        public int PageIndex { get; } = 0;
        public int Symbol { get; set; }

        /// <summary>
        /// Kept, not applied: the layout is designed in pixels for 微软雅黑 12pt at 96 DPI, and where a
        /// substitute font stands in, scaling by its metrics would move the controls that the code
        /// places at fixed points.
        /// </summary>
        public new AutoScaleMode AutoScaleMode { get; set; }
    }

    public class UIPanel : Panel
    {
        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color RectColor { get; set; }
        public UICornerRadiusSides RadiusSides { get; set; }
        public ToolStripStatusLabelBorderSides RectSides { get; set; }
        public UIStyle Style { get; set; }
    }

    /// <summary>A panel whose title bar (the top padding) shows its Text.</summary>
    public class UITitlePanel : UIPanel
    {
        public UITitlePanel()
        {
            AutoScroll = true;
            DoubleBuffered = true;
        }

        public bool ShowCollapse { get; set; }
        public HorizontalAlignment TextAlign { get; set; }
        public Color TitleColor { get; set; } = Color.FromArgb(44, 155, 255);
        public int TitleInterval { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var bar = new Rectangle(0, 0, Width, Math.Max(Padding.Top, Font.Height + 8));
            using (var brush = new SolidBrush(TitleColor))
                e.Graphics.FillRectangle(brush, bar);
            var flags = TextAlign == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                : TextAlign == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
            bar.Inflate(-TitleInterval, 0);
            TextRenderer.DrawText(e.Graphics, Text, Font, bar, ForeColor, flags | TextFormatFlags.VerticalCenter);
        }
    }

    /// <summary>A picture button: the image at ImageOffset and the text placed by TextAlign.</summary>
    public class UIImageButton : PictureBox
    {
        public UIImageButton()
        {
            Cursor = Cursors.Hand;
        }

        public Point ImageOffset { get; set; }
        public ContentAlignment TextAlign { get; set; } = ContentAlignment.MiddleCenter;

        [Browsable(true)]
        public override string Text { get => base.Text; set { base.Text = value; Invalidate(); } }

        [Browsable(true)]
        public override Font Font { get => base.Font; set => base.Font = value; }

        public void ShowContextMenuStrip(ContextMenuStrip menu, Point offset)
        {
            menu.Show(this, offset);
        }

        /// <summary>Paints the image at ImageOffset in place of PictureBox's own image painting.</summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (Image != null) pe.Graphics.DrawImage(Image, ImageOffset.X, ImageOffset.Y, Image.Width, Image.Height);
            TextRenderer.DrawText(pe.Graphics, Text, Font, ClientRectangle, ForeColor, ToFlags(TextAlign));
        }

        private static TextFormatFlags ToFlags(ContentAlignment align)
        {
            var s = align.ToString();
            var flags = s.StartsWith("Top") ? TextFormatFlags.Top : s.StartsWith("Bottom") ? TextFormatFlags.Bottom : TextFormatFlags.VerticalCenter;
            return flags | (s.EndsWith("Left") ? TextFormatFlags.Left : s.EndsWith("Right") ? TextFormatFlags.Right : TextFormatFlags.HorizontalCenter);
        }
    }

    public class UIContextMenuStrip : ContextMenuStrip
    {
    }

    public class UILabel : Label
    {
        public UIStyle Style { get; set; }
    }

    public class UILinkLabel : LinkLabel
    {
        public UIStyle Style { get; set; }
    }

    public class NavMenuItem
    {
    }
}
