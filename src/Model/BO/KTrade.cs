/*
 * Trade handed on for processing: flow numbers, type, payable amount, member, branch and line
 * items. Items is null unless assigned.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KTrade
    {
        public string FlowNo { get; set; }

        public string OriFlowNo { get; set; }

        public string KzNo { get; set; }

        /// <summary>
        /// 0=销售，1=退货
        /// </summary>
        public int TradeType { get; set; }

        /// <summary>
        /// Decimal, unlike the double amounts used in the SO request classes.
        /// </summary>
        public decimal PayableAmt { get; set; }

        public string MemberId { get; set; }

        public string BranchNo { get; set; }

        public List<KItem> Items { get; set; }
    }
}
