/*
 * Red packet: an activity code and its money amount.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 红包
    /// </summary>
    public class RedPacket
    {
        public string activityCode { get; set; }

        public double redPackageMoney { get; set; }
    }
}
