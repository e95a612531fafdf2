/*
 * Checks user-entered page ranges and decides whether the update server offers a newer release.
 * IsUpdate reads the local settings through GlobalHelper.GetLocalInfo and passes their update URL
 * to GetServer. GetServer downloads an XML list and fills one RemoteInfo per item, and IsUpdate
 * then compares only the first item's versions with the local ones. GetServer replaces the
 * process-wide certificate callback before loading, so that callback also governs later HTTPS
 * requests in the application domain.
 */
using QUANETIX.BT.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Policy;
using System.Xml;

namespace QUANETIX.BT.Framework
{
    public class CommonBusiness
    {
        /// <summary>
        /// 校验页码
        /// </summary>
        /// <returns></returns>
        public static Tuple<bool, string> CheckPageIndex(bool noPageIndex, string startPage, string endPage, int tbFileRawPageCount = -1)
        {
            // When noPageIndex is true, nothing is checked and success is returned. Otherwise the
            // checks run in order and the first failure's message is returned: empty input, then
            // non-numeric input, then start after end (start 5 and end 3 fails), then a page past
            // the total.
            if (!noPageIndex)
            {
                if (string.IsNullOrWhiteSpace(startPage) || string.IsNullOrWhiteSpace(endPage))
                {
                    return Tuple.Create(false, "起始页或结束页索引不能为空！");
                }
                int s, e;
                if (!int.TryParse(startPage, out s) || !int.TryParse(endPage, out e))
                {
                    return Tuple.Create(false, "起始页或结束页索引输入错误！");
                }
                if (s > e)
                {
                    return Tuple.Create(false, "起始页索引不能大于结束页索引！");
                }
                // -1 means the total page count is unknown, so the upper bound check is skipped.
                if (tbFileRawPageCount != -1)
                {
                    if (s > tbFileRawPageCount || e > tbFileRawPageCount)
                    {
                        return Tuple.Create(false, "起始页或结束页索引不能大于总页数！");
                    }
                }
            }
            return Tuple.Create<bool, string>(true, string.Empty);
        }

        public static List<RemoteInfo> GetServer(string url)
        {
            ServicePointManager.ServerCertificateValidationCallback = RemoteCertificateValidate;
            List<RemoteInfo> list = new List<RemoteInfo>();
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the document are not
            // fetched.
            doc.XmlResolver = null;
            doc.Load(url);
            XmlElement root = doc.DocumentElement;
            XmlNodeList items = root.SelectNodes("/ServerUpdate/item");
            foreach (XmlNode item in items)
            {
                RemoteInfo remote = new RemoteInfo();
                foreach (XmlNode property in item.ChildNodes)
                {
                    // Each child element name is matched to a public RemoteInfo property, and
                    // names with no matching property are skipped. The text is assigned as a
                    // string, so a matched property must accept a string.
                    remote.GetType().GetProperty(property.Name)?.SetValue(remote, property.InnerText);
                }
                list.Add(remote);
            }
            return list;
        }

        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            // Accepts the server certificate only when the platform reports no chain, name or
            // availability error.
            return error == SslPolicyErrors.None;
        }

        public static bool IsUpdate(bool silentUpdate)
        {
            try
            {
                LocalInfo localInfo = GlobalHelper.GetLocalInfo();
                var remoteInfo = GetServer(localInfo.ServerUpdateUrl);
                // Parts are compared numerically from left to right: local 1.2.3 against remote
                // 1.3.0 ties on 1, then 2 < 3 returns true. Any exception is caught and gives
                // false, for example when the remote version has fewer parts or a part is not a
                // number.
                var lversion = localInfo?.LocalVersion?.Split('.');
                var rversion = remoteInfo[0]?.ReleaseVersion?.Split('.');
                for (int i = 0; i < lversion.Length; i++)
                {
                    if (int.Parse(lversion[i]) < int.Parse(rversion[i]))
                    {
                        return true;
                    }
                    else if (int.Parse(lversion[i]) == int.Parse(rversion[i]))
                    {
                        continue;
                    }
                    else
                    {
                        // A higher local part means the local version is newer: no update.
                        return false;
                    }
                }
                //非静默更新时，再判断次版本
                if (!silentUpdate)
                {
                    // Reached only when every local part equals its remote part. The minor
                    // versions count only when both are present and both parse as integers.
                    var lminver = localInfo?.LocalMinorVersion;
                    var rminver = remoteInfo[0]?.MinorVersion;
                    if (!string.IsNullOrWhiteSpace(lminver) && !string.IsNullOrWhiteSpace(rminver))
                    {
                        int m1, m2;
                        if (int.TryParse(lminver, out m1) && int.TryParse(rminver, out m2))
                        {
                            if (m1 < m2)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            return false;
        }
    }
}
