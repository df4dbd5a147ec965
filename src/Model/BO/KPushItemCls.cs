/*
 * Item class archive record with number, name and parent class number.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KPushItemCls : KPushArchive
    {
        public string ItemClsNo { get; set; }

        public string ItemClsName { get; set; }

        public string ClsParent { get; set; }
    }
}
