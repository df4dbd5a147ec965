/*
 * Submit request for a trade paid outside this platform: pay and order types, order number,
 * member, goods lines, order price and discount.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 非客至支付交易提交
    /// </summary>
    public class OtherSubmit : RequestInfo
    {
        public string payType { get; set; }

        public string orderType { get; set; }

        public string ssisOrderNum { get; set; }

        public MemberInfo memberInfo { get; set; }

        public List<Goods> goodsList { get; set; }

        public double orderPrice { get; set; }

        public double discountPrice { get; set; }
    }
}
