/*
 * Data returned by a return push: pay key, repeal fee, the amount this platform can return, the
 * original order, any mall order data, and the coupon and third payment lines.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 退货交易推送返回
    /// </summary>
    public class TradeReturnDetail
    {
        public string payKey { get; set; }

        public double repealFee { get; set; }

        public double kzCanReturnMoney { get; set; }

        public OriginalOrderDetail originalSigleDeatil { get; set; }

        public MallOrderReturn mallOrderResult { get; set; }

        public List<Coupon> cardTicketPayList { get; set; }

        public List<ThirdPay> thirdPayList { get; set; }
    }
}
