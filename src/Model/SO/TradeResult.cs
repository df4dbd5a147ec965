/*
 * Pre-push response: the ResponseInfo fields plus a TradeCardInfo.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 交易预推送结果
    /// </summary>
    public class TradeResult : ResponseInfo
    {
        public TradeCardInfo result { get; set; }
    }
}
