/*
 * Mall order return data: two pay sequence numbers and a repeal fee.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 商城自提单退货信息
    /// </summary>
    public class MallOrderReturn
    {
        public string kzPaySeq { get; set; }

        public string paySeq { get; set; }

        public double repealKzFee { get; set; }
    }
}
