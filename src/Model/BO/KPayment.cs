/*
 * One payment line of a trade: a decimal amount plus payment type, name and codes, tied to a trade
 * through KzNo.
 */
namespace JALVINO.GarnoNix.Model.BO
{
    public class KPayment
    {
        public string KzNo { get; set; }

        public decimal PayAmt { get; set; }

        public string PayType { get; set; }

        public string PayName { get; set; }

        public string PayTypeCode { get; set; }

        public string PayNo { get; set; }
    }
}
