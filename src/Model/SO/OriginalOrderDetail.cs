/*
 * The original order of a return: its pay sequences, the points and red packet money to give back,
 * and the payments, tickets and packages it carried.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 退货原单信息
    /// </summary>
    public class OriginalOrderDetail
    {
        public string kzPaySeq { get; set; }

        public string paySeq { get; set; }

        public long returnIntegral { get; set; }

        public double returnCusRedMoney { get; set; }

        public List<PaySubInfo> paySubInfos { get; set; }

        public List<Ticket> ticketInfos { get; set; }

        public List<Package> superCardInfos { get; set; }
    }
}
