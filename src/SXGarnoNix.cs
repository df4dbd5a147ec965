/*
 * Acts as the static entry point that a POS host calls to work with a member-and-payment service.
 * The host configures it through Init and Enable, pushes each sale or return with LoadTrade, and
 * then calls StartTrade or ReturnTrade. Those calls go through TradeBll and modal forms, and
 * BeginSubmit detaches the finished WorkFlow.Current and confirms it on a background worker before
 * raising SubmitCompleted. All members are static, so TradeMember, Enable, Config.Settings and
 * WorkFlow.Current are shared by every call in the process. Mall self-pickup (DeliveryGoods) and
 * self-update (UpdateApp) are separate paths that also depend on the loaded configuration.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using JALVINO.GarnoNix.BLL;
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Model;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.UI;
using JALVINO.GarnoNix.Util;

namespace JALVINO.GarnoNix
{
    /// <summary>
    /// Holds no instance state; every call reads and writes the same static configuration and
    /// current-trade data, so calls from the host must follow the trade order: LoadTrade,
    /// StartTrade or ReturnTrade, then BeginSubmit or CancelTrade.
    /// </summary>
    public class SXGarnoNix
    {
        /// <summary>
        /// 配置会员信息
        /// </summary>
        public static KMember TradeMember { get; set; }

        /// <summary>
        /// 接口版本：HTTP1.0、HTTPS2.0
        /// </summary>
        /// <remarks>
        /// 1.0版本为HTTP方式，可配置使用二级代理，2.0版本为HTTPS方式，必须使用一级代理。
        /// 配置了1.0版本，会优先使用1.0版本，反之使用2.0版本
        /// </remarks>
        public static string Version
        {
            // The getter returns the stored integer as text, so after setting "2.0" it returns the
            // numeric value of Versions.HTTPS2_0 rather than the string that was assigned.
            get { return Config.Version.ToString(); }
            set
            {
                // A null assignment is treated as "1.0", and surrounding spaces are trimmed, so "
                // 2.0 " still selects the second case.
                string valueStr = value == null ? "1.0" : value.Trim();
                switch (valueStr)
                {
                    case "1.0": Config.Version = (int)Versions.HTTP1_0; break;
                    case "2.0": Config.Version = (int)Versions.HTTPS2_0; break;
                    // Any other text is stored as the integer UtilData.TryParseInt produces from
                    // it, so a numeric code can be assigned directly.
                    default:
                        Config.Version = UtilData.TryParseInt(valueStr);
                        break;
                }
            }
        }

        /// <summary>
        /// 启用接口开关
        /// </summary>
        /// <remarks>默认为false。如果要使接口生效，必须将Enable赋值为true。如果要停用接口，将Enable赋值为false。</remarks>
        public static bool Enable { get; set; }


        /// <summary>
        /// 提交数据完成通知回调事件
        /// 本地交易完成后，会调用注册到该事件的方法，如打印小票。
        /// </summary>
        public static event Action<KResult> SubmitCompleted;

        /// <summary>
        /// POS端数据推送客至事件
        /// POS端发起推送销售或退货信息时，会调用注册到该事件事件内的方法
        /// </summary>
        public static event PushTradeHandler PushTradeCompleted;
        /// <summary>
        /// operFlag is "1" when StartTrade raises it for a sale and "0" for a return; the bool it
        /// returns is read by OnPushTradeHandler but ignored by its callers.
        /// </summary>
        public delegate bool PushTradeHandler(KTradeResult ret, string operFlag);

        /// <summary>
        /// The bool returned becomes ret.Success in DeliveryGoods, which then decides whether
        /// DeliverySubmit reports the pickup as done ("0") or failed ("1").
        /// </summary>
        public delegate bool DeliveryHandler(KDeliveryResult rst);

        /// <summary>
        /// Runs once before any static member is first used. It raises the .NET connection limits
        /// to 200 so concurrent HTTP calls are not queued, fixes the push mode to POS, and points
        /// logging at the application folder before any UtilLog is created.
        /// </summary>
        static SXGarnoNix()
        {
            System.Net.ServicePointManager.DefaultConnectionLimit = 200;
            System.Net.ServicePointManager.MaxServicePoints = 200;

            Config.PushMode = (int)PushTradeModes.POS;

            UtilLog.Init(Application.StartupPath);
        }

        /// <summary>
        /// 从本地配置文件初始化参数
        /// </summary>
        public static void Init()
        {
            // Reloads settings from the application folder. Only a "version" setting of exactly
            // "2.0" changes Config.Version; any other value leaves whatever version was set
            // before.
            Config.Init(Application.StartupPath);

            if (Config.Settings["version"] == "2.0")
            {
                Config.Version = (int)Versions.HTTPS2_0;
            }
        }

        /// <summary>
        /// 初始化设置
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="operId">操作员</param>
        /// <param name="posId">机号</param>
        public static void Init(string branchNo, string operId, string posId)
        {
            Config.Init(Application.StartupPath);

            // These three values are written after the reload, so they override the same keys read
            // from the file for the rest of the process.
            Config.Settings["SXOperId"] = operId;
            Config.Settings["SXPosId"] = posId;
            Config.Settings["SXBranchNo"] = branchNo;

            if (Config.Settings["version"] == "2.0")
            {
                Config.Version = (int)Versions.HTTPS2_0;
            }
        }

        /// <summary>
        /// 初始化设置（心跳上传锁号信息）
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="operId">操作员</param>
        /// <param name="posId">机号</param>
        /// <param name="lockNo">锁号</param>
        /// <param name="erpVersion">erpVersion</param>
        public static void Init(string branchNo, string operId, string posId, string lockNo, string erpVersion)
        {
            Init(branchNo, operId, posId);

            // The log line records the lock number and ERP version passed in, whichever interface
            // version is active.
            UtilLog log = new UtilLog();
            log.AppendDFormat("20.6.13.1 {0} {1}", lockNo, erpVersion);
            // The lock number is only uploaded under the HTTPS 2.0 interface. A failed upload is
            // logged but does not stop initialization or reach the caller.
            if (Config.Version == (int)Versions.HTTPS2_0)
            {
                SystemBll bll = new SystemBll();
                KResult rst = bll.UpdateLockNo(lockNo, erpVersion);
                if (!rst.Success)
                {
                    log.AppendDFormat("更新锁号失败：{0}", rst.Message);
                }
            }
            log.Write();
        }

        /// <summary>
        /// 调用前检查启用状态、配置文件与服务器地址
        /// </summary>
        public static bool CheckBeforeInvoke(KResult ret)
        {
            // Checks run in order: host switch, configuration validity, server address. The first
            // failure sets ret.Message and returns false without touching ret.Success, so callers
            // return ret with its default success state.
            if (!Enable)
            {
                ret.Message = "客至功能未启用";
                return false;
            }

            if (!Config.Enable)
            {
                ret.Message = "客至配置文件无效";
                return false;
            }

            // An empty address counts as unconfigured.
            if (Config.Settings["InterfaceAddress"].Length == 0)
            {
                ret.Message = "客至服务器地址无效，请重新配置服务器地址";
                return false;
            }

            return true;
        }

        /// <summary>
        /// 界面配置
        /// </summary>
        public static KResult Open()
        {
            // Applies the same first two checks as CheckBeforeInvoke but not the address check, so
            // the configuration screen can be opened before a server address exists.
            KResult ret = new KResult();

            if (!Enable)
            {
                ret.Message = "客至功能未启用";
                return ret;
            }

            if (!Config.Enable)
            {
                ret.Message = "客至配置文件无效";
                return ret;
            }

            try
            {
                KzMemberPay.Command.PaymentMethod pay = new KzMemberPay.Command.PaymentMethod();
                pay.ChangeConfig();
                ret.Success = true;

                // The reload runs after the configuration dialog so edited settings take effect in
                // this process. If ChangeConfig throws, the reload is skipped and ret.Success
                // stays unset.
                Config.Init(Application.StartupPath);
            }
            catch (Exception exc)
            {
                ret.Message = exc.Message;
                UtilLog log = new UtilLog();
                log.Error(exc);
            }

            return ret;
        }

        /// <summary>
        /// 商城自提
        /// </summary>
        /// <param name="handler">自定义闭包封装，可以用于扩展处理本地的交易逻辑</param>
        public static KResult DeliveryGoods(DeliveryHandler handler)
        {
            // The flow is: fetch the pickup order, stop on cancel or failure, run the host's
            // handler to book the sale locally, then confirm or cancel the order on the server
            // according to the handler's result, and show a result dialog.
            KDeliveryResult ret = new KDeliveryResult();

            if (!CheckBeforeInvoke(ret))
            {
                return ret;
            }

            UtilLog log = new UtilLog();
            log.Append("=====================商城自提======================\r\n");
            try
            {
                // Exceptions here leave ret.InvokeResult unset, so the failure branch below shows
                // the logged messages to the user.
                DeliveryGoods(ret, log);
            }
            catch (Exception exc)
            {
                ret.Message = string.Format("自提异常 {0}\r\n", exc.Message);
                log.Message.AppendFormat("{0}", ret.Message);
                log.AppendDFormat(ret.Message);
                log.Error(exc);
            }

            // A cancelled pickup is reported as Success so the host does not treat the user
            // backing out as an error.
            if (ret.Cancel)
            {
                ret.Success = true;
                log.AppendD("自提取消\r\n\r\n\r\n");
                log.Write();
                return ret;
            }

            // Only InvokeResult, set once the server returned code "0", lets the flow continue to
            // the handler.
            if (!ret.InvokeResult)
            {
                log.AppendD("自提失败\r\n\r\n\r\n");
                log.Write();

                using (FrmMessage frmMsg = new FrmMessage("订单自提失败", log.Message.ToString()))
                {
                    frmMsg.ShowDialog();
                }

                return ret;
            }

            // With no handler, ret.Success is not changed here, and DeliverySubmit still runs with
            // whatever value it holds.
            if (handler == null)
            {
                log.AppendD("DeliveryHandler参数为空\r\n");
                log.Message.Append("DeliveryHandler参数为空\r\n");
            }
            else if (ret.InvokeResult)
            {
                try
                {
                    // The handler may fill ret.FlowNo with the local POS number; DeliverySubmit
                    // sends that value to the server.
                    ret.Success = handler(ret);
                    log.AppendDFormat("DeliveryHandler调用{0}，POS单号[{1}]\r\n",
                            ret.Success ? "成功" : "失败", ret.FlowNo ?? string.Empty);

                    log.Message.AppendFormat("DeliveryHandler调用{0}，POS单号[{1}]\r\n",
                            ret.Success ? "成功" : "失败", ret.FlowNo ?? string.Empty);
                }
                catch (Exception exc)
                {
                    ret.Message = string.Format("DeliveryHandler调用异常 {0}\r\n", exc.Message);
                    log.Message.AppendFormat("{0}", ret.Message);
                    log.AppendDFormat(ret.Message);
                    log.Error(exc);
                    ret.Success = false;
                }
            }

            // Confirmation runs even when the handler failed or threw, so the server is told to
            // cancel the order (retCode "1") rather than leaving it pending.
            try
            {
                DeliverySubmit(ret, log);
            }
            catch (Exception exc)
            {
                ret.Message = string.Format("自提确认异常 {0}\r\n", exc.Message);
                log.Message.AppendFormat("{0}", ret.Message);
                log.AppendDFormat(ret.Message);
                log.Error(exc);
                ret.Success = false;
            }
            finally
            {
                // The log is written whether or not confirmation threw.
                log.Append("\r\n\r\n");
                log.Write();
            }

            // The failure dialog shows log.Message, which collects only the user-facing lines
            // appended along the way, not the detailed entries.
            if (!ret.Success)
            {
                using (FrmMessage frmMsg = new FrmMessage("订单自提失败", log.Message.ToString()))
                {
                    frmMsg.ShowDialog();
                }
            }
            else
            {
                using (FrmMessage frmMsg = new FrmMessage("订单自提成功", string.Empty))
                {
                    frmMsg.ShowDialog();
                }
            }

            return ret;
        }

        /// <summary>
        /// 本地调用自提服务
        /// </summary>
        private static void DeliveryGoods(KDeliveryResult ret, UtilLog log)
        {
            // PosSelfDelivery is called with an empty string; if it throws, result stays null and
            // the method returns after logging.
            KzMemberPay.Command.PaymentMethod pay = new KzMemberPay.Command.PaymentMethod();
            KzMemberPay.Model.StorageCardRet result = null;

            try
            {
                result = pay.PosSelfDelivery(string.Empty);
            }
            catch (Exception exc)
            {
                ret.Message = string.Format("自提服务请求异常 {0}\r\n", exc.Message);
                log.Message.AppendFormat("{0}", ret.Message);
                log.AppendDFormat(ret.Message);
                log.Error(exc);
            }

            // The serialized result is logged before any checks, including when it is null.
            log.AppendDFormat("PosSelfDelivery返回结果=>\r\n{0}\r\n", UtilData.SerializeObjectToJsonString(result));


            if (result == null)
            {
                log.Message.Append("自提返回参数为空\r\n");
                return;
            }

            // A response with no return code is treated as the user cancelling, not as a failure.
            if (string.IsNullOrEmpty(result.retCode))
            {
                ret.Cancel = true;
                return;
            }

            // Any code other than "0" is a failure, and the server's msg is passed to the user.
            if (result.retCode != "0")
            {
                ret.Message = string.Format("自提失败 {0}\r\n", result.msg);
                log.Message.AppendFormat("{0}", ret.Message);
                log.AppendDFormat(ret.Message);
                return;
            }

            // InvokeResult is set before the lists are built, so an exception while mapping goods
            // or payments still leaves it true.
            ret.InvokeResult = true;

            ret.KzNo = result.result.KzSheetCode;
            ret.BranchNo = result.result.StorageId;
            ret.MemberId = result.result.cusCode;
            ret.Mobile = result.result.phone;

            List<KItem> its = new List<KItem>();
            KItem item;
            // Each goods row becomes one KItem. Price and quantity strings go through
            // UtilData.TryParseDecimal, and each item's brand is set to the store number.
            foreach (KzMemberPay.Model.ConfirmStorageGoods row in result.result.GoodsList)
            {
                item = new KItem();
                item.ItemNo = row.ItemId;
                item.OriPrice = UtilData.TryParseDecimal(row.OrgiPrice);
                item.SalePrice = UtilData.TryParseDecimal(row.ValidPrice);
                item.Qty = UtilData.TryParseDecimal(row.RealQty);
                item.SaleId = row.SaleId;
                item.BrandNo = ret.BranchNo;             // 由于自提的品牌不一样，子单的ret.brand有的为空，因此子单统一未门市店铺号
                its.Add(item);
            }
            ret.Items = its;

            List<KPayment> pays;
            KPayment pay2;
            pays = new List<KPayment>();
            // Each server payment becomes a "KMP" payment carrying only its amount; no pay name is
            // set.
            foreach (KzMemberPay.Model.ThirdPayParamInfo row in result.result.PayList)
            {
                pay2 = new KPayment();
                pay2.PayAmt = UtilData.TryParseDecimal(row.PayAmt);
                pay2.PayTypeCode = "KMP";
                pays.Add(pay2);
            }
            ret.PayList = pays;
        }

        /// <summary>
        /// 自提订单 - 本地提交
        /// </summary>
        private static void DeliverySubmit(KDeliveryResult ret, UtilLog log)
        {
            KzMemberPay.Model.Professional.DelSelfDeliveryIntoShopServletSendRet parm = new KzMemberPay.Model.Professional.DelSelfDeliveryIntoShopServletSendRet();
            // FlowNo is not set by DeliveryGoods, so it holds whatever the handler assigned, or
            // its default if no handler ran.
            parm.shopOrderNum = ret.FlowNo;
            parm.fOrderNum = ret.KzNo;
            parm.extractingCode = string.Empty;
            parm.retCode = ret.Success ? "0" : "1";     // 0 ，提货成功，则中台做订单出库操作。  1 ，提货失败，则中台做订单取消操作。

            KzMemberPay.Command.PaymentMethod pay = new KzMemberPay.Command.PaymentMethod();
            KzMemberPay.Model.Professional.DelSelfDeliveryIntoShopServletRet result = pay.ConfirmSelfDelivery(parm, string.Empty);

            log.AppendDFormat("ConfirmSelfDelivery返回结果=>\r\n{0}\r\n", UtilData.SerializeObjectToJsonString(result));

            // A non-"0" confirmation overrides Success to false even when the local handler
            // succeeded, so the failure dialog is shown.
            if (result.retCode != "0")
            {
                ret.Message = result.msg;
                log.Message.AppendFormat("{0}\r\n", result.msg);
                ret.Success = false;
            }
        }

        /// <summary>
        /// 登录 - 会员卡
        /// </summary>
        public static KMember LoginMember()
        {
            return LoginMember(string.Empty);
        }

        /// <summary>
        /// A non-empty branchNo replaces the configured store number before the member dialog
        /// opens. TradeMember is replaced with whatever the form holds after it closes.
        /// </summary>
        public static KMember LoginMember(string branchNo)
        {
            if (!string.IsNullOrEmpty(branchNo))
            {
                Config.Settings["SXBranchNo"] = branchNo;
            }

            using (FrmMember member = new FrmMember())
            {
                member.ShowDialog();
                TradeMember = member.Member;
                return TradeMember;
            }
        }

        /// <summary>
        /// 输入会员卡信息登录
        /// </summary>
        /// <param name="code">卡号(会员手机号)</param>
        public static KMember GetMemberInfo(string code)
        {
            return GetMemberInfo(code, string.Empty);
        }

        /// <summary>
        /// When the checks fail, it returns a new KMember carrying the message and leaves
        /// TradeMember unchanged.
        /// </summary>
        public static KMember GetMemberInfo(string code, string branchNo)
        {
            KMember ret = new KMember();

            if (!CheckBeforeInvoke(ret))
            {
                return ret;
            }

            if (!string.IsNullOrEmpty(branchNo))
            {
                Config.Settings["SXBranchNo"] = branchNo;
            }

            MemberBll member = new MemberBll();
            // A successful call replaces the shared TradeMember, which later trade calls can read.
            TradeMember = member.QueryMember(code);

            return TradeMember;
        }

        /// <summary>
        /// POS端推送交易数据（销售、退货）
        /// </summary>
        /// <param name="trade"></param>
        public static void LoadTrade(KTrade trade)
        {
            // The previous member is cleared even when the feature is disabled, so a stale member
            // never carries into a new trade.
            TradeMember = null;
            if (!Enable)
            {
                return;
            }

            UtilLog log = new UtilLog();
            // The pushed trade is logged in full before the store number is updated from it.
            log.AppendDFormat("=====================POS端推送数据[{0}]======================\r\n", Config.AssemblyVersion);
            log.AppendDFormat("{0}\r\n\r\n\r\n", UtilData.SerializeObjectToJsonString(trade));
            log.Write();

            // 配置当前门店ID使用交易推送的门店信息
            if (!string.IsNullOrEmpty(trade.BranchNo))
            {
                // 防止某些门店存在修改门店编号问题
                Config.Settings["SXBranchNo"] = trade.BranchNo;
            }

            // The trade is handed to WorkFlow; StartTrade, ReturnTrade and BeginSubmit later read
            // it through WorkFlow.Current.
            WorkFlow.Add(trade);
        }

        /// <summary>
        ///  收银支付时调用
        /// </summary>
        public static KResult StartTrade(decimal paidAmt)
        {
            // A null style selects the full payment form FrmKzPay instead of FrmKzPayLite.
            return StartTrade(paidAmt, null);
        }

        /// <paramref name="ret">推送交易信息</paramref>
        /// <paramref name="operFlag">操作标识：0-退货，1-销售</paramref>
        private static bool OnPushTradeHandler(KTradeResult ret, string operFlag)
        {
            // With no subscribers it returns false and nothing is logged.
            if (PushTradeCompleted != null)
            {
                UtilLog log = new UtilLog();
                try
                {
                    // A missing FlowNo is filled from the current trade; if WorkFlow.Current is
                    // null this throws inside the try and the method returns false.
                    if (string.IsNullOrEmpty(ret.FlowNo))
                    {
                        ret.FlowNo = WorkFlow.Current.TradeInfo.FlowNo;
                    }
                    log.AppendD(" 调用 PushTradeCompleted, 传入 KTradeResult 对象作为参数. ");
                    log.Append(UtilData.SerializeObjectToJsonString(ret));

                    bool isOk = PushTradeCompleted(ret, operFlag);
                    log.AppendFormat("返回结果：{0} ", isOk);
                    return isOk;
                }
                catch (Exception exc)
                {
                    log.AppendDFormat("调用 PushTradeCompleted 出现异常，错误信息：{0} ", exc.ToString());
                    return false;
                }
                finally
                {
                    log.Append("\r\n\r\n");
                    log.Write();
                }
            }

            return false;
        }

        /// <summary>
        ///  收银支付时调用
        /// </summary>
        public static KResult StartTrade(decimal paidAmt, UserFormStyle style)
        {
            // Returns null when the user closes the payment or return form without OK, so callers
            // must handle null as well as a failed KResult.
            KTradeResult ret = new KTradeResult();

            if (!CheckBeforeInvoke(ret))
            {
                return ret;
            }

            // A trade must have been pushed with LoadTrade first.
            if (WorkFlow.Current == null || WorkFlow.Current.TradeInfo == null)
            {
                ret.Message = "未推送交易信息，无法使用客至";
                return ret;
            }

            // Any trade type other than Sales is handled as a return in the else branch.
            if (WorkFlow.Current.TradeInfo.TradeType == (int)TradeTypes.Sales)
            {
                // A sale that already has member payments cannot be paid again.
                if (WorkFlow.Current.PayList.Count > 0)
                {
                    ret.Message = "当前交易已使用客至支付";
                    return ret;
                }

                // A zero total is settled locally: for example, a trade totalling 0 returns
                // Success with one cash payment of 0 and no server call.
                if (WorkFlow.Current.TotalAmt == 0)
                {
                    ret.Success = true;
                    ret.PayList = new List<KPayment>();
                    KPayment payment = new KPayment();
                    payment.PayAmt = 0;
                    payment.PayTypeCode = "RMB";
                    payment.PayName = "人民币现金";
                    ret.PayList.Add(payment);
                    return ret;
                }

                TradeBll trader = new TradeBll();
                // ret is replaced by the server result, so the earlier checks' object is
                // discarded.
                ret = trader.PushTrade(paidAmt);

                if (!ret.Success)
                {
                    return ret;
                }

                // The host is notified before the payment form opens; its return value does not
                // affect the flow.
                OnPushTradeHandler(ret, "1");

                if (style != null)
                {
                    using (FrmKzPayLite frm = new FrmKzPayLite(ret, style))
                    {
                        // Only OK returns the form's result; any other close falls through to
                        // return null.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            return frm.Result;
                        }
                    }
                }
                else
                {
                    using (FrmKzPay frm = new FrmKzPay(ret))
                    {
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            return frm.Result;
                        }
                    }
                }
            }
            else
            {
                TradeBll trader = new TradeBll();
                // Returns use the same server call as ReturnTrade(decimal, bool).
                ret = trader.ReturnTrade(paidAmt);
                if (!ret.Success)
                {
                    return ret;
                }

                OnPushTradeHandler(ret, "0");

                // Mall self-pickup returns skip the dialog and pass on the server result as is.
                if (WorkFlow.Current.IsMallOrder)
                {
                    // 物流自提单退款无客至程序交互
                    return ret;
                }

                // Trades not pushed to the service report Success false so the host treats the
                // return as not handled by it.
                if (WorkFlow.Current.IsUnPushed)
                {
                    // POS端交易退货单无须推送客至，账户不变
                    ret.Success = false;
                    return ret;
                }

                using (FrmKzReturn frm = new FrmKzReturn(ret))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        return ret;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// 退货时会自动调用
        /// </summary>
        public static KResult ReturnTrade(decimal paidAmt)
        {
            // Defaults to the interactive path with the return form.
            return ReturnTrade(paidAmt, true);
        }

        public static KResult ReturnTrade(decimal paidAmt, bool interactive)
        {
            KTradeResult ret = new KTradeResult();
            if (!CheckBeforeInvoke(ret))
            {
                return ret;
            }

            if (WorkFlow.Current == null)
            {
                ret.Message = "未推送客至交易信息，无法退货";
                return ret;
            }

            // For a trade marked IsConfirmPayment it returns null without contacting the server.
            if (WorkFlow.Current.IsConfirmPayment)
            {
                return null;
            }

            TradeBll trader = new TradeBll();
            ret = trader.ReturnTrade(paidAmt);
            if (!ret.Success)
            {
                return ret;
            }

            // Unlike StartTrade, an unpushed trade returns null here, after the server call has
            // already run.
            if (WorkFlow.Current.IsUnPushed)
            {
                // POS端交易退货单无须推送客至，账户不变
                return null;
            }

            // Mall orders return Success from the server with IsMallOrder set and no host
            // notification.
            if (WorkFlow.Current.IsMallOrder)
            {
                // 物流自提单退货会员超额使用
                ret.Message = "商城自提单";
                ret.IsMallOrder = true;
                return ret;
            }

            OnPushTradeHandler(ret, "0");

            if (interactive)
            {
                using (FrmKzReturn frm = new FrmKzReturn(ret))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        return ret;
                    }
                }
            }
            else
            {
                // The non-interactive path confirms the return directly and copies the member id
                // and mobile from the confirmation; a failed confirmation is returned in place of
                // ret.
                KResult r = trader.ConfirmReturn(WorkFlow.Current);
                if (!r.Success)
                {
                    return r;
                }
                ret.MemberId = r.MemberId;
                ret.Mobile = r.Mobile;
                return ret;
            }

            // Reached only when the return form closes without OK.
            ret.Cancel = true;
            ret.Success = false;
            ret.Message = "取消客至退货";

            return ret;
        }

        /// <summary>
        /// 收银完成或退货完成后调用
        /// </summary>
        public static void BeginSubmit()
        {
            // TradeMember is cleared first, then restored from the finished trade, so it refers to
            // the trade being submitted.
            TradeMember = null;
            if (!Enable)
            {
                return;
            }

            if (WorkFlow.Current == null)
            {
                return;
            }

            var flow = WorkFlow.Current;
            // WorkFlow.Current is cleared before the background work starts, so the host can push
            // the next trade at once while this one is confirmed.
            WorkFlow.Current = null;
            TradeMember = flow.TradeMember;

            using (System.ComponentModel.BackgroundWorker bgw = new System.ComponentModel.BackgroundWorker())
            {
                // DoWork runs on a thread-pool thread, so SubmitCompleted handlers are called off
                // the UI thread and must marshal any UI work themselves.
                bgw.DoWork += bgw_DoWork;
                bgw.RunWorkerAsync(flow);
            }
        }

        private static void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The FTrade detached in BeginSubmit is passed in as the worker argument.
            FTrade flow = e.Argument as FTrade;
            KResult r = null;
            TradeBll trader = new TradeBll();
            // Sales are confirmed; every other type is submitted as a goods return.
            if (flow.TradeInfo.TradeType == (int)TradeTypes.Sales)
            {
                r = trader.ConfirmSale(flow);
            }
            else
            {
                r = trader.ReturnGoods(flow);
            }

            UtilLog log = new UtilLog();
            if (flow.IsUnPushed)
            {
                log.AppendFormat("====================={0} 不推送数据======================\r\n", r.Message);
            }
            else
            {
                log.AppendFormat("====================={0}======================\r\n", flow.TradeInfo.TradeType == (int)TradeTypes.Sales ? "客至销售" : "客至退货");
                if (r.Success)
                    log.Append("数据提交成功=>");
                else
                    log.Append("[!]数据提交失败=>");
            }

            if (flow.IsMallOrder)
            {
                log.Append("[商城自提单] ");
            }

            log.AppendFormat("客至单号[{0}] 退货客至单号[{1}] POS交易单号[{2}] POS退货单号[{3}]\r\n",
                            r.KzNo ?? string.Empty,
                            flow.TradeInfo.KzNo ?? string.Empty,
                            flow.TradeInfo.FlowNo ?? string.Empty,
                            flow.TradeInfo.OriFlowNo ?? string.Empty);

            // On failure the event is not raised; the result is only logged.
            if (!r.Success)
            {
                log.Append("\r\n\r\n");
                log.Write();
                return;
            }

            // With no subscribers the result is logged and the event step is skipped.
            if (SubmitCompleted == null)
            {
                log.Append("[!]未注册SubmitCompleted事件\r\n\r\n");
                log.Write();
                return;
            }

            // The member's mobile is copied onto the result so handlers such as receipt printing
            // can use it.
            if (flow.TradeMember != null)
            {
                r.Mobile = flow.TradeMember.Mobile;
            }

            try
            {
                // Unpushed trades skip the event even on success. An exception from a handler is
                // logged rather than allowed to escape the worker.
                if (!flow.IsUnPushed)
                {
                    log.AppendFormat("[{0}]SubmitCompleted开始\r\n", DateTime.Now);
                    SubmitCompleted(r);
                    log.AppendFormat("[{0}]SubmitCompleted结束\r\n", DateTime.Now);
                }
            }
            catch (Exception exc)
            {
                log.Error(exc);
                log.AppendFormat("[{0}][!]SubmitCompleted执行异常，信息：{1}\r\n", DateTime.Now, exc.Message);
            }
            finally
            {
                log.Append("\r\n\r\n");
                log.Write();
            }
        }

        /// <summary>
        /// 取消会员交易，只能用于收银未完成时将之前推送取消
        /// </summary>
        public static KResult CancelTrade()
        {
            // Returns null, not a KResult, when disabled.
            if (!Enable)
            {
                return null;
            }

            TradeBll trader = new TradeBll();
            FTrade flow = WorkFlow.Current;
            // WorkFlow.Current is passed as is, including null when no trade was pushed.
            KResult ret = trader.CancelTrade(flow);
            if (ret.Success)
            {
                // The current trade is kept when cancellation fails, so the host can retry.
                WorkFlow.Current = null;
            }

            return ret;
        }

        /// <summary>
        /// 更新客至程序
        /// </summary>
        /// <remarks>后台更新，不弹窗提示</remarks>
        public static void UpdateApp()
        {
            UpdateApp(false);
        }

        public static void UpdateApp(bool interactive)
        {
            // Reloads the configuration so the address and version checks see the file's current
            // values.
            Init();

            UtilLog log = new UtilLog();
            string local = string.Empty;
            try
            {
                // Stops quietly if the server address, version file, updater or version text is
                // missing; the reason is only logged.
                if (!CheckLocalVersion(log, ref local))
                {
                    return;
                }

                bool needUpdate = false;
                // Interactive mode asks the user through FrmUpdate and a confirmation box; silent
                // mode compares versions with the server directly.
                if (interactive)
                {
                    // 交互升级
                    needUpdate = CheckAppVersionInteraction(local, log);
                }
                else
                {
                    needUpdate = CheckAppVersion(local);
                }

                if (needUpdate)
                {
                    const string updateAppName = "KzUpdate.exe";
                    string path = string.Format("{0}\\{1}", Application.StartupPath, updateAppName);
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = path;
                    log.AppendD("启动升级程序\r\n");
                    // The updater is started from the application folder, then the log is written
                    // before Environment.Exit because the process ends here.
                    Process.Start(startInfo);

                    log.Append("\r\n\r\n");
                    log.Write();

                    Environment.Exit(0);
                }
            }
            catch (Exception exc)
            {
                // Errors are logged and swallowed, so an update failure never reaches the host.
                log.AppendDFormat("升级过程出现异常，错误信息：{0}", exc.Message);
            }
            finally
            {
                log.Append("\r\n\r\n");
                log.Write();
            }
        }

        /// <summary>
        /// Returns true only when an address is configured, both KzVersion.txt and KzUpdate.exe
        /// exist, and the file's first line contains a "V"; localVersion is set only in that case.
        /// </summary>
        private static bool CheckLocalVersion(UtilLog log, ref string localVersion)
        {
            log.Append("=====================版本升级======================\r\n");

            if (Config.Settings["InterfaceAddress"].Length == 0)
            {
                log.AppendD("未配置客至服务器地址\r\n");
                return false;
            }

            const string vFileName = "KzVersion.txt";
            string vFilePath = string.Format("{0}\\{1}", Application.StartupPath, vFileName);
            if (!File.Exists(vFilePath))
            {
                log.AppendD("未找到版本文件KzVersion.txt\r\n");
                return false;
            }

            const string updateAppName = "KzUpdate.exe";
            string updatePath = string.Format("{0}\\{1}", Application.StartupPath, updateAppName);
            if (!File.Exists(updatePath))
            {
                log.AppendD("未找到升级程序KzUpdate.exe\r\n");
                return false;
            }

            // The whole file is read, but only its first line is used below.
            string local = File.ReadAllText(vFilePath);
            if (string.IsNullOrEmpty(local))
            {
                log.AppendD("版本文件内容为空\r\n");
                return false;
            }

            // Only the first line counts, taken from the first "V" on. For example, "GarnoNix
            // V1.2.3\r" gives "V1.2.3", and Trim removes the "\r".
            local = local.Split('\n')[0];
            log.AppendDFormat("本地文件版本{0}\r\n", local);
            int startIndex = local.IndexOf("V");
            if (startIndex == -1)
            {
                log.AppendD("检查版本格式无效\r\n");
                return false;
            }

            log.Write();
            // For example, "GarnoNix V1.2.3\r" yields "V1.2.3": text before the first "V" is
            // dropped and Trim removes the trailing "\r".
            localVersion = local.Substring(startIndex).Trim();
            return true;
        }

        /// <summary>
        /// The server version is read from the result's Message; a failed request means no update.
        /// </summary>
        private static bool CheckAppVersion(string localVersion)
        {
            SystemBll sbll = new SystemBll();
            KResult version = sbll.GetVersion();
            if (!version.Success)
            {
                return false;
            }

            // The parts are compared as numbers, so "V1.10" is newer than "V1.9"; only a newer
            // server version triggers an update.
            return UtilData.CompareVersion(version.Message, localVersion) > 0;
        }

        /// <summary>
        /// Returns true only when FrmUpdate reports a newer version and the user confirms with OK;
        /// declining is logged.
        /// </summary>
        private static bool CheckAppVersionInteraction(string localVersion, UtilLog log)
        {
            using (FrmUpdate frmUpdater = new FrmUpdate(localVersion))
            {
                frmUpdater.Log = log;
                frmUpdater.ShowDialog();
                if (!frmUpdater.IsNewVersion)
                {
                    return false;
                }

                using (FrmMessageBox frmConfirm = new FrmMessageBox("软件更新", string.Format("检测到新的客至版本{0}，是否更新？", frmUpdater.Version)))
                {
                    if (frmConfirm.ShowDialog() == DialogResult.OK)
                    {
                        return true;
                    }

                    log.AppendD("手动取消更新\r\n");
                    return false;
                }
            }
        }

        /// <summary>
        /// 手工排查 - 会员交易找补
        /// </summary>
        /// <param name="amount">输入金额</param>
        public static KResult SaveChange(decimal amount)
        {
            // Delegates to MemberBll without the Enable or configuration checks the trade calls
            // make.
            MemberBll member = new MemberBll();
            return member.SaveChange(amount);
        }

        /// <summary>
        /// 核查交易状态
        /// </summary>
        /// <param name="kz_no">客至交易单号</param>
        /// <param name="flow_no">POS交易单号</param>
        /// <param name="status">水单状态：1交易推送；2交易成功；3交易失败；</param>
        public static KResult CheckTradeCompleteness(string kz_no, string flow_no, string status)
        { 
            // Status is passed through as text ("1", "2" or "3" per the parameter notes), again
            // without the enable checks.
            TradeBll trader = new TradeBll();
            return trader.CheckTradeCompleteness(kz_no, flow_no, status);
        }
    }
}
