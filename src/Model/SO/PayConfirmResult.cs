/*
 * Data returned by a pay confirm: member id, name, two phone fields, ticket print text and the
 * coupons the payment used.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认支付返回
    /// </summary>
    public class PayConfirmResult
    {
        public string memberId { get; set; }

        public string memberName { get; set; }

        public string mobileNo { get; set; }

        public string myPhone { get; set; }

        public PrintTicketInfo printKzCusTicketInfo { get; set; }

        public List<Coupon> kzUsePay { get; set; }
    }
}
