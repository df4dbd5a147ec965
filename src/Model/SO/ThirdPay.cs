/*
 * One card or coupon payment line: order number, pay type and amount.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 卡券支付明细
    /// </summary>
    public class ThirdPay
    {
        public string thirdOrderNum { get; set; }

        public string thirdPayType { get; set; }

        public double thirdPayMoney { get; set; }
    }
}
