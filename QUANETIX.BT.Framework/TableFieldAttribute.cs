/*
 * Attribute giving a table column its title, which is reused as the display name, and whether it
 * is sortable. IndexOf always starts at 0, and SortField starts unset.
 */
using QUANETIX.BT.Common;
using System.ComponentModel;

namespace QUANETIX.BT.Framework
{
    public class TableFieldAttribute : DisplayNameAttribute
    {
        public TableFieldAttribute(string title = "", bool isNeedSort = true)
        {
            Title = title;
            DisplayNameValue = title;
            IndexOf = 0;
            IsNeedSort = isNeedSort;
        }

        public string Title { get; set; }

        /// <summary>
        /// 从左到右的列索引
        /// </summary>
        public int IndexOf { get; set; }

        public bool IsNeedSort { get; set; }

        public string SortField { get; set; }
    }
}
