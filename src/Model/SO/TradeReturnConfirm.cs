/*
 * Return confirm request: three pay sequences, a pay key, an operation flag, the repeal fee, and
 * the coupon payment lines and goods lines.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认退货
    /// </summary>
    public class TradeReturnConfirm : RequestInfo
    {
        public string paySeq { get; set; }

        public string payExtSeq { get; set; }

        public string kzPaySeq { get; set; }

        public string payKey { get; set; }

        public string operFlg { get; set; }

        public double repealFee { get; set; }

        public List<ThirdPay> thirdPayList { get; set; }

        public List<Goods> goodsList { get; set; }
    }
}
