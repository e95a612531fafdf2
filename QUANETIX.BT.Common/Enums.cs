using System.ComponentModel;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// The bill's enums: their XML text is the member name. Only members the code names are listed;
    /// an enum that the code names none of has 未指定 (0), the value of an absent attribute, since
    /// XmlSerializer cannot reflect an enum without members.
    /// </summary>
    public enum SummaryCategory { 未指定 }

    public enum SummaryCategoryDetail { 未指定 }

    public enum JingJiBiaoJsfs { 未指定 }

    public enum TouBiaoXxDblx { 未指定 }

    public enum QtxmMxXmlb { 未指定 }

    public enum JrgBtLB { 未指定 }

    public enum DwgcxxZylb { 未指定 }

    public enum BkjzfMxFyxlb { 未指定 }

    public enum SjMxFyxlb { 未指定 }

    public enum ZjCsMxCslb { 未指定 }

    public enum FywjMxFyxlb
    {
        分部分项,
        措施项目,
        企业管理费,
        规费,
        税金,
        工程造价,
        未计价材料,
    }

    /// <summary>A property's type as ReflectionHelper lists it.</summary>
    public enum TypeEnum
    {
        INT,
        NULLABLE_INT,
        BOOL,
        DOUBLE,
        FLOAT,
        DATE,
        DECIMAL,
        NULL,
    }

    /// <summary>
    /// Where a bid's key is decrypted; the description is the value stored in TbFile.xml's authType.
    /// </summary>
    public enum AuthTypeEnum
    {
        [Description("1")]
        e_Ca,
        [Description("2")]
        eqianbao,
        [Description("3")]
        eaxb,
    }
}
