/*
 * Goods archive row: number, names, category and brand numbers, unit, four decimal prices, a bz
 * field, measure flag, barcode, status, merchant and shop code. Status is a plain string and
 * inherits nothing beyond the update time.
 */
namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 商品档案，status：0正常 2淘汰
    /// </summary>
    public class PushGoods : PushArchive
    {
        public string goodsNum { get; set; }

        public string goodsName { get; set; }

        public string goodsSname { get; set; }

        public string goodsTypeNum { get; set; }

        public string brandNum { get; set; }

        public string unit { get; set; }

        public decimal price { get; set; }

        public decimal basePrice { get; set; }

        public decimal salePrice { get; set; }

        public decimal vipPrice { get; set; }

        public string bz { get; set; }

        public string measureFlag { get; set; }

        public string itemBarcode { get; set; }

        public string status { get; set; }

        public string fMer { get; set; }

        public string fShopCode { get; set; }
    }
}
