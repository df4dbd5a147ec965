/*
 * Return push request: the original order's pay sequences, the repeal fee and the goods lines
 * being returned.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 退货交易推送
    /// </summary>
    public class TradeReturn : RequestInfo
    {
        public string paySeq { get; set; }

        public string payExtSeq { get; set; }

        public string kzPaySeq { get; set; }

        public double repealFee { get; set; }

        public List<Goods> goodsList { get; set; }
    }
}
