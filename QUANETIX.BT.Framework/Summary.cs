/*
 * Maps summary XML in three levels: Summarys holds SummaryTitle elements, each title holds
 * SummaryItems groups, and each group holds SummaryItem entries. The lists are mapped with
 * XmlElement, so children appear directly under their parent with no wrapper element, and each
 * list starts empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using QUANETIX.BT.Common;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 基础信息
    /// </summary>
    [Serializable, XmlRoot("SummaryTitle")]
    public class SummaryTitle
    {
        [XmlAttribute("Token")]
        public string Token;
        [XmlAttribute("Text")]
        public string Text;
        [XmlAttribute("DisplayName")]
        public string DisplayName;
        [XmlElement("SummaryItems")]
        public List<SummaryItems> SummaryItemList { get; set; } = new List<SummaryItems>();
    }

    [Serializable, XmlRoot("Summarys")]
    public class Summarys
    {
        [XmlElement("SummaryTitle")]
        public List<SummaryTitle> SummaryTitleList { get; set; } = new List<SummaryTitle>();
    }

    [Serializable, XmlRoot("SummaryItems")]
    public class SummaryItems
    {
        [XmlElement("SummaryItem")]
        public List<SummaryItem> SummaryItemList { get; set; } = new List<SummaryItem>();
    }

    [Serializable, XmlRoot("SummaryItem")]
    public class SummaryItem
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }
        [XmlAttribute("Text")]
        public string Text { get; set; }

        /// <summary>
        /// This is private, so XmlSerializer skips it and only Value is written or read.
        /// </summary>
        private string _value { get; set; }

        [XmlAttribute("Value")]
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // When the IsNotNull check from QUANETIX.BT.Common passes, surrounding whitespace
                // is removed: " 12 " is stored as "12". Otherwise the value is kept unchanged.
                if (_value.IsNotNull())
                    _value = _value.Trim();
            }
        }
        [XmlAttribute("Kind")]
        public string Kind { get; set; }
        /// <summary>
        /// Required, Visible and IsReadOnly are strings, so their text is kept exactly as written
        /// in the XML rather than parsed as bool.
        /// </summary>
        [XmlAttribute("Required")]
        public string Required { get; set; }
        [XmlAttribute("Visible")]
        public string Visible { get; set; }
        [XmlAttribute("IsReadOnly")]
        public string IsReadOnly { get; set; }
        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
        [XmlAttribute("Tips")]
        public string Tips { get; set; }
    }

}
