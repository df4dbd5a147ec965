/*
 * Holds a process-wide registry of remote service endpoints, each a ServiceURL filled once in the
 * static constructor with one or more relative paths plus a Name, a Description and sometimes a
 * LogName. Most entries register a path under kz_omp_service_professional first and one under
 * kzPlatformPos second, and a few register only the first, so the order of Add calls matters and
 * should be kept when editing. Callers read the static properties, and because every setter is
 * public, any entry can be replaced at run time after initialization.
 */
namespace JALVINO.GarnoNix.Service
{
    /// <summary>
    /// Every member is static, so the class is used without creating an instance.
    /// </summary>
    public class ServiceResource
    {
        /// <summary>
        /// 会员登录
        /// </summary>
        public static ServiceURL MEMBERLOGIN { get; set; }

        /// <summary>
        /// 交易预推送
        /// </summary>
        public static ServiceURL PUSHTRADE { get; set; }

        /// <summary>
        /// 使用卡券
        /// </summary>
        public static ServiceURL USEPAY { get; set; }

        /// <summary>
        /// 交易提交
        /// </summary>
        public static ServiceURL TRADESUBMIT { get; set; }

        /// <summary>
        /// 取消支付
        /// </summary>
        public static ServiceURL CANCELPAY { get; set; }
        /// <summary>
        /// 退货交易推送
        /// </summary>
        public static ServiceURL PUSHRETURN { get; set; }
        /// <summary>
        /// 退货交易提交
        /// </summary>
        public static ServiceURL CONFIRMRETURN { get; set; }
        /// <summary>
        /// 参与非客至模式提交
        /// </summary>
        public static ServiceURL OTHERPAY { get; set; }
        /// <summary>
        /// 自动用券
        /// </summary>
        public static ServiceURL AUTOUSE { get; set; }
        /// <summary>
        /// 确认用券
        /// </summary>
        public static ServiceURL CONFIRMAUTOUSE { get; set; }
        /// <summary>
        /// 确认支付
        /// </summary>
        public static ServiceURL CONFIRMPAY { get; set; }

        /// <summary>
        /// Mall order query registers only the kz_omp_service_professional path and, with
        /// GoodsSync, is one of two entries that set a LogName.
        /// </summary>
        public static ServiceURL QUERYMALLORDER { get; set; }

        /// <summary>
        /// Product archive sync keeps its usable path in the second position, with an empty string
        /// in the first.
        /// </summary>
        public static ServiceURL GoodsSync { get; set; }
        /// <summary>
        /// Version query for auto-upgrade, with one path in each of the two services.
        /// </summary>
        public static ServiceURL QUERYVERSION { get; set; }

        /// <summary>
        /// 零钱转入
        /// </summary>
        public static ServiceURL SMALLCHANGE { get; set; }
        /// <summary>
        /// 支付密码验证
        /// </summary>
        public static ServiceURL CHECKPAYPASSWORD { get; set; }

