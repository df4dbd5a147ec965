/*
 * One request shape shared by pay confirm, completion and whole-order cancel: pay key, both pay
 * sequences, the order and platform amounts, an operation flag, type, member id and coupon payment
 * lines.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认支付/完成交易/整单撤销
    /// </summary>
    public class TradeSubmit : RequestInfo
    {
        public string payKey { get; set; }

        public string kzPaySeq { get; set; }

        public string paySeq { get; set; }

        public double orderPrice { get; set; }

        public double kzPrice { get; set; }

        public string operFlg { get; set; }

        public string type { get; set; }

        public string memberId { get; set; }

        public List<ThirdPay> thirdPayList { get; set; }
    }
}
