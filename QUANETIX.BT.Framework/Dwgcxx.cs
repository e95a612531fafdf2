using System.Collections.Generic;
using System.Xml.Serialization;
using QUANETIX.BT.Common;

namespace QUANETIX.BT.Framework
{
    // 注: 使用“编辑 > 选择性粘贴 > 将 XML 粘贴为类”，可通过复制此 XML 文件内容自动生成此代码。

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Dwgcxx
    {

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FywjMx", IsNullable = false)]
        public List<FywjMx> Fywj { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("BkjzfMx", IsNullable = false)]
        public List<BkjzfMx> Bkjzf { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("SjMx", IsNullable = false)]
        public List<SjMx> Sj { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("QdBt", typeof(QdBt), IsNullable = false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Qdmx", typeof(Qdmx), IsNullable = false)]
        public List<object> Qdxm { get; set; }

        /// <remarks/>
        public Csxm Csxm { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("QtxmMx", IsNullable = false)]
        public List<QtxmMx> Qtxm { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ZljeMx", IsNullable = false)]
        public List<ZljeMx> Zlje { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ClzgMx", IsNullable = false)]
        public List<ClzgMx> Clzg { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ZygczgMx", IsNullable = false)]
        public List<ZygczgMx> Zygczg { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("JrgBt", IsNullable = false)]
        public List<JrgBt> Jrg { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ZcbfwfMx", IsNullable = false)]
        public List<ZcbfwfMx> Zcbfwf { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("FbrgyclMx", IsNullable = false)]
        public List<FbrgyclMx> Fbrgycl { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CbrgyclCef", typeof(CbrgyclCef))]
        [System.Xml.Serialization.XmlElementAttribute("CbrgyclZsf", typeof(CbrgyclZsf))]
        public object Item { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("RcjhzMx", IsNullable = false)]
        public List<RcjhzMx> Rcjhz { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dwgcbh { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dwgcmc { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public DwgcxxZylb Zylb { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jzmj { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SoftName { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SoftNum { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DogNum { get; set; }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string MachineKey { get; set; }
    }
}
