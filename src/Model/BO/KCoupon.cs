/*
 * Plain data for one coupon: its amounts and discount, its KCouponType, its point balance with a
 * cash-to-point rate, and the owning member. KTradeResult carries lists of these. IsCheckPayPwd is
 * held as a string, not a bool.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KCoupon
    {
        public string Id { get; set; }

        public string PayNo { get; set; }

        public string PayName { get; set; }

        public double ValidAmt { get; set; }

        public double RemainAmt { get; set; }

        public double Discount { get; set; }

        public KCouponType Type { get; set; }

        public string PackageType { get; set; }

        public string Description { get; set; }

        public int SerialNo { get; set; }

        public decimal ValidPoint { get; set; }

        public decimal CashToPointRate { get; set; }

        public double PayAmt { get; set; }

        public bool AllowCancel { get; set; }

        public string IsCheckPayPwd { get; set; }

        public string MemberId { get; set; }
    }
}
