/*
 * Builds the request objects sent to the remote payment service for a till transaction and turns
 * its responses back into local results, keeping the running amounts on the instance. For a sale,
 * GetTrade must run first: it stamps TradeTime and sets PayableAmt and OrderAmt. The coupon-result
 * methods then add to PaidAmt and PayList through UseCoupon, and they store PayKey and the service
 * order number that the later use, auto-use and confirm requests read. For a return,
 * GetReturnTrade stamps the time, GetTradeReturnResult replaces PayKey, PayableAmt and PayList,
 * and GetTradeReturnConfirm sends them back. TradeInfo must be set before any method that reads
 * its items or numbers.
 */
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using System;
using System.Collections.Generic;

namespace JALVINO.GarnoNix.BLL
{
    /// <summary>
    /// 交易
    /// </summary>
    public class FTrade
    {
        /// <summary>
        /// 第三方服务唯一订单编号
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 支付KEY
        /// </summary>
        public string PayKey { get; set; }

        /// <summary>
        /// 交易时间
        /// </summary>
        public string TradeTime { get; set; }

        /// <summary>
        /// 会员
        /// </summary>
        public MemberInfo Member { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public double OrderAmt { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public double PayableAmt { get; set; }

        /// <summary>
        /// 已付金额
        /// </summary>
        public double PaidAmt { get; set; }

        /// <summary>
        /// 交易前总计
        /// </summary>
        public double TotalAmt { get; set; }

        /// <summary>
        /// 使用卡券清单
        /// </summary>
        public List<ThirdPay> PayList { get; set; }

        /// <summary>
        /// 交易信息
        /// </summary>
        public KTrade TradeInfo { get; set; }

        /// <summary>
        /// 客至交易单号
        /// </summary>
        public string KzNo { get; set; }

        /// <summary>
        /// 是否系统订单
        /// </summary>
        public bool IsMallOrder { get; set; }

        /// <summary>
        /// 确认支付
        /// </summary>
        public bool IsConfirmPayment { get; set; }

        /// <summary>
        /// 未接收推送
        /// </summary>
        public bool IsUnPushed { get; set; }

        /// <summary>
        /// 交易会员
        /// </summary>
        public KMember TradeMember { get; set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public FTrade()
        {
            // UseCoupon appends to PayList without a null check, so the list has to exist from
            // construction. GetTradeReturnResult may later replace it with the list the service
            // returns.
            PayList = new List<ThirdPay>();
        }

        /// <summary>
        /// 获取卡券类型
        /// </summary>
        /// <param name="id">支付类型Id</param>
        /// <returns>卡券类型</returns>
        public static KCouponType GetCouponType(string id)
        {
            // Unknown ids fall through to the default case, so this never returns null.
            // AllowCancel is set to false only for ids "1", "2", "3" and "9013". The other cases
            // keep whatever value a new KCouponType starts with.
            KCouponType result = new KCouponType();
            result.Id = id;

            switch (id)
            {
                case "1":
                    result.Name = "储值支付";
                    result.Code = "KSA";
                    result.AllowCancel = false;
                    break;
                case "2":
                    result.Name = "业务套餐支付";
                    result.Code = "KBP";
                    result.AllowCancel = false;
                    break;
                case "3":
                    result.Name = "积分支付";
                    result.Code = "KPT";
                    result.AllowCancel = false;
                    break;
                case "5":
                    result.Name = "代金券";
                    result.Code = "KCC";
                    break;
                case "7":
                    result.Name = "折扣券";
                    result.Code = "KDC";
                    break;
                case "12":
                    result.Name = "套餐券支付";
                    result.Code = "KPC";
                    break;
                case "17":
                    result.Name = "商城支付";
                    result.Code = "KMP";
                    break;
                case "19":
                    result.Name = "卡券支付";
                    result.Code = "KCO";
                    break;
                case "9013":
                    result.Name = "红包支付";
                    result.Code = "KRE";
                    result.AllowCancel = false;
                    break;
                case "RMB":
                    result.Name = "人民币现金";
                    result.Code = "RMB";
                    break;
                default:
                    result.Name = "客至支付";
                    result.Code = "KZ";
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取交易
        /// </summary>
        /// <param name="paidAmt">已付金额</param>
        /// <returns>交易</returns>
        public TradeInfo GetTrade(decimal paidAmt)
        {
            // A new timestamp is taken on every call. Later use, auto-use and confirm requests
            // reuse this stored TradeTime, so calling GetTrade again changes the time they send.
            TradeTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            TradeInfo result = new TradeInfo();
            result.time = TradeTime;
            result.memberInfo = Member;
            result.type = string.Empty;

            //HQ_TYPE  =1 N退货
            if (TradeInfo.TradeType == (int)TradeTypes.Return)
            {
                result.type = "1";
            }

            // orderPrice adds up each line's original-price total from GetGoods. For example,
            // lines of 25 and 10 give 35. discountPrice below instead takes TotalAmt as it stands
            // and does not sum the lines.
            result.goodsList = new List<Goods>();
            foreach (KItem item in TradeInfo.Items)
            {
                var g = GetGoods(item);
                result.goodsList.Add(g);
                result.orderPrice += g.allPrice;
            }

            result.discountPrice = TotalAmt;

            // For example, with TotalAmt 100 and paidAmt 30, payFee is 70. PayableAmt then becomes
            // 70 and OrderAmt becomes 100, and every later remaining-amount calculation starts
            // from that PayableAmt.
            var paid = UtilData.ToRoundAbsDouble(paidAmt);
            result.payFee = UtilData.MinusDouble(TotalAmt, paid);

            PayableAmt = result.payFee;
            OrderAmt = result.discountPrice;

            return result;
        }

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="model">商品信息</param>
        /// <returns>商品</returns>
        public Goods GetGoods(KItem model)
        {
            Goods result = new Goods();
            result.goodsId = model.ItemNo;
            result.grandId = model.BrandNo;
            result.classsId = model.ClsNo;
            result.goodsName = model.ItemName;
            result.assistant = model.SaleId;
            // Quantity and both line totals go through UtilData.ToRoundAbsDouble. For example,
            // OriPrice 12.5 with Qty 2 feeds 25 into allPrice.
            result.num = UtilData.ToRoundAbsDouble(model.Qty);
            result.allPrice = UtilData.ToRoundAbsDouble(model.OriPrice * model.Qty);//原价
            result.discountPrice = UtilData.ToRoundAbsDouble(model.SalePrice * model.Qty);//售价
            // Anything other than exactly "1", including null, is sent as "0".
            if (model.DiscountFlag == "1")
            {
                result.discountflag = "1";
            }
            else
            {
                result.discountflag = "0";
            }

            return result;
        }

        /// <summary>
        /// 获取交易结果
        /// </summary>
        /// <param name="model">卡券查询结果</param>
        /// <returns>交易结果</returns>
        public KTradeResult GetTradeResult(TradeResult model)
        {
            // Both lists are created up front, so callers get empty lists rather than null when
            // the response has no result.
            KTradeResult result = new KTradeResult();
            result.CouponList = new List<KCoupon>();
            result.UsedCouponList = new List<KCoupon>();
            if (model.result != null)
            {
                var card = model.result;

                if (card.cardTicketList != null)
                {
                    KCoupon coupon;
                    foreach (Coupon item in card.cardTicketList)
                    {
                        coupon = GetCoupon(item);
                        // Coupons marked with currentUse 1 are only offered for selection. All
                        // others count as already chosen: they are applied straight away through
                        // UseCoupon, which raises PaidAmt.
                        if (item.currentUse == 1)
                        {
                            result.CouponList.Add(coupon);
                        }
                        else
                        {
                            result.UsedCouponList.Add(coupon);
                            UseCoupon(coupon);
                        }
                    }
                }

                if (model.result.redPacketInfo != null)
                {
                    KCoupon p;
                    //红包默认为已选择
                    foreach (var item in model.result.redPacketInfo)
                    {
                        p = GetCoupon(item);
                        result.UsedCouponList.Add(p);
                        UseCoupon(p);
                    }
                }
                // Both flags compare against "1"; any other value, including null, gives false.
                result.EnableAutoUseCoupon = card.ticketUserType == "1";
                result.EnableEditPoint = card.interationPayAll == "1";

                // The stored PayKey and the order number written into TradeInfo are what
                // GetUseCoupon, the auto-use requests and GetConfirmPayResult read later.
                PayKey = card.payKey;
                TradeInfo.KzNo = card.KzPaySeq;
                result.KzNo = card.KzPaySeq;
            }
            return result;
        }

        /// <summary>
        /// Charges a coupon against the unpaid balance and records the charge in PayList. The
        /// charge is never more than the balance.
        /// </summary>
        private void UseCoupon(KCoupon c)
        {
            ThirdPay p = new ThirdPay();
            p.thirdOrderNum = c.Id;
            p.thirdPayType = c.Type.Id;
            // For example, with PayableAmt 100, PaidAmt 80 and a coupon worth 30, d is 20. That is
            // not more than 30, so 20 is charged and PaidAmt is set to exactly 100. A coupon worth
            // 15 would be charged in full, leaving PaidAmt at 95.
            double d = UtilData.MinusDouble(PayableAmt, PaidAmt);
            if (d > c.ValidAmt)
            {
                PaidAmt += c.ValidAmt;
                p.thirdPayMoney = c.ValidAmt;
            }
            else
            {
                PaidAmt = PayableAmt;
                p.thirdPayMoney = d;
            }
            PayList.Add(p);
        }

        /// <summary>
        /// 获取卡券
        /// </summary>
        /// <param name="model">卡券信息</param>
        /// <returns>卡券</returns>
        public KCoupon GetCoupon(Coupon model)
        {
            KCoupon result = new KCoupon();
            result.Id = model.darkCode;
            // When the coupon has no visible code, the dark code serves as the payment number too.
            if (string.IsNullOrEmpty(model.code))
            {
                result.PayNo = result.Id;
            }
            else
            {
                result.PayNo = model.code;
            }
            result.PayName = model.payName;
            result.ValidAmt = model.payMoney;
            result.RemainAmt = model.remainMoney;
            result.Discount = model.discount;

            result.Type = GetCouponType(model.payType);
            result.PackageType = model.packageType;

            // Discount- and package-type coupons with useType "1" are shown by their discount with
            // one decimal. Every other coupon is shown by its amount with two decimals.
            if (model.useType == "1" && (model.payType == "7" || model.payType == "12"))
            {
                result.Description = string.Format("[{0}]{1}({2:F1}折)", result.Type.Name, model.payName, model.discount);
            }
            else
            {
                result.Description = string.Format("[{0}]{1}({2:F2}元)", result.Type.Name, model.payName, model.payMoney);
            }

            result.ValidPoint = UtilData.TryParseDecimal(model.fTotalIntegration);
            result.CashToPointRate = UtilData.TryParseDecimal(model.fIntegrationMoney);
            // A positive exchange rate replaces the service's payMoney with a value worked out
            // from points. For example, 1000 points at rate 300 give 3.333…, which
            // TruncateDecimalTo2 brings to 3.33. A zero rate keeps payMoney and avoids dividing by
            // zero.
            if (result.CashToPointRate > 0)
            {
                result.ValidAmt = (double)UtilData.TruncateDecimalTo2(result.ValidPoint / result.CashToPointRate);
            }
            result.IsCheckPayPwd = model.isCheckPayPwd;
            result.MemberId = model.fCusCode;

            return result;
        }

        /// <summary>
        /// 获取卡券
        /// </summary>
        /// <param name="model">红包返回信息</param>
        /// <returns></returns>
        public KCoupon GetCoupon(RedPacket model)
        {
            KCoupon result = new KCoupon();
            result.Id = model.activityCode;

            result.PayNo = model.activityCode;
            result.PayName = "红包支付";

            // The packet is capped at what is still unpaid. For example, with 15 left to pay and a
            // packet of 20, ValidAmt is 15 and RemainAmt is 5. With 30 left to pay, the whole 20
            // is used and RemainAmt is 0.
            var t = UtilData.MinusDouble(PayableAmt, PaidAmt);
            if (t > model.redPackageMoney)
            {
                result.ValidAmt = model.redPackageMoney;
                result.RemainAmt = 0;
            }
            else
            {
                result.ValidAmt = t;
                result.RemainAmt = UtilData.MinusDouble(model.redPackageMoney, t);
            }

            // Red packets always take type "9013", and GetCouponType marks that type as not
            // cancellable.
            result.Type = GetCouponType("9013");
            result.Description = string.Format("[{0}]{1}({2:F2})", result.Type.Name, result.PayName, result.ValidAmt);

            return result;
        }

        /// <summary>
        /// 获取卡券使用信息
        /// </summary>
        /// <param name="model">卡券</param>
        /// <returns></returns>
        public UseCoupon GetUseCoupon(KCoupon model)
        {
            UseCoupon result = new UseCoupon();
            result.time = TradeTime;
            result.payKey = PayKey;
            result.code = model.Id;
            // t is the unpaid balance at the time of the call, so this request depends on the
            // UseCoupon calls made before it.
            var t = UtilData.MinusDouble(PayableAmt, PaidAmt);

            // An explicit PayAmt is sent as is. For example, PayAmt 20 against a balance of 50
            // also sets integrationFlag to "1". Without a PayAmt, the whole balance is requested
            // and integrationFlag is left unset.
            if (model.PayAmt > 0)
            {
                result.payFee = model.PayAmt;
                if (t > result.payFee)
                {
                    result.integrationFlag = "1";
                }
            }
            else
            {
                result.payFee = t;
            }
            result.fPackageType = model.PackageType;

            return result;
        }

        /// <summary>
        /// 获取确认支付结果
        /// </summary>
        /// <param name="model">确认支付结果</param>
        /// <returns>交易结果</returns>
        public KResult GetConfirmPayResult(PayConfirm model)
        {
            KResult result = new KResult();
            // The order number comes from TradeInfo, which the earlier GetTradeResult call filled
            // in. If it is null, an empty string is used.
            result.KzNo = TradeInfo.KzNo ?? string.Empty;
            result.PayList = new List<KPayment>();
            if (model.result != null)
            {
                //已消费
                if (model.result.kzUsePay != null)
                {
                    KPayment p;
                    KCouponType c;
                    foreach (var item in model.result.kzUsePay)
                    {
                        p = new KPayment();
                        p.PayNo = item.code;
                        p.PayType = item.payType;
                        p.PayAmt = (decimal)item.payMoney;

                        // Each consumed payment is named through GetCouponType, so an unknown
                        // payType is labelled with the default "KZ" code.
                        c = GetCouponType(item.payType);
                        p.PayName = c.Name;
                        p.PayTypeCode = c.Code;
                        p.KzNo = result.KzNo;

                        result.PayList.Add(p);
                    }
                }

                if (!string.IsNullOrEmpty(model.result.memberId))
                {
                    KMember m = new KMember(model.result);
                    // The confirm response can come back without a member name. In that case, if
                    // the member id matches, the name already held is kept before the member is
                    // replaced.
                    if (TradeMember != null && string.IsNullOrEmpty(m.Name) && m.MemberId == TradeMember.MemberId)
                    {
                        //空会员名称支付后无返回
                        m.Name = TradeMember.Name;
                    }
                    TradeMember = m;
                }
            }

            // TradeMember can come from this response or from an earlier assignment, so member
            // details are filled in even when the response has none.
            if (TradeMember != null)
            {
                result.MemberId = TradeMember.MemberId;
                result.Mobile = TradeMember.Mobile;
            }

            return result;
        }

        /// <summary>
        /// 获取交易结果
        /// </summary>
        /// <param name="model">交易</param>
        /// <param name="payType">付款方式（0自动匹配 1全部使用 2自主选择）</param>
        /// <returns>交易结果</returns>
        public KTradeResult GetTradeResult(UseResult model, int payType)
        {
            KTradeResult result = new KTradeResult();
            result.CouponList = new List<KCoupon>();
            result.UsedCouponList = new List<KCoupon>();
            if (model.result != null)
            {
                KCoupon coupon;
                foreach (var item in model.result)
                {
                    coupon = GetCoupon(item);
                    // Unlike the other overload, coupons not in current use count as chosen only
                    // when payMoney is positive.
                    if (item.currentUse == 1)
                    {
                        result.CouponList.Add(coupon);
                    }
                    else if (item.payMoney > 0)
                    {
                        result.UsedCouponList.Add(coupon);
                        // Only payType 0 or 1 apply the chosen coupons to PaidAmt. With payType 2
                        // they are listed as chosen, but the balance is left unchanged.
                        if (payType == 0 || payType == 1)
                        {
                            UseCoupon(coupon);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 获取自动使用
        /// </summary>
        /// <returns>自动使用</returns>
        public AutoUse GetAutoUse()
        {
            AutoUse result = new AutoUse();
            result.payKey = PayKey;
            result.time = TradeTime;
            // Differs from GetAutoUseConfirm only in useType 0 and the missing ticketCode. Both
            // send the current unpaid balance as needPayFee and payFee.
            result.useType = 0;
            result.usePayTypeFlag = 1;
            result.needPayFee = UtilData.MinusDouble(PayableAmt, PaidAmt);
            result.payFee = result.needPayFee;
            result.memberInfo = Member;
            result.orderType = "4";
            result.orderNum = TradeInfo.KzNo;

            result.goodsList = new List<Goods>();
            Goods goods;
            foreach (KItem item in TradeInfo.Items)
            {
                goods = GetGoods(item);
                result.goodsList.Add(goods);
                result.orderPrice += goods.allPrice;
                // Here discountPrice adds up each line's sale-price total, whereas GetTrade and
                // GetOtherSubmit send TotalAmt.
                result.discountPrice += goods.discountPrice;
            }

            return result;
        }

        /// <summary>
        /// 获取自动使用确认
        /// </summary>
        /// <param name="code">使用卡券码</param>
        /// <returns>自动使用</returns>
        public AutoUseConfirm GetAutoUseConfirm(string code)
        {
            AutoUseConfirm result = new AutoUseConfirm();
            result.payKey = PayKey;
            result.time = TradeTime;
            result.useType = 1;
            result.usePayTypeFlag = 1;
            // The chosen coupon code is the only input. Everything else repeats the query that
            // GetAutoUse builds.
            result.ticketCode = code;//优惠券code
            result.needPayFee = UtilData.MinusDouble(PayableAmt, PaidAmt);
            result.payFee = result.needPayFee;
            result.memberInfo = Member;
            result.orderType = "4";
            result.orderNum = TradeInfo.KzNo;

            result.goodsList = new List<Goods>();
            Goods goods;
            foreach (KItem item in TradeInfo.Items)
            {
                goods = GetGoods(item);
                result.goodsList.Add(goods);
                result.orderPrice += goods.allPrice;
                result.discountPrice += goods.discountPrice;
            }

            return result;
        }

        /// <summary>
        /// 获取退货交易
        /// </summary>
        /// <param name="paidAmt">已付金额</param>
        /// <returns>退货交易</returns>
        public TradeReturn GetReturnTrade(decimal paidAmt)
        {
            // The return request gets its own timestamp. GetTradeReturnConfirm later sends this
            // same TradeTime.
            TradeTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            TradeReturn result = new TradeReturn();
            result.time = TradeTime;
            result.paySeq = TradeInfo.OriFlowNo;
            result.payExtSeq = TradeInfo.FlowNo;
            result.kzPaySeq = TradeInfo.KzNo;

            result.goodsList = new List<Goods>();
            Goods goods;
            foreach (KItem item in TradeInfo.Items)
            {
                goods = GetGoods(item);
                // The sale-price total moves into gPrice, and both total fields are sent as zero.
                goods.gPrice = goods.discountPrice;
                goods.allPrice = 0;
                goods.discountPrice = 0;
                result.goodsList.Add(goods);
            }

            var paid = UtilData.ToRoundAbsDouble(paidAmt);
            // The refund is PayableAmt minus the rounded paidAmt, so PayableAmt must already hold
            // the amount to refund when this is called.
            result.repealFee = UtilData.MinusDouble(PayableAmt, paid);

            OrderAmt = PayableAmt;

            return result;
        }

        /// <summary>
        /// 获取退货交易结果
        /// </summary>
        /// <param name="model">退货交易结果</param>
        /// <returns>退货交易结果</returns>
        public KTradeResult GetTradeReturnResult(TradeReturnResult model)
        {
            KTradeResult result = new KTradeResult();
            // Two response shapes are handled. With the original sale detail present, the card and
            // coupon payments are mapped. Otherwise the return is treated as a mall order refunded
            // through the single payment type "17".
            if (model.result.originalSigleDeatil != null)
            {
                result.KzNo = model.result.originalSigleDeatil.kzPaySeq;
                result.FlowNo = model.result.originalSigleDeatil.paySeq;
                result.RefundAmt = (decimal)model.result.kzCanReturnMoney;
                result.ReturnPoint = model.result.originalSigleDeatil.returnIntegral;
                result.ReturnRedMoney = model.result.originalSigleDeatil.returnCusRedMoney;
                result.PaySubInfos = model.result.originalSigleDeatil.paySubInfos;
                result.TicketInfos = model.result.originalSigleDeatil.ticketInfos;
                result.SuperCardInfos = model.result.originalSigleDeatil.superCardInfos;

                if (model.result.cardTicketPayList != null)
                {
                    result.CouponList = new List<KCoupon>();
                    result.PayList = new List<KPayment>();

                    KPayment p;
                    KCouponType c;
                    foreach (var item in model.result.cardTicketPayList)
                    {
                        // Each returned coupon payment is listed both as a coupon and as a payment
                        // named through GetCouponType.
                        result.CouponList.Add(GetCoupon(item));
                        p = new KPayment();
                        p.KzNo = result.KzNo;
                        p.PayAmt = (decimal)item.payMoney;
                        p.PayType = item.payType;
                        c = GetCouponType(item.payType);
                        p.PayName = c.Name;
                        p.PayTypeCode = c.Code;
                        p.PayNo = item.code;
                        result.PayList.Add(p);
                    }
                }

                // Only this branch replaces PayKey, PayableAmt and PayList. The mall-order branch
                // leaves them as they were for GetTradeReturnConfirm.
                PayKey = model.result.payKey;
                PayableAmt = model.result.repealFee;
                PayList = model.result.thirdPayList;
            }
            else
            {
                result.KzNo = model.result.mallOrderResult.kzPaySeq;
                result.FlowNo = model.result.mallOrderResult.paySeq;
                result.PayList = new List<KPayment>();

                KPayment p = new KPayment();
                p.KzNo = result.KzNo;
                p.PayAmt = (decimal)model.result.mallOrderResult.repealKzFee;
                p.PayType = "17";
                var c = GetCouponType("17");
                p.PayName = c.Name;
                p.PayTypeCode = c.Code;

                result.PayList.Add(p);
                // The refund equals the single mall payment amount.
                result.RefundAmt = p.PayAmt;

                // Marks the transaction as a mall order and copies the service order number onto
                // the instance.
                IsMallOrder = true;
                KzNo = result.KzNo;
            }

            return result;
        }

        /// <summary>
        /// 获取退货交易确认
        /// </summary>
        /// <returns>退货交易确认</returns>
        public TradeReturnConfirm GetTradeReturnConfirm()
        {
            TradeReturnConfirm result = new TradeReturnConfirm();
            result.paySeq = TradeInfo.OriFlowNo;
            result.payExtSeq = TradeInfo.FlowNo;
            result.kzPaySeq = TradeInfo.KzNo;

            result.repealFee = PayableAmt;// 交易退款金额
            result.thirdPayList = PayList;// 退款卡券清单

            result.payKey = PayKey;
            result.time = TradeTime;//取退货请求时间

            // Without a PayKey the confirm is sent with operFlg "-1" and carries the goods lines.
            // With a PayKey it is sent with operFlg "-2" and no goods list.
            if (string.IsNullOrEmpty(result.payKey))
            {
                result.operFlg = "-1";

                result.goodsList = new List<Goods>();
                Goods goods;
                foreach (KItem item in TradeInfo.Items)
                {
                    goods = GetGoods(item);
                    result.goodsList.Add(goods);
                }
            }
            else
            {
                result.operFlg = "-2";
            }

            return result;
        }

        /// <summary>
        /// 获取其它支付订单提交
        /// </summary>
        /// <returns>其它支付订单提交</returns>
        public OtherSubmit GetOtherSubmit()
        {
            OtherSubmit result = new OtherSubmit();
            // Only the store's own flow number and the goods identify this order. No PayKey or
            // TradeTime is sent.
            result.payType = "0";
            result.orderType = "4";
            result.ssisOrderNum = TradeInfo.FlowNo;
            result.memberInfo = Member;

            result.goodsList = new List<Goods>();
            Goods goods;
            foreach (KItem item in TradeInfo.Items)
            {
                goods = GetGoods(item);
                result.goodsList.Add(goods);
                result.orderPrice += goods.allPrice;
            }

            result.discountPrice = TotalAmt;

            return result;
        }
    }
}
