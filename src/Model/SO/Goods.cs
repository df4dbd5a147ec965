/*
 * One goods line of a trade: ids, name, quantity, total, discount and unit prices as doubles, plus
 * a discount flag string. It is used in trade, other-submit and return requests.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 交易商品行
    /// </summary>
    public class Goods
    {
        public string goodsId { get; set; }

        public string grandId { get; set; }

        public string classsId { get; set; }

        public string goodsName { get; set; }

        public string assistant { get; set; }

        public double num { get; set; }

        public double allPrice { get; set; }

        public double discountPrice { get; set; }

        public double gPrice { get; set; }

        public string discountflag { get; set; }
    }
}
