/*
 * Trade reply extending KResult with usable points, a red-money amount, two coupon lists and two
 * flags. It also carries lists of raw service types from Model.SO. ReturnPoint is a long and
 * ReturnRedMoney a double.
 */
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.SO;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KTradeResult : KResult
    {
        /// <summary>
        /// 可抵用的积分
        /// </summary>
        public long ReturnPoint { get; set; }

        /// <summary>
        /// 可抵用的红包
        /// </summary>
        public double ReturnRedMoney { get; set; }
        /// <summary>
        /// 优惠券列表，已排序。如需要自动使用优惠券功能则可以取本字段。
        /// </summary>
        public List<KCoupon> CouponList { get; set; }
        /// <summary>
        /// 已使用的优惠券列表，已排序。如需要本地收银机自动使用优惠券则取本字段。
        /// </summary>
        public List<KCoupon> UsedCouponList { get; set; }

        /// <summary>
        /// 本次返回的优惠券列表是否能自动使用
        /// </summary>
        public bool EnableAutoUseCoupon { get; set; }

        /// <summary>
        /// 本次交易返回的优惠券列表能否编辑积分抵用金额
        /// </summary>
        public bool EnableEditPoint { get; set; }

        /// <summary>
        /// The three service-type lists, like the coupon lists, start null, unlike the lists
        /// KResult initializes.
        /// </summary>
        public List<PaySubInfo> PaySubInfos { get; set; }

        public List<Ticket> TicketInfos { get; set; }

        public List<Package> SuperCardInfos { get; set; }

    }
}
