/*
 * Member data returned by a return confirm: id, name, phone and ticket print text, but no mobileNo
 * field as PayConfirmResult has.
 */
namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 确认退货返回的会员信息
    /// </summary>
    public class ReturnConfirmDetail
    {
        public string memberId { get; set; }

        public string memberName { get; set; }

        public string myPhone { get; set; }

        public PrintTicketInfo printKzCusTicketInfo { get; set; }
    }
}
