/*
 * Queries mall orders for a date range and shop, then maps the service's order and goods records
 * onto KOrderInfo and KItem for the caller. The request goes through InvokeService, so network
 * faults arrive as a non-"0" retCode rather than as an exception. Success is set before the
 * mapping, so an empty result list still counts as a successful query with no orders.
 */
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Service;
using mbo = JALVINO.GarnoNix.Model.BO;

namespace JALVINO.GarnoNix.BLL
{
    public class MallOrderBll : BizEngine
    {
        /// <summary>
        /// branchNo is sent as shopIds and condition as num; all four strings are passed through
        /// without checks or formatting.
        /// </summary>
        public KResult QueryMallOrder(string startDate, string endDate, string branchNo, string condition)
        {
            MallOrderQuery info = new MallOrderQuery();
            info.shopIds = branchNo;
            info.startDate = startDate;
            info.endDate = endDate;
            info.num = condition;
            MallOrderQueryResult response = this.InvokeService<MallOrderQueryResult>(info, ServiceResource.QUERYMALLORDER);
            KResult result = new KResult();
            // A null response and a non-"0" retCode both return with Success left false and only a
            // message set.
            if (response == null)
            {
                result.Message = "未查询到有效订单信息"; return result;
            }
            if (response.retCode != "0")
            {
                result.Message = response.msg;
                return result;
            }
            result.Success = true;
            if (response.result == null || response.result.Count == 0) return result;
            foreach (MallOrderInfo e in response.result)
            {
                KOrderInfo order = new KOrderInfo();
                order.OrderNo = e.fOrderNumber;
                order.CustomerName = e.fCusName;
                order.Mobile = e.fPhone;
                order.BuildTime = e.fBuildTime;
                order.BranchNo = e.fShopCode;
                order.BranchName = e.fShopName;
                order.PickUpTime = e.fExtractTime;
                // Items is created even when goodsList is null or empty, so every order carries a
                // list the caller can iterate.
                order.Items = new List<KItem>();
                if (e.goodsList != null && e.goodsList.Count > 0)
                {
                    foreach (MallOrderGoods m in e.goodsList)
                    {
                        KItem item = new KItem();
                        item.ItemNo = m.fGoodsNum;
                        item.ItemName = m.fGoodsName;
                        item.SaleId = m.fAssistant;
                        item.BrandNo = m.fGoodsBrand;
                        item.ClsNo = m.fGoodsCls;
                        item.Qty = (decimal)m.fGoodsCount;
                        item.SalePrice = (decimal)m.fGoodsPrice;
                        // fGoodsSumAmount goes into DiscountAmount; count and price are cast to
                        // decimal from the service fields.
                        item.DiscountAmount = (decimal)m.fGoodsSumAmount;
                        order.Items.Add(item);
                    }
                }
                // OrderList is not created here, so this relies on KResult providing the list.
                result.OrderList.Add(order);
            }
            return result;
        }
    }
}
