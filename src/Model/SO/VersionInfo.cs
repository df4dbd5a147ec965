/*
 * Version query data: a single upVersion string.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 客至版本
    /// </summary>
    public class VersionInfo
    {
        public string upVersion { get; set; }
    }
}
