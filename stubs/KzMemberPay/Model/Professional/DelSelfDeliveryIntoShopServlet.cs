// Stand-in for the maker's KzMemberPay component (KzMemberPay.dll), which cannot be had here.
namespace KzMemberPay.Model.Professional
{
    /// <summary>
    /// 自提确认：retCode 0提货成功（出库），1提货失败（取消订单）
    /// </summary>
    public class DelSelfDeliveryIntoShopServletSendRet
    {
        public string shopOrderNum { get; set; }

        public string fOrderNum { get; set; }

        public string extractingCode { get; set; }

        public string retCode { get; set; }
    }

    public class DelSelfDeliveryIntoShopServletRet
    {
        public string retCode { get; set; }

        public string msg { get; set; }
    }
}
