// Part of the member platform stand-in (stubs/KzServer): the state it keeps in its JSON data file.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace KzServer
{
    /// <summary>
    /// What the platform keeps in data.json. Mall orders with an empty fBuildTime count as placed
    /// when the server loads the file.
    /// </summary>
    public class Data
    {
        public string version { get; set; }

        public string desKey { get; set; }

        /// <summary>
        /// 多少积分抵1元
        /// </summary>
        public int pointRate { get; set; }

        public List<Member> members { get; set; }

        public List<CouponData> coupons { get; set; }

        public List<RedPacketData> redPackets { get; set; }

        public List<MallOrder> mallOrders { get; set; }

        public JArray archives { get; set; }

        public JArray lockNos { get; set; }
    }

    public class Member
    {
        public string memberId { get; set; }
        public string cardNo { get; set; }
        public string name { get; set; }
        public string mobileNo { get; set; }
        public string level { get; set; }
        public string levelCode { get; set; }
        public string birthday { get; set; }
        public string sex { get; set; }
        public int points { get; set; }
        public decimal balance { get; set; }
        /// <summary>
        /// 支付密码的MD5，空为未设置
        /// </summary>
        public string payPassword { get; set; }
    }

    /// <summary>
    /// 代金券（5）按面额，折扣券（7）按discount折
    /// </summary>
    public class CouponData
    {
        public string code { get; set; }
        public string memberId { get; set; }
        public string payType { get; set; }
        public string payName { get; set; }
        public decimal payMoney { get; set; }
        public decimal discount { get; set; }
        public bool used { get; set; }
    }

    public class RedPacketData
    {
        public string activityCode { get; set; }
        public string memberId { get; set; }
        public decimal money { get; set; }
    }

    /// <summary>
    /// status：0待提货 1已提货 2已取消，或异常处理给的状态
    /// </summary>
    public class MallOrder
    {
        public string fOrderNumber { get; set; }
        public string extractingCode { get; set; }
        public string fShopCode { get; set; }
        public string fShopName { get; set; }
        public string memberId { get; set; }
        public string fCusName { get; set; }
        public string fPhone { get; set; }
        public string fBuildTime { get; set; }
        public string fExtractTime { get; set; }
        public string status { get; set; }
        public string shopOrderNum { get; set; }
        public decimal payAmt { get; set; }
        public JArray goodsList { get; set; }
    }

    /// <summary>
    /// 交易（只在内存中）
    /// </summary>
    public class Trade
    {
        public string PayKey { get; set; }
        public string KzPaySeq { get; set; }
        public string MemberId { get; set; }
        public string FlowNo { get; set; }
        public decimal Due { get; set; }
        public bool IsReturn { get; set; }
        /// <summary>
        /// open, confirmed, completed, cancelled, revoked, returned
        /// </summary>
        public string State { get; set; }
        public List<Use> Uses { get; set; }

        public Trade()
        {
            Uses = new List<Use>();
            State = "open";
        }
    }

    /// <summary>
    /// 交易上使用的一张券、储值、积分或红包
    /// </summary>
    public class Use
    {
        public string Code { get; set; }
        public string PayType { get; set; }
        public string PayName { get; set; }
        public decimal Amount { get; set; }
        public int Points { get; set; }
    }
}
