/*
 * Member profile returned by the platform and sent back inside trade and other-submit requests. It
 * holds ids, names, two phone fields, level, birthdays, and points and balance kept as strings. It
 * also holds sale projects, a QR code string, a discount flag and ticket print text.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 平台会员信息
    /// </summary>
    public class MemberInfo
    {
        public string memberId { get; set; }

        public string name { get; set; }

        public string memberName { get; set; }

        public string mobileNo { get; set; }

        public string myPhone { get; set; }

        public string level { get; set; }

        public string levelCode { get; set; }

        public string birthday { get; set; }

        public string integral { get; set; }

        public string fCusAccountBalance { get; set; }

        public List<string> saleProjectList { get; set; }

        public string member_qr_code { get; set; }

        public string discountflag { get; set; }

        public string babyBirthday { get; set; }

        public string sex { get; set; }

        public PrintTicketInfo printKzCusTicketInfo { get; set; }
    }
}
