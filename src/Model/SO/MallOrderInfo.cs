using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// Mall order as the service returns it; times stay strings, matching KOrderInfo.
    /// </summary>
    public class MallOrderInfo
    {
        /// <summary>
        /// mall订单号
        /// </summary>
        public string fOrderNumber { get; set; }

        /// <summary>
        /// 买家昵称
        /// </summary>
        public string fCusName { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string fPhone { get; set; }

        /// <summary>
        /// 下单时间
        /// </summary>
        public string fBuildTime { get; set; }

        /// <summary>
        /// 自提门店代码
        /// </summary>
        public string fShopCode { get; set; }

        /// <summary>
        /// 自提门店名称
        /// </summary>
        public string fShopName { get; set; }

        /// <summary>
        /// 提货时间
        /// </summary>
        public string fExtractTime { get; set; }

        /// <summary>
        /// mall订单商品列表
        /// </summary>
        public List<MallOrderGoods> goodsList { get; set; }
    }
}
