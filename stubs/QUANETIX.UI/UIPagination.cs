// Replacement for the QUANETIX.UI pager (not served): page buttons over a list data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QUANETIX.UI
{
    public class UIPagination : UIPanel
    {
        public delegate void OnPageChangeEventHandler(object sender, object pagingSource, int pageIndex, int count);

        public event OnPageChangeEventHandler PageChanged;

        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private int _totalCount, _pageSize = 20, _pagerCount = 7, _activePage = 1;

        public UIPagination()
        {
            Controls.Add(_buttons);
        }

        public object DataSource { get; set; }

        /// <summary>A new count starts again at the first page.</summary>
        public int TotalCount { get => _totalCount; set { _totalCount = Math.Max(0, value); _activePage = 1; Rebuild(); } }

        public int PageSize { get => _pageSize; set { _pageSize = Math.Max(1, value); Rebuild(); } }

        public int PagerCount { get => _pagerCount; set { _pagerCount = Math.Max(1, value); Rebuild(); } }

        public int PageCount => (TotalCount + PageSize - 1) / PageSize;

        /// <summary>The page shown; setting it raises PageChanged with that page's slice of DataSource.</summary>
        public int ActivePage
        {
            get => _activePage;
            set
            {
                if (PageCount == 0) return;
                _activePage = Math.Min(Math.Max(1, value), PageCount);
                Rebuild();
                var start = (_activePage - 1) * PageSize;
                var count = Math.Min(PageSize, TotalCount - start);
                object slice = (DataSource as IEnumerable)?.Cast<object>().Skip(start).Take(count).ToList();
                PageChanged?.Invoke(this, slice, _activePage, count);
            }
        }

        private void Rebuild()
        {
            _activePage = Math.Min(Math.Max(1, _activePage), Math.Max(1, PageCount));
            _buttons.Controls.Clear();
            if (PageCount == 0) return;
            AddButton("<", _activePage - 1, _activePage > 1);
            var first = Math.Max(1, Math.Min(_activePage - PagerCount / 2, PageCount - PagerCount + 1));
            for (var page = first; page < first + PagerCount && page <= PageCount; page++)
                AddButton(page.ToString(), page, page != _activePage);
            AddButton(">", _activePage + 1, _activePage < PageCount);
        }

        private void AddButton(string text, int page, bool enabled)
        {
            var button = new Button { Text = text, Enabled = enabled, AutoSize = true, Font = Font, FlatStyle = FlatStyle.Flat };
            if (page == _activePage && text == page.ToString()) button.ForeColor = Color.FromArgb(44, 155, 255);
            button.Click += (s, e) => ActivePage = page;
            _buttons.Controls.Add(button);
        }
    }
}