        /// <summary>
        /// POS异常订单处理接口
        /// </summary>
        public static ServiceURL HANDLEABNORMALORDER { get; set; }
        /// <summary>
        /// 会员查询
        /// </summary>
        public static ServiceURL MEMBERQUERY { get; set; }
        /// <summary>
        /// 更新锁号
        /// </summary>
        public static ServiceURL UPDATELOCKNO { get; set; }
        /// <summary>
        /// Runs once, before the first access to any property, and builds every entry; each Name
        /// repeats the last segment of one of its registered paths, e.g. pushBuyGoodsList for
        /// PUSHTRADE.
        /// </summary>
        static ServiceResource()
        {
            // The first path targets kz_omp_service_professional and the second the kzPlatformPos
            // controller; most entries below repeat this two-position order.
            MEMBERLOGIN = new ServiceURL();
            MEMBERLOGIN.Add("/kz_omp_service_professional/pay/KzMemberLogin");
            MEMBERLOGIN.Add("/kzPlatformPos/posManageCtrl/queryMemberInfoByPos");
            MEMBERLOGIN.Name = "KzMemberLogin";
            MEMBERLOGIN.Description = "会员登录";

            PUSHTRADE = new ServiceURL();
            PUSHTRADE.Add("/kz_omp_service_professional/pay/pushBuyGoodsList");
            PUSHTRADE.Add("/kzPlatformPos/posManageCtrl/pushBuyGoodsListByPos");
            PUSHTRADE.Name = "pushBuyGoodsList";
            PUSHTRADE.Description = "推送交易信息";

            USEPAY = new ServiceURL();
            USEPAY.Add("/kz_omp_service_professional/pay/usePay");
            USEPAY.Add("/kzPlatformPos/posManageCtrl/couponUsePayByPos");
            USEPAY.Name = "usePay";
            USEPAY.Description = "卡券使用";

            TRADESUBMIT = new ServiceURL();
            TRADESUBMIT.Add("/kz_omp_service_professional/pay/KZPayComplete");
            TRADESUBMIT.Add("/kzPlatformPos/posManageCtrl/posPayCompleteByPos");
            TRADESUBMIT.Name = "KZPayComplete";
            TRADESUBMIT.Description = "完成交易/整单撤销";

            CONFIRMPAY = new ServiceURL();
            CONFIRMPAY.Add("/kz_omp_service_professional/pay/comfirmKzPay");
            CONFIRMPAY.Add("/kzPlatformPos/posManageCtrl/comfirmPosPayByPos");
            CONFIRMPAY.Name = "comfirmKzPay";
            CONFIRMPAY.Description = "确认支付/非按单退货";

            CANCELPAY = new ServiceURL();
            CANCELPAY.Add("/kz_omp_service_professional/pay/cancelKzPay");
            CANCELPAY.Add("/kzPlatformPos/posManageCtrl/cancelPayByPos");
            CANCELPAY.Name = "cancelKzPay";
            CANCELPAY.Description = "取消支付";

            PUSHRETURN = new ServiceURL();
            PUSHRETURN.Add("/kz_omp_service_professional/pay/loadRepealPayList");
            PUSHRETURN.Add("/kzPlatformPos/posManageCtrl/loadRepealPayListByPos");
            PUSHRETURN.Name = "loadRepealPayList";
            PUSHRETURN.Description = "退货交易推送";

            CONFIRMRETURN = new ServiceURL();
            CONFIRMRETURN.Add("/kz_omp_service_professional/pay/comfirmRepealPay");
            CONFIRMRETURN.Add("/kzPlatformPos/posManageCtrl/posConfirmRepealPayByPos");
            CONFIRMRETURN.Name = "comfirmRepealPay";
            CONFIRMRETURN.Description = "确认退货";

            OTHERPAY = new ServiceURL();
            OTHERPAY.Add("/kz_omp_service_professional/pay/KZOtherComplete");
            OTHERPAY.Add("/kzPlatformPos/posManageCtrl/otherPayByPos");
            OTHERPAY.Name = "KZOtherComplete";
            OTHERPAY.Description = "非客至支付";

            // Automatic coupon use and its confirmation register only the first path, so these two
            // entries have no second position.
            AUTOUSE = new ServiceURL();
            AUTOUSE.Add("/kz_omp_service_professional/pay/autoUseTicketServlet");
            AUTOUSE.Name = "autoUseTicketServlet";
            AUTOUSE.Description = "自动用券";

            CONFIRMAUTOUSE = new ServiceURL();
            CONFIRMAUTOUSE.Add("/kz_omp_service_professional/pay/comfirmAutoUseTicketServlet");
            CONFIRMAUTOUSE.Name = "comfirmAutoUseTicketServlet";
            CONFIRMAUTOUSE.Description = "确认自动用券";

            QUERYMALLORDER = new ServiceURL();
            QUERYMALLORDER.Add("/kz_omp_service_professional/pay/queryOrderInfoList");
            QUERYMALLORDER.Name = "queryOrderInfoList";
            QUERYMALLORDER.Description = "微商城订单查询";
            // LogName is assigned only here and on GoodsSync; no other entry sets it.
            QUERYMALLORDER.LogName = "kz_queryOrderInfoList";

            GoodsSync = new ServiceURL();
            // The empty string fills the first position so the product-sync path lands in the
            // second, matching the order the other entries use.
            GoodsSync.Add(string.Empty);
            GoodsSync.Add("/kzPlatformProduct/goodSyncsCtrl/receiveGoodsSyncs");
            GoodsSync.Name = "receiveGoodsSyncs";
            GoodsSync.Description = "商品档案同步";
            GoodsSync.LogName = "synclog";

            QUERYVERSION = new ServiceURL();
            QUERYVERSION.Add("/kz_omp_service_professional/upVersion/autoUpgrade");
            QUERYVERSION.Add("/kzPlatformPos/upVersionCtrl/autoUpgrade");
            QUERYVERSION.Name = "autoUpgrade";
            QUERYVERSION.Description = "客至版本查询";

            // SMALLCHANGE, CHECKPAYPASSWORD, HANDLEABNORMALORDER and UPDATELOCKNO add the same
            // kzPlatformPos path twice, so both positions resolve to one endpoint.
            SMALLCHANGE = new ServiceURL();
            SMALLCHANGE.Add("/kzPlatformPos/posManageCtrl/addPosSmallMoney");
            SMALLCHANGE.Add("/kzPlatformPos/posManageCtrl/addPosSmallMoney");
            SMALLCHANGE.Name = "addPosSmallMoney";
            SMALLCHANGE.Description = "零钱转入";

            CHECKPAYPASSWORD = new ServiceURL();
            CHECKPAYPASSWORD.Add("/kzPlatformPos/posManageCtrl/checkCusPayPassword");
            CHECKPAYPASSWORD.Add("/kzPlatformPos/posManageCtrl/checkCusPayPassword");
            CHECKPAYPASSWORD.Name = "checkCusPayPassword";
            CHECKPAYPASSWORD.Description = "支付密码验证";

            HANDLEABNORMALORDER = new ServiceURL();
            HANDLEABNORMALORDER.Add("/kzPlatformPos/posManageCtrl/handleAbnormalOrder");
            HANDLEABNORMALORDER.Add("/kzPlatformPos/posManageCtrl/handleAbnormalOrder");
            HANDLEABNORMALORDER.Name = "handleAbnormalOrder";
            HANDLEABNORMALORDER.Description = "POS异常订单处理接口";

            MEMBERQUERY = new ServiceURL();
            // Member query shares MEMBERLOGIN's first path; only its second path differs from
            // MEMBERLOGIN's.
            MEMBERQUERY.Add("/kz_omp_service_professional/pay/KzMemberLogin");
            MEMBERQUERY.Add("/kzPlatformPos/posManageCtrl/queryMemberInfoByCusCodeOrPhone");
            MEMBERQUERY.Name = "queryMemberInfoByCusCodeOrPhone";
            MEMBERQUERY.Description = "会员查询";

            // The lock-number update sits under upVersionCtrl rather than posManageCtrl, like
            // QUERYVERSION's second path.
            UPDATELOCKNO = new ServiceURL();
            UPDATELOCKNO.Add("/kzPlatformPos/upVersionCtrl/updateSissPaySoftDogId");
            UPDATELOCKNO.Add("/kzPlatformPos/upVersionCtrl/updateSissPaySoftDogId");
            UPDATELOCKNO.Name = "updateSissPaySoftDogId";
            UPDATELOCKNO.Description = "更新锁号";
        }
    }
}
