using System;

namespace QUANETIX.BT.Framework
{
    /// <summary>
    /// 远程升级包信息
    /// </summary>
    public class RemoteInfo
    {
        /// <summary>
        /// 升级应用程序
        /// </summary>
        public String ApplicationStart { get; set; }

        /// <summary>
        /// 应用程序名称
        /// </summary>
        public string AppName { get; set; }

        /// <summary>
        /// 最低软件版本
        /// </summary>
        public string MinVersion { get; set; }

        /// <summary>
        /// 发布时间
        /// </summary>
        public string ReleaseDate { get; set; }

        /// <summary>
        /// 发布地址
        /// </summary>
        public string ReleaseUrl { get; set; }

        /// <summary>
        /// 发布版本
        /// </summary>
        public string ReleaseVersion { get; set; }

        /// <summary>
        /// 升级方式
        /// </summary>
        public string UpdateMode { get; set; }

        /// <summary>
        /// 版本描述
        /// </summary>
        public string VersionDesc { get; set; }

        /// <summary>
        /// 升级插件
        /// </summary>
        public string UpdatePlugin { get; set; }

        /// <summary>
        /// 升级服务器地址
        /// </summary>
        public string NewServerUpdateUrl { get; set; }

        /// <summary>
        /// 小版本
        /// </summary>
        public string MinorVersion { get; set; }
    }
}
