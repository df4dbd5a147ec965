/*
 * Cards and coupons offered after a trade pre-push: pay key, pay sequence, ticket and points
 * settings, and the coupon and red packet lists.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 交易预推送返回的卡券信息
    /// </summary>
    public class TradeCardInfo
    {
        public string payKey { get; set; }

        public string KzPaySeq { get; set; }

        public string ticketUserType { get; set; }

        public string interationPayAll { get; set; }

        public List<Coupon> cardTicketList { get; set; }

        public List<RedPacket> redPacketInfo { get; set; }
    }
}
