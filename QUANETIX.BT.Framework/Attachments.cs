/*
 * Maps an attachments block for XmlSerializer: an Attachments element with a Token attribute and
 * any number of Attachment elements directly beneath it, with no wrapper. AttachmentList starts as
 * an empty list, so it is never null for a new object, even when no Attachment element is read.
 * Each Attachment value is a plain string attribute. AuthType is a public field rather than a
 * property, which XmlSerializer handles the same way. Null strings are left out on write, and an
 * absent attribute reads back as null.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    [Serializable()]
    [XmlRootAttribute("Attachments")]
    public class Attachments
    {
        [XmlAttributeAttribute("Token")]
        public string Token { get; set; }

        [XmlElementAttribute("Attachment")]
        public List<Attachment> AttachmentList { get; set; } = new List<Attachment>();
    }
    [Serializable()]
    [XmlRootAttribute("Attachment")]
    public class Attachment
    {
        [XmlAttributeAttribute("authType")]
        public string AuthType;

        [XmlAttributeAttribute("FileType")]
        public string FileType { get; set; }

        [XmlAttributeAttribute("Relation")]
        public string Relation { get; set; }

        [XmlAttributeAttribute("Token")]
        public string Token { get; set; }

        [XmlAttributeAttribute("Value")]
        public string Value { get; set; }

        [XmlAttributeAttribute("DisplayName")]
        public string DisplayName { get; set; }

        [XmlAttributeAttribute("Tips")]
        public string Tips { get; set; }

        [XmlAttributeAttribute("MBName")]
        public string MBName { get; set; }

        [XmlAttributeAttribute("Yjmtbwj")]
        public string Yjmtbwj { get; set; }

        [XmlAttributeAttribute("Wjmtbwj")]
        public string Wjmtbwj { get; set; }
    }
}
