/*
 * Coupon query, use or rollback request: pay key, coupon code, amount, points flag, package type
 * and the usePayType selector.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 卡券使用：usePayType 0查询 1使用 2回退
    /// </summary>
    public class UseCoupon : RequestInfo
    {
        public string payKey { get; set; }

        public string code { get; set; }

        public double payFee { get; set; }

        public string integrationFlag { get; set; }

        public string fPackageType { get; set; }

        public int usePayType { get; set; }
    }
}
