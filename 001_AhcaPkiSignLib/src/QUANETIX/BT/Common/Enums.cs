using System.ComponentModel;

namespace QUANETIX.BT.Common
{
    /// <summary>
    /// The bill's enums: their XML text is the member name. Only members the code names are listed.
    /// </summary>
    public enum SummaryCategory { }

    public enum SummaryCategoryDetail { }

    public enum JingJiBiaoJsfs { }

    public enum TouBiaoXxDblx { }

    public enum QtxmMxXmlb { }

    public enum JrgBtLB { }

    public enum DwgcxxZylb { }

    public enum BkjzfMxFyxlb { }

    public enum SjMxFyxlb { }

    public enum ZjCsMxCslb { }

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
    public enum AuthTpyeEnum
    {
        [Description("1")]
        e_Ca,
        [Description("2")]
        eqianbao,
        [Description("3")]
        eaxb,
    }
}
