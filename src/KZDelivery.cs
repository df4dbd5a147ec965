/*
 * Runs an order pickup against the remote service. Show calls Delivery with a log, writes the log
 * and then shows a success or failure dialog, which is skipped if the pickup was cancelled.
 * Delivery queries the pickup order through DeliveryGoods and passes the result to the
 * DeliveryConfirmed handler, whose return value decides Success. DeliverySubmit then reports that
 * outcome back to the service, which may still turn Success to false. DeliveryCompleted is raised
 * only when Success holds after the report.
 */
using KzMemberPay.Command;
using KzMemberPay.Model;
using KzMemberPay.Model.Professional;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.UI;
using JALVINO.GarnoNix.Util;
using System;
using System.Collections.Generic;

namespace JALVINO.GarnoNix
{
    /// <summary>
    /// 客至自提
    /// </summary>
    public class KZDelivery
    {
        #region Event

        /// <summary>
        /// 自提确认事件
        /// </summary>
        public event KZEventHandler DeliveryConfirmed;

        /// <summary>
        /// 事件处理
        /// </summary>
        /// <param name="result">交易结果</param>
        /// <returns>是否成功</returns>
        public delegate bool KZEventHandler(KDeliveryResult result);

        /// <summary>
        /// 自提完成事件
        /// </summary>
        public event Action<KResult> DeliveryCompleted;

        #endregion Event

        /// <summary>
        /// 显示支付界面
        /// </summary>
        public void Show()
        {
            UtilLog log = new UtilLog();
            var r = Delivery(log);
            var title = "订单自提成功";
            var msg = string.Empty;

            // The message body is filled only on failure, so a successful pickup shows an empty
            // message.
            if (!r.Success)
            {
                title = "订单自提失败";
                msg = log.ToString();
            }

            // The log is written before the cancel check, so cancelled runs are logged too.
            log.Append("\r\n\r\n");
            log.Write();

            if (r.Cancel)
            {
                return;
            }

            using (FrmMessage frm = new FrmMessage(title, msg))
            {
                frm.ShowDialog();
            }
        }

        private KDeliveryResult Delivery(UtilLog log)
        {
            log.Append("=====================商城自提======================\r\n");
            KDeliveryResult result = new KDeliveryResult();

            // Configuration problems return the fresh result straight away, without calling the
            // service or raising any event.
            if (!Config.Enable)
            {
                log.AppendD("客至配置文件无效\r\n");
                return result;
            }
            else if (Config.Settings["InterfaceAddress"].Length == 0)
            {
                log.AppendD("客至服务器地址无效，请重新配置服务器地址\r\n");
                return result;
            }

            try
            {
                DeliveryGoods(result, log);
            }
            catch (Exception ex)
            {
                log.AppendDFormat("自提异常 {0}\r\n", ex.Message);
                log.Error(ex);
            }

            // Confirmation and the report back are skipped when the user cancelled or the pickup
            // query did not produce an order.
            if (result.Cancel || !result.InvokeResult)
            {
                return result;
            }
            if (DeliveryConfirmed == null)
            {
                log.AppendD("DeliveryConfirmed事件未注册\r\n");
            }
            else if (result.InvokeResult)
            {
                try
                {
                    // The handler's return value becomes Success. This class never assigns FlowNo;
                    // the value logged here and sent as shopOrderNum is whatever the result holds
                    // after the handler returns.
                    result.Success = DeliveryConfirmed.Invoke(result);
                    log.AppendDFormat("DeliveryConfirmed调用{0}，收银单号[{1}]\r\n", (result.Success ? "成功" : "失败"), result.FlowNo ?? String.Empty);
                }
                catch (Exception ex)
                {
                    result.Success = false;
                    log.AppendDFormat("DeliveryConfirmed调用异常 {0}\r\n", ex.Message);
                    log.Error(ex);
                }
            }

            // The report back runs even after the handler fails or throws, so the service receives
            // retCode "1" in those cases.
            try
            {
                DeliverySubmit(result, log);
            }
            catch (Exception ex)
            {
                result.Success = false;
                log.AppendDFormat("自提确认异常 {0}\r\n", ex.Message);
                log.Error(ex);
            }

            if (!result.Success)
            {
                return result;
            }
            if (DeliveryCompleted == null)
            {
                log.AppendD("DeliveryCompleted事件未注册\r\n");
                return result;
            }

            try
            {
                // An exception from this handler is only logged. Success stays true.
                DeliveryCompleted.Invoke(result);
                log.AppendD("DeliveryCompleted调用成功\r\n");
            }
            catch (Exception ex)
            {
                log.AppendDFormat("DeliveryCompleted调用异常 {0}\r\n", ex.Message);
            }

            return result;
        }

