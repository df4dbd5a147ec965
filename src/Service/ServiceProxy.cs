/*
 * Builds a ServiceEntry for one interface call. It picks the path for the configured interface
 * version, fills empty common request fields from settings, and joins the base address with that
 * path. Fields already set on the request are kept. Log is not set here, so the caller must set it
 * before Invoke<T>.
 */
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;

namespace JALVINO.GarnoNix.Service
{
    /// <summary>
    /// 按接口版本生成服务调用入口
    /// </summary>
    public static class ServiceProxy
    {
        /// <summary>
        /// 2.0版本取第二个路径（只有一个时取第一个），其它版本取第一个；并补全请求的公共字段
        /// </summary>
        public static ServiceEntry CreateChannel(RequestInfo info, ServiceURL url)
        {
            // For example, version 2 with two paths takes Paths[1], while version 2 with one path,
            // or version 1, takes Paths[0]. An empty Paths list makes the indexing below throw
            // ArgumentOutOfRangeException.
            int index = Config.Version == (int)Versions.HTTPS2_0 && url.Paths.Count > 1 ? 1 : 0;

            // The request object itself is changed, so these defaults stay on it after the call.
            if (string.IsNullOrEmpty(info.merchantId))
            {
                info.merchantId = Config.Settings["merchantId"];
            }
            if (string.IsNullOrEmpty(info.shopId))
            {
                info.shopId = Config.Settings["SXBranchNo"];
            }
            if (string.IsNullOrEmpty(info.terminalNo))
            {
                info.terminalNo = Config.Settings["SXPosId"];
            }
            if (string.IsNullOrEmpty(info.operId))
            {
                info.operId = Config.Settings["SXOperId"];
            }

            ServiceEntry entry = new ServiceEntry();
            // TrimEnd removes trailing slashes from the base, so a base ending in "/" joined with
            // "/pay" has a single slash between them; paths are expected to start with "/".
            entry.Address = Config.Settings["InterfaceAddress"].TrimEnd('/') + url.Paths[index];
            entry.Request = info;
            return entry;
        }
    }
}
