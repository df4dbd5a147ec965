/*
 * Pushes local items, item classes and brands to the goods-sync service in one request. PushData
 * converts each archive by its runtime type through one of three private converters. It stamps
 * every converted record with the same timestamp and sends them together. The converters fill
 * merchant and shop codes from Config.Settings, so both keys must be configured. This call judges
 * success by response.code being "SUCCESS" rather than by retCode.
 */
using System;
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Service;
using mbo = JALVINO.GarnoNix.Model.BO;
using JALVINO.GarnoNix.SX;

namespace JALVINO.GarnoNix.BLL
{
    public class SyncDataBll : BizEngine
    {
        public KResult PushData(List<mbo.KPushArchive> listPush)
        {
            PushRequest info = new PushRequest();
            info.dataList = new List<PushArchive>();
            // The format yields a 17-digit timestamp to the millisecond, taken once so every
            // record in the batch carries the same update time.
            string dateTag = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            foreach (mbo.KPushArchive archive in listPush)
            {
                PushArchive p = null;
                // selectValue is set again for each archive, so the request carries the kind of
                // the last recognized archive; a list mixing kinds still sends a single value.
                if (archive is mbo.KPushItem) { info.selectValue = "1";  p = ConvertToGoods(archive as mbo.KPushItem); }
                else if (archive is mbo.KPushItemCls) { info.selectValue = "2"; p = ConvertToGoodsType(archive as mbo.KPushItemCls); }
                else if(archive is mbo.KPushItemBrand) { info.selectValue = "3"; p = ConvertToBrand(archive as mbo.KPushItemBrand); }
                // Archives of any other type produce no record and are left out of dataList.
                if (p != null)
                {
                    p.fUpdateTime = dateTag;
                    info.dataList.Add(p);
                }
            }
            PushResult response = this.InvokeService<PushResult>(info, ServiceResource.GoodsSync);
            KResult result = new KResult();
            // code, not retCode, decides success here; anything other than "SUCCESS" is reported
            // with response.msg.
            if (response.code != "SUCCESS") result.Message = response.msg;
            else result.Success = true;
            return result;
        }

        private PushGoods ConvertToGoods(mbo.KPushItem item)
        {
            PushGoods stock = new PushGoods();
            stock.goodsNum = item.ItemNo;
            stock.goodsName = item.ItemName;
            stock.goodsSname = item.ItemSubName;
            stock.goodsTypeNum = item.ItemClsNo;
            stock.brandNum = item.ItemBrandNo;
            stock.unit = item.UnitNo;
            stock.price = item.Price;
            stock.basePrice = item.BasePrice;
            stock.salePrice = item.SalePrice;
            stock.vipPrice = item.VipPrice;
            stock.bz = item.Memo;
            stock.measureFlag = item.MeasureFlag;
            stock.itemBarcode = item.ItemBarcodes;
            stock.fMer = Config.Settings["merchantId"];
            stock.fShopCode = Config.Settings["SXBranchNo"];
            // Normal and any unlisted status map to "0"; only Obsolete maps to "2".
            switch (item.ItemStatus)
            {
                case JALVINO.GarnoNix.Model.BO.KItemStatus.Normal: stock.status = "0"; break;
                case JALVINO.GarnoNix.Model.BO.KItemStatus.Obsolete: stock.status = "2"; break;
                default: stock.status = "0"; break;
            }
            return stock;
        }
        /// <summary>
        /// Class and brand records carry the branch name as fShopName, while the shop code comes
        /// from the SXBranchNo setting.
        /// </summary>
        private PushGoodsType ConvertToGoodsType(mbo.KPushItemCls cls)
        {
            PushGoodsType g = new PushGoodsType();
            g.fGoodsTypeNum = cls.ItemClsNo;
            g.fGoodsTypeName = cls.ItemClsName;
            g.fParentNum = cls.ClsParent;
            g.fShopName = cls.BranchName;
            g.fMer = Config.Settings["merchantId"];
            g.fShopCode = Config.Settings["SXBranchNo"];
            return g;
        }
        private PushBrand ConvertToBrand(mbo.KPushItemBrand brand)
        {
            PushBrand b = new PushBrand();
            b.fBrandNum = brand.ItemBrandNo;
            b.fBrandName = brand.ItemBrandName;
            b.fShopName = brand.BranchName;
            b.fMer = Config.Settings["merchantId"];
            b.fShopCode = Config.Settings["SXBranchNo"];
            return b;
        }
    }
}
