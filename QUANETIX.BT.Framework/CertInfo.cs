using System;
using System.Xml.Serialization;
using QUANETIX.BT.Common;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// Certificate details copied into plain properties; keySize is a string while Version is an
    /// int.
    /// </summary>
    public class CertInfo
    {
        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// 签名算法
        /// </summary>
        public string SignatureAlgorithm { get; set; }

        /// <summary>
        /// CN名
        /// </summary>
        public string FriendlyName { get; set; }

        /// <summary>
        /// 主体
        /// </summary>
        public string CertName { get; set; }

        /// <summary>
        /// 颁发者名
        /// </summary>
        public string IssuerName { get; set; }

        /// <summary>
        /// 颁发者ID
        /// </summary>
        public string IssuerID { get; set; }

        /// <summary>
        /// 主体名
        /// </summary>
        public string SubjectName { get; set; }

        /// <summary>
        /// 指纹
        /// </summary>
        public string Thumbprint { get; set; }

        /// <summary>
        /// 秘钥位数
        /// </summary>
        public string keySize { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime NotAfter { get; set; }

        /// <summary>
        /// 开始使用日期
        /// </summary>
        public DateTime NotBefore { get; set; }
        /// <summary>
        /// 原始数据
        /// </summary>
        public string RawData { get; set; }
    }
}
