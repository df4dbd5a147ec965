/*
 * Drives the sale and return flows of a trade against a remote service. Each public method builds
 * a request from an FTrade (usually WorkFlow.Current) and sends it through InvokeService to one
 * ServiceResource. A retCode of "0" becomes Success, and any other code copies the service msg
 * into Message. A sale with third-party payment goes PushTrade, then ConfirmPay(FTrade), then
 * ConfirmSale or CancelTrade, and both of those end in CommitOrCancel; a sale with an empty
 * PayList ends in CommitByOther instead. Some steps set flags on the trade, such as
 * IsConfirmPayment and IsUnPushed, and later steps read them to skip or reroute service calls.
 */
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Service;
using JALVINO.GarnoNix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using JALVINO.GarnoNix.Model;

namespace JALVINO.GarnoNix.BLL
{
    public class TradeBll : BizEngine
    {
        /// <summary>
        /// 使用默认发卡方式推送交易
        /// </summary>
        /// <param name="paidAmt"></param>
        /// <returns></returns>
        public KTradeResult PushTrade(decimal paidAmt)
        {
            // Sends isFafa as "1". ReturnGoods instead calls the three-argument overload with a
            // paid amount of 0 and "0".
            return PushTrade(paidAmt, WorkFlow.Current, "1");
        }

        /// <summary>
        /// 销售推送 第一步
        /// </summary>
        /// <param name="paidAmt"></param>
        /// <returns></returns>
        public KTradeResult PushTrade(decimal paidAmt,FTrade trade, string isFafa)
        {
            TradeInfo info = trade.GetTrade(paidAmt);
            info.isFafa = isFafa;
            TradeResult response = InvokeService<TradeResult>(info, ServiceResource.PUSHTRADE);
            KTradeResult result = new KTradeResult();
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                // Replaces the empty result entirely, so only Success and LogicCode, which are set
                // afterward, are added to what GetTradeResult builds.
                result = trade.GetTradeResult(response);
                result.Success = true;
            }

            // LogicCode is copied on both branches, so a caller can read the service's code even
            // when Success is false.
            result.LogicCode = response.logicCode;
            return result;

        }
        /// <summary>
        /// 使用第三方支付、回退抵扣金、退货时使用优惠券
        /// </summary>
        /// <param name="pay"></param>
        /// <returns></returns>
        public KTradeResult ConfirmPay(KCoupon pay,int payType)
        {
            // Built from WorkFlow.Current rather than a passed trade, so a current trade must be
            // set before this is called.
            UseCoupon info = WorkFlow.Current.GetUseCoupon(pay);
            info.usePayType = payType;
            UseResult response = InvokeService<UseResult>(info, ServiceResource.USEPAY);
            KTradeResult result = new KTradeResult() ;
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                result = WorkFlow.Current.GetTradeResult(response,payType);

                result.Success = true;

                // payType 2 takes the coupon back off the trade: its ValidAmt is subtracted from
                // PaidAmt and floored at zero. For example, PaidAmt 50 and ValidAmt 80 give -30,
                // which is stored as 0.
                if (payType == 2)
                {
                    WorkFlow.Current.PaidAmt = UtilData.MinusDouble(WorkFlow.Current.PaidAmt, pay.ValidAmt);
                    if (WorkFlow.Current.PaidAmt < 0)
                    {
                        WorkFlow.Current.PaidAmt = 0;
                    }

                    // Find returns only the first ThirdPay whose thirdOrderNum equals the coupon
                    // Id, so at most one entry is removed, and a missing entry is simply skipped.
                    ThirdPay third = WorkFlow.Current.PayList.Find(p => p.thirdOrderNum == pay.Id);

                    if (third != null)
                    {
                        WorkFlow.Current.PayList.Remove(third);
                    }
                }
            }

