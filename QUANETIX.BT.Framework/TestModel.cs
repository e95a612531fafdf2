namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// The TableField labels supply the column captions; Id has none.
    /// </summary>
    public class TestModel
    {
        /// <summary>
        /// 类型
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 区域名称
        /// </summary>
        [TableField("区域名称",true)]
        public string AreaName { get; set; }

        /// <summary>
        /// 级别
        /// </summary>
        [TableField("级别",true)]
        public int AreaLevel { get; set; }

        /// <summary>
        /// 上级区域
        /// </summary>
        [TableField("上级区域",true)]
        public int? ParentId { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        [TableField("是否启用",true)]
        public bool IsEnable { get; set; }

        /// <summary>
        /// 排序号
        /// </summary>
        [TableField("排序",true)]
        public int SortOrder { get; set; }
    }
}
