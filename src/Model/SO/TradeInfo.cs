/*
 * Trade pre-push request: trade type, member, goods lines, order price, discount and the amount to
 * pay.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 交易预推送
    /// </summary>
    public class TradeInfo : RequestInfo
    {
        public string type { get; set; }

        public MemberInfo memberInfo { get; set; }

        public List<Goods> goodsList { get; set; }

        public double orderPrice { get; set; }

        public double discountPrice { get; set; }

        public double payFee { get; set; }
    }
}
