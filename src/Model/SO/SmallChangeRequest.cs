/*
 * Small change transfer request: merchant, member id, phone, two order numbers, an operation type
 * and the amount. The amount is kept as a string.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 零钱转入请求，memberId与smallMoney为DES密文
    /// </summary>
    public class SmallChangeRequest : RequestInfo
    {
        public string fMer { get; set; }

        public string memberId { get; set; }

        public string fPhone { get; set; }

        public string sissOrderNum { get; set; }

        public string kzOrderNum { get; set; }

        public string optType { get; set; }

        public string smallMoney { get; set; }
    }
}
