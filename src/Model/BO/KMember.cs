/*
 * Member data extending KResult, built from one of three service objects. Each constructor copies
 * fields with null replaced by an empty string. PrintInfo is built only when the source has ticket
 * print info. The constructors fill different fields: MemberInfo sets Name and Mobile,
 * PayConfirmResult sets Mobile but not Name, and ReturnConfirmDetail sets neither. Mobile left
 * unset keeps the empty string from KResult.
 */
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.SO;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KMember : KResult
    {
        public string Name { get; set; }

        public string TypeId { get; set; }
        /// <summary>
        /// 会员等级名称
        /// </summary>
        public string Level { get; set; }

        public int Point { get; set; }

        public decimal AccountBalance { get; set; }

        public string Birthday { get; set; }

        /// <summary>
        /// No constructor fills this list, so it stays null until assigned.
        /// </summary>
        public List<string> PlanNos { get; set; }

        public string QrCode { get; set; }

        public string DiscountFlag { get; set; }

        public string BabyBirthday { get; set; }

        public string Sex { get; set; }

        public string Name2 { get; set; }

        public string Mobile2 { get; set; }

        public KPrintInfo PrintInfo { get; set; }

        /// <summary>
        /// Leaves every member-specific field at its default; only the KResult defaults apply.
        /// </summary>
        public KMember()
        {
        }

        public KMember(MemberInfo member)
        {
            MemberId = member.memberId ?? string.Empty;
            Name = member.name ?? string.Empty;
            Name2 = member.memberName ?? string.Empty;
            Mobile =member.mobileNo ?? string.Empty;
            Mobile2 = member.myPhone ?? string.Empty;

            // Without ticket info from the service, PrintInfo stays null, so callers must check it
            // before reading Content1 to Content3.
            if (member.printKzCusTicketInfo != null)
            {
                PrintInfo = new KPrintInfo();
                PrintInfo.Content1 = member.printKzCusTicketInfo.content_1 ?? string.Empty;
                PrintInfo.Content2 = member.printKzCusTicketInfo.content_2 ?? string.Empty;
                PrintInfo.Content3 = member.printKzCusTicketInfo.content_3 ?? string.Empty;
            }
        }

        public KMember(PayConfirmResult result)
        {
            MemberId = result.memberId ?? string.Empty;
            Name2 = result.memberName ?? string.Empty;
            Mobile = result.mobileNo ?? string.Empty;
            Mobile2 = result.myPhone ?? string.Empty;

            if (result.printKzCusTicketInfo != null)
            {
                PrintInfo = new KPrintInfo();
                PrintInfo.Content1 = result.printKzCusTicketInfo.content_1 ?? string.Empty;
                PrintInfo.Content2 = result.printKzCusTicketInfo.content_2 ?? string.Empty;
                PrintInfo.Content3 = result.printKzCusTicketInfo.content_3 ?? string.Empty;
            }
        }

        public KMember(ReturnConfirmDetail result)
        {
            MemberId = result.memberId ?? string.Empty;
            Name2 = result.memberName ?? string.Empty;
            Mobile2 = result.myPhone ?? string.Empty;

            if (result.printKzCusTicketInfo != null)
            {
                PrintInfo = new KPrintInfo();
                PrintInfo.Content1 = result.printKzCusTicketInfo.content_1 ?? string.Empty;
                PrintInfo.Content2 = result.printKzCusTicketInfo.content_2 ?? string.Empty;
                PrintInfo.Content3 = result.printKzCusTicketInfo.content_3 ?? string.Empty;
            }
        }
    }
}
