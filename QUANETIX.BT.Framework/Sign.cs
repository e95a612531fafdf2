/*
 * Maps a Signs XML element that carries a WaterMark attribute and repeated Sign children. Each
 * Sign stores its token, text, value, seal and signature data, and their locations, as string
 * attributes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    [Serializable, XmlRoot("Signs")]
    public class Signs
    {
        [XmlAttribute("WaterMark")]
        public string WaterMark { get; set; }
        /// <summary>
        /// Sign elements sit directly under Signs with no wrapping list element, and the list
        /// starts empty.
        /// </summary>
        [XmlElement("Sign")]
        public List<Sign> SignList { get; set; } = new List<Sign>();
    }

    [Serializable, XmlRoot("Sign")]
    public class Sign
    {
        [XmlAttribute("Token")]
        public string Token { get; set; }
        [XmlAttribute("Text")]
        public string Text { get; set; }
        [XmlAttribute("Value")]
        public string Value { get; set; }
        [XmlAttribute("Seal")]
        public string Seal { get; set; }
        [XmlAttribute("SealLocation")]
        public string SealLocation { get; set; }
        [XmlAttribute("Signature")]
        public string Signature { get; set; }
        [XmlAttribute("SignatureLocation")]
        public string SignatureLocation { get; set; }
    }
}
