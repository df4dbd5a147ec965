/*
 * Three text blocks for the member's printed ticket; several responses share them.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 会员小票打印内容
    /// </summary>
    public class PrintTicketInfo
    {
        public string content_1 { get; set; }

        public string content_2 { get; set; }

        public string content_3 { get; set; }
    }
}
