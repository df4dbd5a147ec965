/*
 * Return confirm response: the ResponseInfo fields plus a ReturnConfirmDetail.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认退货结果
    /// </summary>
    public class ReturnConfirmResult : ResponseInfo
    {
        public ReturnConfirmDetail result { get; set; }
    }
}
