/*
 * Coupon type with id, code and name. Formatting it as text yields Name.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KCouponType
    {
        public string Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public bool AllowCancel { get; set; }

        public KCouponType()
        {
            // New types allow cancelling unless this is set to false.
            AllowCancel = true;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
