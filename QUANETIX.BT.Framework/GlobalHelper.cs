/*
 * Holds application-wide static state for the current bid: the tender file's token/value items,
 * the bid's own items, stage and flag settings, and the results of each login method. Other code
 * sets these properties and reads them back, and nothing here resets them, so values stay until
 * they are overwritten. LocalVersion and LastUdpate are each read by their own GetLocalInfo call
 * when the class is first used, and they do not follow later changes to the file. Token lookups
 * read ZbItems and TbItems, and TbFileName builds the output file name from the ZB_PRJ_BDH value.
 */
using QUANETIX.BT.Common;
using QUANETIX.BT.Common.mobileAuth.response.axb;
using QUANETIX.BT.Common.mobileAuth.response.caShare;
using QUANETIX.BT.Common.mobileAuth.response.eqianbao;
using QUANETIX.BT.Common.mobileAuth.response.sasd;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANETIX.BT.Framework
{
    public class GlobalHelper
    {
        /// <summary>
        /// 招标文件版本
        /// </summary>
        public static string ZbFileVersion { get; set; }

        /// <summary>
        /// 标书生成码
        /// </summary>
        public static string BidFileCreateCode { get; set; }

        public static string CostDogNum { get; set; }

        /// <summary>
        /// 投标文件名称
        /// </summary>
        public static string TbFileName
        {
            get
            {
                // Example: ZB_PRJ_BDH "P/B01" and StageToken "JD2" give "B01-2-bidFile.pdf". When
                // the bid is not multi-stage, the result is "B01-bidFile.pdf".
                if (IsMultiStageBid)
                {
                    var stage = StageToken?.Replace("JD", "")?.Trim();
                    return GlobalHelper.GetZbValueByToken("ZB_PRJ_BDH") + "-"+stage +"-bidFile.pdf";
                }
                return GlobalHelper.GetZbValueByToken("ZB_PRJ_BDH") + "-bidFile.pdf";
            }
        }

        /// <summary>
        /// 阶段信息
        /// </summary>
        public static StageInfo StageInfo { get; set; }
        
        /// <summary>
        /// 标段范本属性集合
        /// </summary>
        public static List<SummaryItem> ZbItems { get; set; } = new List<SummaryItem>();

        /// <summary>
        /// 要存储的属性值
        /// </summary>
        public static List<SummaryItem> TbItems { get; set; } = new List<SummaryItem>();

        /// <summary>
        /// 是否存在清单文件
        /// </summary>
        public static bool IsExistBill { get; set; } = false;

        /// <summary>
        /// 是否存在项目概况文件
        /// </summary>
        public static bool IsExistPMInfo { get; set; } = false;

        public static Boolean IsHfzx { get; set; } = false;

        /// <summary>
        /// 当前的系统版本
        /// </summary>
        public static readonly string LocalVersion = GetLocalInfo()?.LocalVersion;

        /// <summary>
        /// 上次更新时间
        /// </summary>
        public static readonly string LastUdpate = GetLocalInfo()?.LastUdpate;

        /// <summary>
        /// 配置文件名称
        /// </summary>
        public static string ConfigurationFileName { get; set; }

        /// <summary>
        /// 是否是多阶段
        /// </summary>
        public static bool IsMultiStageBid { get; set; } = false;

        public static Boolean IsJmf { get; set; } = false;

        /// <summary>
        /// 当前阶段Token
        /// </summary>
        public static string StageToken { get; set; }

        public static string Jmf { get; set; } = string.Empty;

        public static bool ExistJmf { get; set; } = false;

        public static bool ExistJmfFile { get; set; } = false;

        /// <summary>
        /// 根据属性名获取属性值
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetValueByToken(string token)
        {
            // A null or empty list gives an empty string, while a token that is not found gives
            // null. With duplicate tokens, the first item wins.
            if (TbItems == null || TbItems.Count == 0) return string.Empty;
            return TbItems.Where(m => m.Token == token).FirstOrDefault()?.Value;
        }

        /// <summary>
        /// 根据属性名获取属性值
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static string GetZbValueByToken(string token)
        {
            // Follows the same empty-list and first-match rules as GetValueByToken, but reads
            // ZbItems.
            if (ZbItems == null || ZbItems.Count == 0) return string.Empty;
            // The lookup returns null when the token is missing.
            var res = ZbItems.Where(z => z.Token == token).FirstOrDefault()?.Value;
            //标段编号和项目名使用最后一段名称
            if ((token == "ZB_PRJ_BDH" || token == "ZB_PRJ_XMBH") && res != null && res.Contains("/"))
            {
                // Only the text after the last slash is kept, so "A/B/C" becomes "C".
                var bdh = res.Split('/');
                res = bdh[bdh.Length - 1];
            }
            return res;
        }

        /// <summary>
        /// 根据属性名更新属性值
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static void UpdateTbItemsByToken(string token, string value)
        {
            // Only the first item with the token is changed. An unknown token leaves the list as
            // it is and adds nothing.
            foreach (var item in TbItems)
            {
                if (item.Token == token)
                {
                    item.Value = value;
                    break;
                }
            }
        }

        public static LocalInfo GetLocalInfo()
        {
            // Reads and deserializes the file at PathHelper.AppLocalInfoPath on every call, with
            // no caching.
            return XmlHelper.DeserializeByPath<LocalInfo>(PathHelper.AppLocalInfoPath);
        }

        /// <summary>
        /// 当前的认证方式
        /// </summary>
        public static AuthTypeEnum AuthType { get; set; }

        /// <summary>
        /// 登录成功的任务数据
        /// </summary>
        public static QueryLoginTaskData QueryLoginTaskData { get; set; }
        /// <summary>
        /// 登录成功的任务数据
        /// </summary>
        public static QUANETIX.BT.Common.mobileAuth.response.axb.QueryLoginData QueryLoginData4Axb { get; set; }
        /// <summary>
        /// 动态口令登录成功的任务数据
        /// </summary>
        public static TaskResultData4Sasd QueryLoginTaskData4Sasd { get; set; }
        /// <summary>
        /// 共享签证书登录成功的任务数据
        /// </summary>
        public static LoginTaskResultData QueryLoginData4CaShare { get; set; }

        /// <summary>
        /// 登录成功的uuid
        /// </summary>
        public static string YwUuid4Axb { get; set; }
    }
}
