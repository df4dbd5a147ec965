using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// Same fields as AutoUse plus the coupon codes chosen for use.
    /// </summary>
    public class AutoUseConfirm : RequestInfo
    {
        /// <summary>
        /// 券号，多个券码以英文逗号分隔，如（“9001,8883”）
        /// </summary>
        public string ticketCode { get; set; }

        /// <summary>
        /// 自动使用券方式：
        /// 0= 只查不用
        /// 1= 查且用
        /// </summary>
        public int useType { get; set; }

        /// <summary>
        /// 使用接口方式0-3
        /// 0= 直接使用微生活支付方式
        /// 1= 直接使用微生活支付方式
        /// 2= 只支持门店支付方式ID单选
        /// 3= 只支持门店支付方式ID多选
        /// </summary>
        public int usePayTypeFlag { get; set; }

        /// <summary>
        /// 门店支付方式ID串
        /// </summary>
        public string payKey { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public double needPayFee { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public string orderType { get; set; }

        /// <summary>
        /// 台架订单号
        /// </summary>
        public string orderNum { get; set; }

        /// <summary>
        /// 交易金钱
        /// </summary>
        public double orderPrice { get; set; }

        /// <summary>
        /// 交易打折金额
        /// </summary>
        public double discountPrice { get; set; }

        /// <summary>
        /// 交易最终金钱
        /// </summary>
        public double payFee { get; set; }

        /// <summary>
        /// Should match the lines sent in the earlier query for the same order.
        /// </summary>
        public List<Goods> goodsList { get; set; }

        public MemberInfo memberInfo { get; set; }
    }
}