            return result;

        }
        /// <summary>
        /// 使用第三方支付确认 第二步
        /// </summary>
        /// <returns></returns>
        public KResult ConfirmPay(FTrade trade)
        {
            TradeSubmit submit = new TradeSubmit();

            submit.time = trade.TradeTime;
            submit.payKey = trade.PayKey;
            submit.kzPaySeq = trade.TradeInfo.KzNo;
            submit.paySeq = trade.TradeInfo.FlowNo;
            submit.orderPrice = trade.OrderAmt;
            submit.kzPrice = trade.PaidAmt;
            // operFlg "1" marks this as a submission. Only ThirdPay entries of type "9013" go into
            // the request; the others stay in PayList but are not sent.
            submit.operFlg = "1";
            submit.thirdPayList = new List<ThirdPay>();

            foreach (var third in trade.PayList)
            {
                if (third.thirdPayType == "9013")
                {
                    submit.thirdPayList.Add(third);
                }
            }

            PayConfirm confirm = InvokeService<PayConfirm>(submit, ServiceResource.CONFIRMPAY);

            KResult result = new KResult();
            if (confirm.retCode != "0")
            {
                result.Message = confirm.msg;
            }
            else
            {
                // Setting IsConfirmPayment changes later steps: CommitOrCancel("0") then calls
                // TRADESUBMIT instead of CANCELPAY, and ReturnGoods returns at once.
                trade.IsConfirmPayment = true;
                result = trade.GetConfirmPayResult(confirm);

                result.Success = true;
            }

            result.LogicCode = confirm.logicCode;
            return result;
        }
        /// <summary>
        /// 使用合理优惠券 第二步
        /// </summary>
        /// <returns></returns>
        public KResult AutoUseCoupon( )
        {
            // Reads WorkFlow.Current. A null or empty result dictionary counts as a failure even
            // when retCode is "0".
            AutoUse info = WorkFlow.Current.GetAutoUse();
            AutoUseResult response = InvokeService<AutoUseResult>( info,ServiceResource.AUTOUSE);
            KResult result = new KResult();
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else if (response.result==null || response.result.Count==0)
            {
                result.Message = "未返回可用结果";
            }
            else
            {
                // Each entry overwrites Message and RefundAmt, so with several entries only the
                // last one enumerated is kept. Here Message carries the dictionary key, not text
                // for the user.
                foreach (var dict in response.result)
                {
                    result.Message = dict.Key;
                    result.RefundAmt = (decimal)dict.Value;
                }
                result.Success = true;
            }

            return result;
        }

        /// <summary>
        /// 确认使用优惠券 第三步
        /// </summary>
        /// <returns></returns>
        public KTradeResult ConfirmAutoUseCoupon(string code)
        {
            AutoUseConfirm info = WorkFlow.Current.GetAutoUseConfirm(code);
            UseResult response = InvokeService<UseResult>(info, ServiceResource.CONFIRMAUTOUSE);
            KTradeResult result = new KTradeResult();
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                // Passes payType 0 to GetTradeResult. Unlike ConfirmPay, this method itself never
                // changes PaidAmt or PayList.
                result = WorkFlow.Current.GetTradeResult(response, 0);

                result.Success = true;
            }

            return result;
        }
        /// <summary>
        /// 取消交易
        /// </summary>
        /// <returns></returns>
        public KResult CancelTrade(FTrade trade)
        {
            // Returns success without any service call when there is nothing to roll back: no
            // trade, a return, no PayKey or an empty PayList. The null test must stay first,
            // because the later tests read members of trade.
            if (trade == null ||trade.TradeInfo.TradeType == (int)TradeTypes.Return ||string.IsNullOrEmpty(trade.PayKey) || trade.PayList.Count == 0)
            {
                return new KResult() { Success = true };
            }
            return CommitOrCancel("0", trade);
        }

        /// <summary>
        /// 退货
        /// </summary>
        /// <returns></returns>
        public KResult ReturnGoods(FTrade trade)
        {
            // Once ConfirmReturn or ConfirmPay has set IsConfirmPayment, the return is already
            // settled, so only KzNo and FlowNo are handed back.
            if (trade.IsConfirmPayment)
            {
                return new KResult() { KzNo = trade.KzNo, FlowNo = trade.TradeInfo.FlowNo, Success = true };
            }
            if (string.IsNullOrEmpty(trade.TradeInfo.KzNo))
            {
                // With no member and POS push mode, nothing is sent. The trade is marked
                // IsUnPushed, and the message tells whether it has an original flow number (按单退货)
                // or not (非按单退货).
                if (trade.Member == null && Config.PushMode == (int)PushTradeModes.POS)
                {
                    trade.IsUnPushed = true;

                    KResult ret2 = new KResult();
                    ret2.Success = true;
                    if (string.IsNullOrEmpty(trade.TradeInfo.OriFlowNo))
                    {
                        ret2.Message = "非按单退货";
                    }
                    else
                    {
                        ret2.Message = "按单退货";
                    }
                    return ret2;
                }

                //支付第一步 推送交易
                KTradeResult ret = PushTrade(0, trade,"0");
                if (ret.Success)
                {
                    //支付第三步
                    return CommitOrCancel("1",trade);
                }
                else
                {
                    return ret;
                }
            }
            else if (trade.IsMallOrder)
            {
                return new KResult() { KzNo = trade.KzNo, FlowNo = trade.TradeInfo.FlowNo, Success = true };
            }

            // Reached only when the trade already has a KzNo and is not a mall order. A trade
            // flagged IsUnPushed earlier still skips ConfirmReturn.
            if (trade.IsUnPushed)
            {
                return new KResult() { Success = true, Message = "按单退货" };
            }
            else
            {
                return ConfirmReturn(trade);
            }

        }

        /// <summary>
        /// 完成交易
        /// </summary>
        public KResult ConfirmSale(FTrade trade)
        {
            // An empty PayList means there is no third-party payment to commit, so the trade goes
            // through CommitByOther.
            if(trade.PayList.Count==0)
            {
                return CommitByOther(trade);
            }
            else
            {
                return CommitOrCancel("1", trade);
            }
          
        }

        /// <summary>
        /// 支付第三步: 提交支付或回滚退货
        /// </summary>
        /// <param name="operType">0 回滚 1 提交</param>
        /// <returns></returns>
        private KResult CommitOrCancel(string operType, FTrade trade)
        {
            // Commit and rollback share one request; operType only picks the endpoint and a few
            // extra fields.
            TradeSubmit info = new TradeSubmit();

            info.time = trade.TradeTime;
            info.payKey = trade.PayKey;
            info.kzPaySeq = trade.TradeInfo.KzNo;
            info.orderPrice = trade.OrderAmt;
            info.kzPrice = trade.PaidAmt;
            info.paySeq = trade.TradeInfo.FlowNo;
            info.operFlg = operType;

            ResponseInfo response = null;
            if (operType == "0")
            {
                // A rollback goes to TRADESUBMIT with operFlg "0" once payment was confirmed, and
                // to CANCELPAY otherwise.
                if (trade.IsConfirmPayment)
                {
                    response = InvokeService<ResponseInfo>(info, ServiceResource.TRADESUBMIT);
                }
                else
                {

                    response = InvokeService<ResponseInfo>(info, ServiceResource.CANCELPAY);

                }

                // Only a successful rollback clears PayList and resets PaidAmt to 0; a failed one
                // leaves both as they were.
                if (response.retCode == "0")
                {
                    if (trade.PayList != null)
                    {
                        trade.PayList.Clear();
                    }
                    trade.PaidAmt = 0;
                }
            }
            else
            {
                // A return is committed through CONFIRMPAY with operFlg cleared, type "1" and
                // isFafa "0". A sale goes to TRADESUBMIT and carries the member id when a member
                // is attached.
                if (trade.TradeInfo.TradeType == (int)TradeTypes.Return)
                {
                    info.operFlg = string.Empty;
                    info.type = "1";
                    info.isFafa = "0";
                    response = InvokeService<ResponseInfo>(info, ServiceResource.CONFIRMPAY);
                }
                else
                {
                    if (trade.Member != null)
                    {
                        info.memberId = trade.Member.memberId;
                    }

                    response = InvokeService<ResponseInfo>(info, ServiceResource.TRADESUBMIT);
                }
            }

            KResult result = new KResult();
            // FlowNo is set on both outcomes, while KzNo is set only on success.
            result.FlowNo = trade.TradeInfo.FlowNo;
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                result.KzNo = trade.TradeInfo.KzNo;
                result.Success = true;
            }
            result.LogicCode = response.logicCode;
            return result;
        }

        /// <summary>
        /// 无客至支付时推送交易
        /// </summary>
        /// <returns></returns>
        private KResult CommitByOther(FTrade trade)
        {
            KResult result = new KResult();

            // Same POS shortcut as in ReturnGoods: without a member nothing is pushed, and the
            // trade is flagged IsUnPushed while success is reported.
            if (trade.Member == null && Config.PushMode == (int)PushTradeModes.POS)
            {
                result.Success = true;

                result.Message = "非客至支付";

                trade.IsUnPushed = true;

                return result;
            }

            OtherSubmit submit = trade.GetOtherSubmit();

            TradeResult response = InvokeService<TradeResult>(submit, ServiceResource.OTHERPAY);

           
            result.FlowNo = trade.TradeInfo.FlowNo;
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else if (response.result == null)
            {
                // As in ReturnTrade, a success code without a result body is treated as a failure.
                result.Message = "推送客至数据未返回有效完整信息，请重试";
            }
            else
            {
                // KzNo comes from the response here, not from TradeInfo as it does in
                // CommitOrCancel.
                result.KzNo = response.result.KzPaySeq;

                result.Success = true;
            }
            result.LogicCode = response.logicCode;
            return result;
        }

        #region 退货
        /// <summary>
        /// 使用客至单号退货：推送第一步
        /// </summary>
        /// <returns></returns>
        public KTradeResult ReturnTrade(decimal paidAmt)
        {
            KTradeResult result = new KTradeResult();

            // Without a KzNo the return cannot be pushed. In POS mode the current trade is flagged
            // IsUnPushed and Success is true, yet Message still carries the error text, so callers
            // must check Success rather than Message.
            if (string.IsNullOrEmpty(WorkFlow.Current.TradeInfo.KzNo))
            {
                if (Config.PushMode == (int)PushTradeModes.POS)
                {
                    WorkFlow.Current.IsUnPushed = true;
                    result.Success = true;
                }

                result.Message = "原单客至单号为空，无法使用客至退货";
                return result;
            }

            TradeReturn info = WorkFlow.Current.GetReturnTrade(paidAmt);

            TradeReturnResult response = InvokeService<TradeReturnResult>(info, ServiceResource.PUSHRETURN);


            if (response.retCode != "0")
            {
                result.Message = response.msg;
                // A message containing 订单不存在 sets InvalidOrder, which lets callers tell a missing
                // order apart from other failures.
                if (!string.IsNullOrEmpty(response.msg)&& response.msg.Contains("订单不存在"))
                {
                    result.InvalidOrder = true;
                }
            }
            else
            {
                if (response.result == null)
                {
                    result.Message = "推送客至数据未返回有效完整信息，请重试";
                }
                else
                {
                    // Replaces the result entirely. LogicCode is set after the branch, so it is
                    // still kept.
                    result = WorkFlow.Current.GetTradeReturnResult(response);

                    result.Success = true;
                }
            }

            result.LogicCode = response.logicCode;
            return result;
        }

        /// <summary>
        /// 退货确认 第二步
        /// </summary>
        /// <returns></returns>
        public KResult ConfirmReturn(FTrade trade) 
        {
            TradeReturnConfirm info = trade.GetTradeReturnConfirm();

            ReturnConfirmResult response = InvokeService<ReturnConfirmResult>(info, ServiceResource.CONFIRMRETURN);

            KResult result = new KResult();
            result.FlowNo = trade.TradeInfo.FlowNo;
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                result.Success = true;
                // IsConfirmPayment makes a later ReturnGoods return at once instead of confirming
                // again.
                trade.IsConfirmPayment = true;

                // A member is attached only when the response names one. Otherwise TradeMember and
                // the result's member fields are left unchanged.
                if (response.result != null && !string.IsNullOrEmpty(response.result.memberId))
                {
                    trade.TradeMember = new KMember(response.result);
                    result.MemberId = trade.TradeMember.MemberId;
                    result.Mobile = trade.TradeMember.Mobile;
                }
            }

            result.LogicCode = response.logicCode;
            return result;
        }


        #endregion

        /// <summary>
        /// 检查客至支付密码
        /// </summary>
        /// <param name="memberId"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public KResult CheckPayPassword(string memberId,string password)
        {
            PayPassword info = new PayPassword();
            info.fMer = Config.Settings["merchantId"];
            info.fCusCode = memberId;
            // Only the value from UtilData.GetStringMD5 goes into the request, never the plain
            // password. The merchantId comes from Config.Settings.
            info.fPayPwd = UtilData.GetStringMD5(password);

            ResponseInfo response = InvokeService<ResponseInfo>(info, ServiceResource.CHECKPAYPASSWORD);

            KResult result = new KResult();
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                result.Success = true;
            }

            return result;
        }

        /// <summary>
        /// 完整性管控查询
        /// </summary>
        /// <returns></returns>
        public KResult CheckTradeCompleteness(string kz_no,string flow_no,string status)
        {
            // kz_no goes to fOrderNum and flow_no to sissOrderNum, and status is passed through
            // unchanged.
            handleAbnormalOrderRequest info = new handleAbnormalOrderRequest();

            info.merchantId = Config.Settings["merchantId"]; 
            info.fOrderNum = kz_no;
            info.sissOrderNum = flow_no;
            info.status = status;

            ResponseInfo response = InvokeService<ResponseInfo>(info, ServiceResource.HANDLEABNORMALORDER);

            KResult result = new KResult();
            if (response.retCode != "0")
            {
                result.Message = response.msg;
            }
            else
            {
                result.Success = true;
            }

            return result;
        }
    }
}
