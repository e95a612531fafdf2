using System;
using System.Windows.Forms;
using QUANETIX.BT.Framework;

namespace QUANETIX.FT.App
{
    /// <summary>
    /// One row of the info page: the item's label (DisplayName, else Text) and its value; read-only
    /// when IsReadOnly is "1", marked when Required is "1", with Tips as a tool tip.
    /// </summary>
    public partial class LabelInputControl : UserControl
    {
        private readonly SummaryItem _item;

        public LabelInputControl(SummaryItem item)
        {
            InitializeComponent();
            _item = item;
            lbName.Text = string.IsNullOrWhiteSpace(item.DisplayName) ? item.Text : item.DisplayName;
            lbRequired.Visible = item.Required == "1";
            txtValue.Name = item.Token;
            txtValue.Text = item.Value;
            txtValue.ReadOnly = item.IsReadOnly == "1";
            if (!string.IsNullOrWhiteSpace(item.Tips))
            {
                toolTip.SetToolTip(txtValue, item.Tips);
                toolTip.SetToolTip(lbName, item.Tips);
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (!txtValue.ReadOnly) _item.Value = txtValue.Text;
        }
    }
}
