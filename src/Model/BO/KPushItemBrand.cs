/*
 * Brand archive record: brand number and name, on top of the inherited branch name.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KPushItemBrand : KPushArchive
    {
        public string ItemBrandNo { get; set; }

        public string ItemBrandName { get; set; }
    }
}
