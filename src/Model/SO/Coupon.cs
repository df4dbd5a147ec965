/*
 * A card or coupon entry: codes, pay name and type, paid and remaining money, discount, package
 * and use types, points fields and a currentUse counter. The money values are doubles.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 卡券（储值、积分、代金券、折扣券等）
    /// </summary>
    public class Coupon
    {
        public string darkCode { get; set; }

        public string code { get; set; }

        public string payName { get; set; }

        public string payType { get; set; }

        public double payMoney { get; set; }

        public double remainMoney { get; set; }

        public double discount { get; set; }

        public string packageType { get; set; }

        public string useType { get; set; }

        public string fTotalIntegration { get; set; }

        public string fIntegrationMoney { get; set; }

        public string isCheckPayPwd { get; set; }

        public string fCusCode { get; set; }

        public int currentUse { get; set; }
    }
}
