/*
 * Category archive row: category number, name and parent number, plus shop name, merchant and shop
 * code fields.
 */
namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 商品分类档案
    /// </summary>
    public class PushGoodsType : PushArchive
    {
        public string fGoodsTypeNum { get; set; }

        public string fGoodsTypeName { get; set; }

        public string fParentNum { get; set; }

        public string fShopName { get; set; }

        public string fMer { get; set; }

        public string fShopCode { get; set; }
    }
}
