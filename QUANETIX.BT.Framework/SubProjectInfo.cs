/*
 * Maps one XML element named Dxgcxx to an object through XmlSerializer. The element's attributes
 * fill the name, code, amount, fee, area and price fields. Each repeated Dwgcxx child element
 * becomes one entry in the list. No namespace is used, and nothing is computed: values pass
 * straight between attributes and properties.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 单项工程
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true), XmlRoot("Dxgcxx", Namespace = "",IsNullable=false)]
    public class SubProjectInfo
    {
        /// <summary>
        /// 单位工程
        /// </summary>
        [XmlElement("Dwgcxx")]
        public List<Dwgcxx> Dwgcxx
        {
            // The Dwgcxx children sit directly under Dxgcxx with no wrapper element. The property
            // has no initializer, so a new instance holds null here until the list is set.
            get;
            set;
        }

        /// <summary>
        /// 单项工程名称
        /// </summary>
        [XmlAttribute("Dxgcmc")]
        public string Dxgcmc
        {
            get;
            set;
        }

        /// <summary>
        /// 单项工程编号
        /// </summary>
        [XmlAttribute("Dxgcbh")]    
        public string SubProjectCode
        {
            get;
            set;
        }

        /// <summary>
        /// 金额
        /// </summary>
        [XmlAttribute("Je")]
        public decimal Je
        {
            // Je is a value type, so when the Je attribute is absent on reading, the property
            // stays 0.
            get;
            set;
        }

        /// <summary>
        /// Bkjzf has no description. Like the other decimal attributes, its text must parse as an
        /// xs:decimal, or deserialization fails.
        /// </summary>
        [XmlAttribute("Bkjzf")]
        public decimal Bkjzf
        {
            get;
            set;
        }

        /// <summary>
        /// 安全文明费
        /// </summary>
        [XmlAttribute("Aqwmf")]
        public decimal SafetyCivilizationFee
        {
            get;
            set;
        }

        /// <summary>
        /// 暂估价
        /// </summary>
        [XmlAttribute("Zgj")]
        public decimal Zgj
        {
            get;
            set;
        }

        /// <summary>
        /// 建筑面积
        /// </summary>
        [XmlAttribute("Jzmj")]
        public decimal FloorArea
        {
            get;
            set;
        }
    }
}
