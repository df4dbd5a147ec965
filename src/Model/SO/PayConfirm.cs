/*
 * Pay confirm response: the ResponseInfo fields plus a PayConfirmResult.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认支付结果
    /// </summary>
    public class PayConfirm : ResponseInfo
    {
        public PayConfirmResult result { get; set; }
    }
}
