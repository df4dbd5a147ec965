/*
 * Common result base: success and cancel flags, message, trade numbers, refund amount, payments
 * and mall orders, with member id and mobile.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KResult
    {
        public string LogicCode { get; set; }

        public bool Success { get; set; }

        public bool Cancel { get; set; }

        public string Message { get; set; }

        public string KzNo { get; set; }

        public string FlowNo { get; set; }

        public decimal RefundAmt { get; set; }

        public List<KPayment> PayList { get; set; }

        //是否为mall订单
        public bool IsMallOrder { get; set; }

        //是否无效订单
        public bool InvalidOrder { get; set; }

        public string MemberId { get; set; }

        public string Mobile { get; set; }

        public List<KOrderInfo> OrderList { get; set; }

        /// <summary>
        /// Lists and most strings start non-null, so callers such as the mall order poller can read
        /// OrderList.Count without a null check. MemberId is not initialized and stays null until
        /// set.
        /// </summary>
        public KResult()
        {
            PayList = new List<KPayment>();
            OrderList = new List<KOrderInfo>();
            Message = string.Empty;
            KzNo = string.Empty;
            FlowNo = string.Empty;
            Mobile = string.Empty;
            LogicCode = string.Empty;
        }
    }
}
