/*
 * Coupon use response: the ResponseInfo fields plus a coupon list.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 卡券使用结果
    /// </summary>
    public class UseResult : ResponseInfo
    {
        public List<Coupon> result { get; set; }
    }
}
