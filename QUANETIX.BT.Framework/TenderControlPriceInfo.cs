/*
 * Maps the root element ZhaoBiaoKzjXx to an object through XmlSerializer, with every field carried
 * as an attribute. These cover the tenderer and consultant with their representatives, the
 * preparer and reviewer with their dates, the control price, duration and quality commitment.
 */
using System;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 招标控制价
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true), XmlRoot("ZhaoBiaoKzjXx", Namespace = "",IsNullable=false)]
    public class TenderControlPriceInfo
    {
        /// <summary>
        /// 招标人
        /// </summary>
        [XmlAttribute("Zbr")]
        public string Tenderer
        {
            get;
            set;
        }

        /// <summary>
        /// 咨询单位
        /// </summary>
        [XmlAttribute("Zxr")]
        public string Consultant
        {
            get;
            set;
        }

        /// <summary>
        /// 招标人法人
        /// </summary>
        [XmlAttribute("ZbrDb")]
        public string TendererAgent
        {
            get;
            set;
        }

        /// <summary>
        /// 咨询单位法人
        /// </summary>
        [XmlAttribute("ZxrDb")]
        public string ConsultantAgent
        {
            get;
            set;
        }

        /// <summary>
        /// 编制人
        /// </summary>
        [XmlAttribute("Bzr")]
        public string Preparer
        {
            get;
            set;
        }

        /// <summary>
        /// 复核人
        /// </summary>
        [XmlAttribute("Fhr")]
        public string Reviewer
        {
            get;
            set;
        }

        /// <summary>
        /// 编制日期
        /// </summary>
        [XmlAttribute("BzRq", DataType="date")]
        public DateTime PreparedDate
        {
            // With DataType date, only the date part is written, in xs:date form such as
            // 2020-05-01, and the time of day is dropped. An absent attribute leaves
            // DateTime.MinValue, which is then written back as 0001-01-01.
            get;
            set;
        }

        /// <summary>
        /// 复核日期
        /// </summary>
        [XmlAttribute("FhRq", DataType="date")]
        public DateTime ReviewedDate
        {
            get;
            set;
        }

        /// <summary>
        /// 招标控制价
        /// </summary>
        [XmlAttribute("Zbkzj")]
        public decimal TenderControlPrice
        {
            // The control price is a decimal, so an absent Zbkzj attribute reads as 0.
            get;
            set;
        }

        /// <summary>
        /// 工期
        /// </summary>
        [XmlAttribute("Gq", DataType="integer")]
        public string Duration
        {
            // XmlSerializer maps the xs:integer type to a string, so the duration digits are kept
            // as text and are not converted to a number.
            get;
            set;
        }

        /// <summary>
        /// 质量承诺
        /// </summary>
        [XmlAttribute("Zlcn")]
        public string QualityCommitment
        {
            get;
            set;
        }
    }
}
