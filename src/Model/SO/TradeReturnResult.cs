/*
 * Return push response: the ResponseInfo fields plus a TradeReturnDetail.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 退货交易推送结果
    /// </summary>
    public class TradeReturnResult : ResponseInfo
    {
        public TradeReturnDetail result { get; set; }
    }
}
