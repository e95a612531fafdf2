/*
 * Maps cost bill rows for XmlSerializer: scalar values are attributes and child rows are elements.
 * Qdmx rows repeat directly inside QdBt. Each Qdmx holds a Qdxdezj wrapper of QdxdezjMx rows and a
 * Qdxrcjhl wrapper of QdxrcjhlMx rows, and each QdxdezjMx holds a Qdxdercjhl wrapper of
 * QdxdercjhlMx rows. Csxm wraps ZjCsMx rows in ZjCs, while FywjMx, BkjzfMx and SjMx are flat.
 * Decimal and bool attributes are always written, even as 0 or false, and an absent one reads back
 * as that default; null strings are omitted. Jsjc is a decimal in BkjzfMx but a string in SjMx.
 */
using QUANETIX.BT.Common;
using System;
using System.Collections.Generic;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 反馈文件明细
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FywjMx
    {

        /// <summary>
        /// 序号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }
        /// <summary>
        /// 增干基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zgj { get; set; }

        /// <summary>
        /// 费用数据类别
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public FywjMxFyxlb Fyxlb { get; set; }
    }

    /// <summary>
    /// 暂估价明细
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class BkjzfMx
    {

        /// <summary>
        /// 序号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bm { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }
        /// <summary>
        /// 取费基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Qfjs { get; set; }

        /// <summary>
        /// 计算基础
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jsjc { get; set; }

        /// <summary>
        /// 费率(%)
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fl { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        /// <summary>
        /// 费用数据类别
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public BkjzfMxFyxlb Fyxlb { get; set; }
    }

    /// <summary>
    /// 税金明细
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class SjMx
    {

        /// <summary>
        /// 序号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        /// <summary>
        /// 取费基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Qfjs { get; set; }
        /// <summary>
        /// 计算基础
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Jsjc { get; set; }

        /// <summary>
        /// 费率(%)
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fl { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        /// <summary>
        /// 费用数据类别
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public SjMxFyxlb Fyxlb { get; set; }
    }

    /// <summary>
    /// 措施项目明细包头
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class QdBt
    {
        /// <summary>
        /// XmlElement on a list writes each row as its own Qdmx element directly under QdBt, with
        /// no wrapper. The property has no initializer, so a QdBt built in code holds null here
        /// until a list is assigned, and serializing it then writes no Qdmx elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Qdmx")]
        public List<Qdmx> Qdmx { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bm { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        /// <summary>
        /// 增干基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zgj { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// 措施项目明细
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Qdmx
    {
        /// <summary>
        /// XmlArrayItem without an XmlArray attribute nests the rows under a wrapper element named
        /// after the property, Qdxdezj, with one QdxdezjMx element per row. IsNullable = false
        /// means a null row is skipped on write rather than written as a nil element. Like every
        /// list in this file, it starts null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("QdxdezjMx", IsNullable = false)]
        public List<QdxdezjMx> Qdxdezj { get; set; }

        /// <summary>
        /// This uses the same wrapper layout as Qdxdezj: a Qdxrcjhl element holding QdxrcjhlMx
        /// rows, read and written independently of the Qdxdezj list of the same Qdmx.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("QdxrcjhlMx", IsNullable = false)]
        public List<QdxrcjhlMx> Qdxrcjhl { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        /// <summary>
        /// 清单编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Qdbm { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        /// <summary>
        /// 项目特征
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xmtz { get; set; }

        /// <summary>
        /// 工程内容
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Gcnr { get; set; }

        /// <summary>
        /// 计算规则
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Jsgz { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sl { get; set; }

        /// <summary>
        /// 综合单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhdj { get; set; }

        /// <summary>
        /// 人工费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rgf { get; set; }

        /// <summary>
        /// 材料费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zcf { get; set; }

        /// <summary>
        /// 施工配置费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sbf { get; set; }

        /// <summary>
        /// 非施工配置费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fcf { get; set; }

        /// <summary>
        /// 材料消耗费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Clf { get; set; }

        /// <summary>
        /// 间接费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jxf { get; set; }

        /// <summary>
        /// 人工机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rgjj { get; set; }
        /// <summary>
        /// 材料机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zcjj { get; set; }

        /// <summary>
        /// 非施工机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fcjj { get; set; }

        /// <summary>
        /// 施工机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sbjj { get; set; }

        /// <summary>
        /// 材料消耗机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Cljj { get; set; }

        /// <summary>
        /// 间接机械费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jxjj { get; set; }

        /// <summary>
        /// 综合管理费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhf { get; set; }

        /// <summary>
        /// 规费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Glf { get; set; }

        /// <summary>
        /// 利润
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Lr { get; set; }

        /// <summary>
        /// 综合合计
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhhj { get; set; }

        /// <summary>
        /// 增干基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zgj { get; set; }

        /// <summary>
        /// 小批试报价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Xpsbj { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }

    /// <summary>
    /// Forms one row inside a Qdmx's Qdxdezj wrapper and can carry its own Qdxdercjhl wrapper, the
    /// third level of the tree. The XmlRoot attribute only names the element when this type is
    /// serialized on its own. Nested inside Qdmx, the element name comes from the XmlArrayItem on
    /// Qdxdezj.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class QdxdezjMx
    {
        /// <summary>
        /// The wrapper is named Qdxdercjhl and holds one QdxdercjhlMx element per row; null rows
        /// are skipped on write.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("QdxdercjhlMx", IsNullable = false)]
        public List<QdxdercjhlMx> Qdxdercjhl { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Debm { get; set; }

        /// <summary>
        /// GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DeGuid { get; set; }
        /// <summary>
        /// 原始编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string YsDebm { get; set; }
        /// <summary>
        /// 开口判断
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dekbz { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Dw { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sl { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Dj { get; set; }
        /// <summary>
        /// 人工费单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rgf { get; set; }
        /// <summary>
        /// 材料机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zcf { get; set; }
        /// <summary>
        /// 施工配置费单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sbf { get; set; }
        /// <summary>
        /// 非施工配置费单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fcf { get; set; }
        /// <summary>
        /// 材料消耗费单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Clf { get; set; }
        /// <summary>
        /// 间接费单价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jxf { get; set; }
        /// <summary>
        /// 人工费机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rgjj { get; set; }
        /// <summary>
        /// 材料机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zcjj { get; set; }
        /// <summary>
        /// 非施工机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fcjj { get; set; }
        /// <summary>
        /// 施工机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Sbjj { get; set; }
        /// <summary>
        /// 材料消耗机械
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Cljj { get; set; }
        /// <summary>
        /// 间接机械费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Jxjj { get; set; }
        /// <summary>
        /// 综合管理费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Zhf { get; set; }

        /// <summary>
        /// 规费
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Glf { get; set; }
        /// <summary>
        /// 利润
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Lr { get; set; }

        /// <summary>
        /// 合计
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Hj { get; set; }

        /// <summary>
        /// 规费费率
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Glffl { get; set; }

        /// <summary>
        /// 利润费率
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Lrfl { get; set; }
    }

    /// <summary>
    /// Forms one row of a Qdmx's Qdxrcjhl wrapper. Its four flags are XML booleans: on read only
    /// true, false, 1 and 0 are accepted, and any other text makes deserialization fail. On write
    /// they always appear as true or false.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class QdxrcjhlMx
    {
        /// <summary>
        /// 人材机GUID
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        /// <summary>
        /// 含量
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rcjhl { get; set; }

        /// <summary>
        /// 合价
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rcjhj { get; set; }

        /// <summary>
        /// 增干标志
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Zgjbz { get; set; }

        /// <summary>
        /// 暂残标志
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Zcbz { get; set; }

        /// <summary>
        /// 税表标志
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Sbbz { get; set; }

        /// <summary>
        /// 暂隐材料标志
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool Zyclbz { get; set; }
    }

    /// <summary>
    /// Forms one row of a QdxdezjMx's Qdxdercjhl wrapper and holds only attributes. Unlike
    /// QdxrcjhlMx it has no flags, and it carries two separate amounts, RcjDehj and Rcjhj.
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class QdxdercjhlMx
    {
        /// <summary>
        /// Omitted on write when null, and null after reading when the attribute is absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string RcjId { get; set; }

        /// <summary>
        /// Decimal attributes are parsed and written with XmlConvert, so the text uses a period as
        /// the decimal separator whatever the machine's culture. An absent attribute leaves 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rcjhl { get; set; }

        /// <summary>
        /// Nothing here derives this value from Rcjhl or Rcjhj; each is read and written as its own
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RcjDehj { get; set; }

        /// <summary>
        /// This is written even when 0, like every decimal attribute in this file.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Rcjhj { get; set; }
    }

    /// <summary>
    /// 措施项目明细包头
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Csxm
    {
        /// <summary>
        /// The wrapper is named ZjCs and holds one ZjCsMx element per row. Csxm has no attributes
        /// of its own, so an instance whose list is null serializes as an empty Csxm element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ZjCsMx", IsNullable = false)]
        public List<ZjCsMx> ZjCs { get; set; }
    }

    /// <summary>
    /// 总价项目明细
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class ZjCsMx
    {

        /// <summary>
        /// 序号
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xh { get; set; }

        /// <summary>
        /// 项目编码
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Xmbm { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Mc { get; set; }
        /// <summary>
        /// 计算基数
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Js { get; set; }
        /// <summary>
        /// 计算公式
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Jsgs { get; set; }
        /// <summary>
        /// 费率
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Fl { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Je { get; set; }

        /// <summary>
        /// 措施项目分类
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ZjCsMxCslb Cslb { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Bz { get; set; }
    }
}