        private void DeliveryGoods(KDeliveryResult ret, UtilLog log)
        {
            PaymentMethod p = new PaymentMethod();
            StorageCardRet rt = null;

            try
            {
                // An exception leaves rt null, which takes the empty-result path below and leaves
                // InvokeResult false.
                rt = p.PosSelfDelivery(string.Empty);
            }
            catch (Exception ex)
            {
                log.AppendDFormat("PosSelfDelivery调用异常：\r\n{0}\r\n", ex.Message);
                log.Error(ex);
            }

            if (rt == null)
            {
                log.AppendD("PosSelfDelivery返回结果为空\r\n");
                return;
            }

            log.AppendDFormat("PosSelfDelivery返回结果=>\r\n{0}\r\n", UtilData.SerializeObjectToJsonString(rt));

            // An empty return code is treated as a user cancel. Show then skips its dialog.
            if (string.IsNullOrEmpty(rt.retCode))
            {
                ret.Cancel = true;
                log.AppendD("自提取消\r\n");
                return;
            }
            else if (rt.retCode != "0")
            {
                log.AppendDFormat("自提失败 {0}\r\n", rt.msg);
                return;
            }

            // InvokeResult is set only after a "0" return code, and it is what lets Delivery go on
            // to confirmation.
            ret.InvokeResult = true;
            ret.KzNo = rt.result.KzSheetCode;
            ret.BranchNo = rt.result.StorageId;
            ret.MemberId = rt.result.cusCode;
            ret.Mobile = rt.result.phone;

            List<KItem> items = new List<KItem>();
            KItem item;
            foreach (var s in rt.result.GoodsList)
            {
                item = new KItem();
                item.ItemNo = s.ItemId;
                item.OriPrice = UtilData.TryParseDecimal(s.OrgiPrice);
                item.SalePrice = UtilData.TryParseDecimal(s.ValidPrice);
                item.Qty = UtilData.TryParseDecimal(s.RealQty);
                item.SaleId = s.SaleId;
                // Each item's BrandNo is filled with the branch number rather than a brand.
                item.BrandNo = ret.BranchNo;
                items.Add(item);
            }
            ret.Items = items;

            List<KPayment> payments = new List<KPayment>();
            KPayment pay;
            foreach (var s in rt.result.PayList)
            {
                pay = new KPayment();
                pay.PayAmt = UtilData.TryParseDecimal(s.PayAmt);
                // Every pickup payment is tagged "KMP", the code that GetCouponType gives type
                // "17". Only the amount is carried over.
                pay.PayTypeCode = "KMP";
                payments.Add(pay);
            }
            ret.PayList = payments;
        }

        private void DeliverySubmit(KDeliveryResult ret, UtilLog log)
        {
            DelSelfDeliveryIntoShopServletSendRet send = new DelSelfDeliveryIntoShopServletSendRet();

            send.shopOrderNum = ret.FlowNo;
            send.fOrderNum = ret.KzNo;
            send.extractingCode = string.Empty;
            // Reports the current Success as "0" for success or "1" for failure. A null response
            // or any code other than "0" turns Success false, which stops DeliveryCompleted.
            send.retCode = ret.Success ? "0" : "1";
            PaymentMethod p = new PaymentMethod();
            DelSelfDeliveryIntoShopServletRet rt = p.ConfirmSelfDelivery(send, string.Empty);
            if (rt == null)
            {
                log.AppendD("ConfirmSelfDelivery返回结果为空");
                ret.Success = false;
                return;
            }
            else
            {
                log.AppendDFormat("ConfirmSelfDelivery返回结果=>\r\n{0}\r\n", UtilData.SerializeObjectToJsonString(rt));

                if (rt.retCode != "0")
                {
                    ret.Success = false;
                    return;
                }
            }
        }
    }
}
