/*
 * Version query response: the ResponseInfo fields plus a VersionInfo.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 客至版本查询结果
    /// </summary>
    public class VersionQueryResult : ResponseInfo
    {
        public VersionInfo result { get; set; }
    }
}
