namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// Orders picked up at the given stores between the two times; KZMallOrder sends whole-day
    /// bounds.
    /// </summary>
    public class MallOrderQuery : RequestInfo
    {
        /// <summary>
        /// 自提门店代码，多个门店用,号分开
        /// </summary>
        public string shopIds { get; set; }
        /// <summary>
        /// 自提门店订单下载开始时间
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        /// 自提门店订单下载截止时间 
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        /// 页码,翻页下载填数字
        /// </summary>
        public string num { get; set; }

    }
}
