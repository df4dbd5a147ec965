/*
 * One payment line of an original order: pay type and name, card number and the amount shown.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 原单支付明细
    /// </summary>
    public class PaySubInfo
    {
        public string fPayType { get; set; }

        public string fPayName { get; set; }

        public string fCardNo { get; set; }

        public double fFeeShow { get; set; }
    }
}
