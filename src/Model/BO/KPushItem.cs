/*
 * Archive records pushed through KZPushData. KPushArchive holds only the branch name and is the
 * common base that lets items, classes and brands share one list.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KPushArchive
    {
        public string BranchName { get; set; }
    }

    public class KPushItem : KPushArchive
    {
        public string ItemNo { get; set; }

        public string ItemName { get; set; }

        public string ItemSubName { get; set; }

        public string ItemClsNo { get; set; }

        public string ItemBrandNo { get; set; }

        public string UnitNo { get; set; }

        public string ItemSize { get; set; }

        public decimal Price { get; set; }

        public decimal BasePrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal VipPrice { get; set; }

        public string Memo { get; set; }

        public KItemStatus ItemStatus { get; set; }

        public string ItemRem { get; set; }

        public string MeasureFlag { get; set; }

        public string ItemBarcodes { get; set; }

        /// <summary>
        /// New items start with ItemStatus Normal, not the enum's default value.
        /// </summary>
        public KPushItem()
        {
            ItemStatus = KItemStatus.Normal;
        }
    }
}
