/*
 * Attribute that marks a property as a form field, holding its title, field type, an optional
 * FormFieldData list and a sort position. Every constructor forwards to the four-argument one.
 */
using QUANETIX.BT.Common;
using System.Collections.Generic;
using System.ComponentModel;

namespace QUANETIX.BT.Framework
{
    public class FormFieldAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// An omitted type defaults to FormFieldType.文本, and an omitted sort order defaults to 0.
        /// </summary>
        public FormFieldAttribute(string title) : this(title, FormFieldType.文本, null, 0)
        {

        }
        public FormFieldAttribute(string title, int sortOrder) : this(title, FormFieldType.文本, null, sortOrder)
        {

        }
        public FormFieldAttribute(string title, FormFieldType type = FormFieldType.文本, int sortOrder = 0)
             : this(title, type, null, sortOrder)
        {
        }

        public FormFieldAttribute(string title, FormFieldType type = FormFieldType.文本, List<FormFieldData> data = null, int sortOrder = 0)
        {
            Title = title;
            // The title is also stored as the display name, so DisplayName returns the same text.
            DisplayNameValue = title;
            SortOrder = sortOrder;
            FieldType = type;
            Data = data;
        }

        public string Title { get; set; }

        /// <summary>
        /// 排序序号
        /// </summary>
        public int SortOrder { get; set; }

        public FormFieldType FieldType { get; set; }

        public List<FormFieldData> Data { get; set; }

    }

    public class FormFieldData
    {
        public int IntKey { get; set; }

        public string Key { get; set; }

        public string Value { get; set; }
    }
}
