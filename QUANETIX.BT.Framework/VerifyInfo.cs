/*
 * Holds the outcome of checking one signature. It carries the seal identity and dates, the
 * revision, the signer certificate name, validity flags, reason and location, and hash and
 * signature algorithm names with their ids. It also holds OCSP and timestamp certificate data, the
 * seal format and a CertInfo object. It has no logic of its own; each value is whatever its
 * creator assigns.
 */
using System;

namespace QUANETIX.BT.Framework
{

    /// <summary>
    /// 获取验签信息及证书数据
    /// </summary>
    public class VerifyInfo
    {
        public string SealID { get; set; }

        /// <summary>
        /// 签章者
        /// </summary>
        public string SealName { get; set; }

        /// <summary>
        /// 签章时间
        /// </summary>
        public DateTime MakeSealDate { get; set; }

        /// <summary>
        /// 签章到期时间
        /// </summary>
        public DateTime SealExpireDate { get; set; }

        /// <summary>
        /// 用整数传递第几次签章,若结果小于0就是和上次签名一样
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// 签章名称
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        /// 盖章的时间
        /// </summary>
        public DateTime SignDate { get; set; }

        public string SignCertificateName { get; set; }

        /// <summary>
        /// 中间是否被修改
        /// </summary>
        public string IsTamper { get; set; }

        /// <summary>
        /// IsValid, VerifyHash and IsTrust are independent bools, each false until set, while
        /// IsTamper is kept as a string.
        /// </summary>
        public bool IsValid { get; set; }

        public bool VerifyHash { get; set; }

        public bool IsTrust { get; set; }

        /// <summary>
        /// 签章理由
        /// </summary>
        public string Reason { get; set; }

        public string SignReason { get; set; }

        public string Location { get; set; }

        public string HashAlg { get; set; }

        public string HashAlgId { get; set; }

        public string SignAlg { get; set; }

        public string SignAlgId { get; set; }

        public string Ocsp { get; set; }

        public string SignTool { get; set; }

        public string TspCertName { get; set; }

        /// <summary>
        /// 签章格式
        /// </summary>
        public string SealFormat { get; set; }

        public CertInfo CertInfo { get; set; }
    }
}
