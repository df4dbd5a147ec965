/*
 * One line item of a trade, order or delivery. Quantity, prices and discount are decimals, and
 * DiscountFlag is a string.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KItem
    {
        public string ItemNo { get; set; }

        public string ItemName { get; set; }

        public string SaleId { get; set; }

        public string BrandNo { get; set; }

        public string ClsNo { get; set; }

        public decimal Qty { get; set; }

        public decimal OriPrice { get; set; }

        public decimal SalePrice { get; set; }

        public decimal DiscountAmount { get; set; }

        public string DiscountFlag { get; set; }
    }
}
