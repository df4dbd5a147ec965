/*
 * Package given with an original order: a code and a name.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 原单赠送套餐
    /// </summary>
    public class Package
    {
        public string packageCode { get; set; }

        public string packageName { get; set; }
    }
}
