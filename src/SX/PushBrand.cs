/*
 * Brand archive row: brand number and name, plus shop name, merchant and shop code fields and the
 * inherited update time.
 */
namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 品牌档案
    /// </summary>
    public class PushBrand : PushArchive
    {
        public string fBrandNum { get; set; }

        public string fBrandName { get; set; }

        public string fShopName { get; set; }

        public string fMer { get; set; }

        public string fShopCode { get; set; }
    }
}
