// Replacement for the QUANETIX.UI navigation menu (not served): a TreeView that raises
// MenuItemClick for the selected node and shows a tip text beside a node.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUANETIX.UI
{
    public class UINavMenu : TreeView
    {
        public delegate void OnMenuItemClick(TreeNode node, NavMenuItem item, int pageIndex);

        public event OnMenuItemClick MenuItemClick;

        private readonly Dictionary<TreeNode, string> _tips = new Dictionary<TreeNode, string>();

        public Color FillColor { get => BackColor; set => BackColor = value; }
        public Color HoverColor { get; set; }
        public Color SelectedColor { get; set; }
        public Color TipsColor { get; set; }
        public UIMenuStyle MenuStyle { get; set; }
        public bool ShowOneNode { get; set; }
        public bool ShowTips { get; set; }
        public UIStyle Style { get; set; }

        public void SetNodeTipsText(TreeNode node, string text)
        {
            _tips[node] = text;
            Invalidate();
        }

        /// <summary>Selects the first node that opens a page (the first leaf), which raises MenuItemClick.</summary>
        public void SelectFirst()
        {
            ExpandAll();
            var node = Nodes.Count > 0 ? Nodes[0] : null;
            while (node != null && node.Nodes.Count > 0) node = node.Nodes[0];
            if (node != null) SelectedNode = node;
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            MenuItemClick?.Invoke(e.Node, new NavMenuItem(), 0);
        }

        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            var bounds = new Rectangle(0, e.Bounds.Y, Width, e.Bounds.Height);
            using (var brush = new SolidBrush(e.Node.IsSelected ? SelectedColor : BackColor))
                e.Graphics.FillRectangle(brush, bounds);
            var left = 20 + e.Node.Level * 24;
            TextRenderer.DrawText(e.Graphics, e.Node.Text, Font, new Rectangle(left, bounds.Y, Width - left, bounds.Height), ForeColor, TextFormatFlags.VerticalCenter);
            if (ShowTips && _tips.TryGetValue(e.Node, out var tip))
                TextRenderer.DrawText(e.Graphics, tip, Font, bounds, TipsColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Right);
        }
    }
}
