// Stand-in for the maker's KzMemberPay component (KzMemberPay.dll), which cannot be had here.
// Only the members that GarnoNix calls; the data comes from the member platform stand-in (stubs/KzServer).
using System.Collections.Generic;

namespace KzMemberPay.Model
{
    /// <summary>
    /// 自提订单查询结果；retCode为空表示收银员取消
    /// </summary>
    public class StorageCardRet
    {
        public string retCode { get; set; }

        public string msg { get; set; }

        public StorageCardInfo result { get; set; }
    }

    public class StorageCardInfo
    {
        public string KzSheetCode { get; set; }

        public string StorageId { get; set; }

        public string cusCode { get; set; }

        public string phone { get; set; }

        public List<ConfirmStorageGoods> GoodsList { get; set; }

        public List<ThirdPayParamInfo> PayList { get; set; }
    }

    public class ConfirmStorageGoods
    {
        public string ItemId { get; set; }

        public string OrgiPrice { get; set; }

        public string ValidPrice { get; set; }

        public string RealQty { get; set; }

        public string SaleId { get; set; }
    }

    public class ThirdPayParamInfo
    {
        public string PayAmt { get; set; }
    }
}
