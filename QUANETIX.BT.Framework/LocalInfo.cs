using System;
using System.Xml.Serialization;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 本地升级包信息
    /// </summary>
    [Serializable, XmlRoot("LocalUpdate")]
    public class LocalInfo
    {
        /// <summary>
        ///  主版本号
        /// </summary>
        public string LocalVersion { get; set; }

        /// <summary>
        /// 升级时间
        /// </summary>
        public string LastUdpate { get; set; }

        /// <summary>
        /// 升级地址
        /// </summary>
        public string ServerUpdateUrl { get; set; }
        /// <summary>
        /// 忽略的升级版本
        /// </summary>
        public string LocalIgnoreVersion { get; set; }

        /// <summary>
        /// 运行平台子版本号
        /// </summary>
        public string LocalMinorVersion { get; set; }
    }
}
