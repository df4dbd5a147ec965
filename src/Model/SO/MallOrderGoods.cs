namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// Item line of a mall order; amounts are doubles as sent by the service.
    /// </summary>
    public class MallOrderGoods
    {
        /// <summary>
        /// mall商品货号
        /// </summary>
        public string fGoodsNum { get; set; }

        public string fAssistant { get; set; }

        /// <summary>
        /// mall商品全称
        /// </summary>
        public string fGoodsName { get; set; }

        /// <summary>
        /// mall商品品牌名称
        /// </summary>
        public string fGoodsBrand { get; set; }

        /// <summary>
        /// mall商品分类名称
        /// </summary>
        public string fGoodsCls { get; set; }

        /// <summary>
        /// mall商品当前总可提货数量
        /// </summary>
        public double fGoodsCount { get; set; }

        /// <summary>
        /// mall商品单价
        /// </summary>
        public double fGoodsPrice { get; set; }

        /// <summary>
        /// mall商品当前总金额
        /// </summary>
        public double fGoodsSumAmount { get; set; }
    }
}
