/*
 * Defines plain data classes that XmlSerializer maps to and from XML; none of them has behaviour
 * of its own. Every scalar property is written as an attribute of its element. Three classes
 * (JrgBt, CbrgyclCef and CbrgyclZsf) also nest a list of row objects as repeated child elements,
 * so a document is read as a container holding rows. Decimal properties always appear in output
 * and read as zero when absent, while null strings are left out.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using QUANETIX.BT.Common;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// Flat row made only of attributes. As a root element it is named QtxmMx in no namespace, and
    /// because AnonymousType is set, XmlSerializer emits no named schema type for it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class QtxmMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        /// <summary>
        /// XmlSerializer parses decimal attributes with the invariant culture. Je="12.50" reads as
        /// 12.50m, but a comma separator or an empty value makes deserialization throw
        /// InvalidOperationException rather than yield zero.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }

        /// <summary>
        /// An attribute can only hold a simple value, so this type must serialize as text, for an
        /// enum its member name or XmlEnum value. Reading a value the type does not define fails.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public QUANETIX.BT.Common.QtxmMxXmlb Xmlb { get; set; }
    }

    /// <summary>
    /// Same shape as QtxmMx without the Common-typed attribute, with its decimal under Zdje instead
    /// of Je. Renaming any property changes the attribute name in the XML, so existing files would
    /// no longer match.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ZljeMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zdje { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// Attribute-only row carrying three decimals. Nothing here computes Hj from Sl and Dj, so the
    /// XML values are kept as they are: Sl=2, Dj=3, Hj=7 round-trips unchanged.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ClzgMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Clbh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ggxh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Dj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Hj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// Attribute-only row whose one decimal is Je. Gcnr, like the other strings, is written only
    /// when it is non-null.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ZygczgMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Gcnr { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// Container that mixes a child list with its own attributes. Xh, Mc, Je and Lb are written on
    /// the JrgBt element, and the JrgMx rows go inside it.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class JrgBt
    {

        /// <summary>
        /// XmlElement without XmlArray puts each item as a JrgMx element directly under JrgBt, with
        /// no wrapper. A null or empty list writes no children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("JrgMx")]
        public List<JrgMx> JrgMx { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        /// <summary>
        /// Like Xmlb in QtxmMx, this takes a type from QUANETIX.BT.Common that must serialize as
        /// attribute text.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public QUANETIX.BT.Common.JrgBtLB Lb { get; set; }
    }

    /// <summary>
    /// Row type of JrgBt.JrgMx. Inside the list its element name comes from the XmlElement
    /// attribute. The root settings here apply only when a JrgMx is serialized on its own.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class JrgMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zdsl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhdj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhhj { get; set; }
    }

    /// <summary>
    /// Attribute-only row with three decimals, Xmjz, Fl and Je, none derived from the others here.
    /// Unlike most rows in this file it has no Bz.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ZcbfwfMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Xmjz { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Fwnr { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }
    }

    /// <summary>
    /// Widest attribute-only row. RcjBm and RcjId are separate strings, so either can be absent
    /// without affecting the other.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FbrgyclMx
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjBm { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ggxh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Jhfs { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Sddd { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Dj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Hj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// Container with no attributes of its own, so its XML is just a CbrgyclCef element wrapping
    /// rows.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CbrgyclCef
    {
        /// <summary>
        /// Rows are repeated CbrgyclMxCef elements directly inside the container, and list order
        /// follows document order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("CbrgyclMxCef")]
        public List<CbrgyclMxCef> CbrgyclMxCef { get; set; }

    }

    /// <summary>
    /// Row with four decimal attributes: Sl, Fxxs, JzDj and TbDj. Each is emitted even when zero,
    /// since a decimal here has no null state.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CbrgyclMxCef
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjBm { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ggxh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sl { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fxxs { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal JzDj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal TbDj { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }
    /// <summary>
    /// Adds the decimal QzA beside its rows, so unlike CbrgyclCef its element always carries a QzA
    /// attribute on output.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CbrgyclZsf
    {
        [System.Xml.Serialization.XmlElementAttribute("CbrgyclMxZsf")]
        public List<CbrgyclMxZsf> CbrgyclMxZsf { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal QzA { get; set; }

    }

    /// <summary>
    /// Row type of CbrgyclZsf.CbrgyclMxZsf. It has the same identifying strings as CbrgyclMxCef and
    /// differs only in its decimal attributes.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class CbrgyclMxZsf
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjBm { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Ggxh { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        /// <summary>
        /// QzB, F0 and Ft are decimals like the parent's QzA, but these classes hold no logic
        /// linking a row's values to QzA.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal QzB { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal F0 { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Ft { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }

    }
}
