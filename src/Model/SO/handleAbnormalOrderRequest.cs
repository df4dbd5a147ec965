namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// Settles a mall order whose pickup failed. status is a string code, -4, -5 or -6 as listed
    /// below.
    /// </summary>
    public class handleAbnormalOrderRequest : RequestInfo
    {
        /// <summary>
        /// 台架订单号
        /// </summary>
        public string sissOrderNum { get; set; }

        /// <summary>
        /// mall订单号
        /// </summary>
        public string fOrderNum { get; set; }

        /// <summary>
        /// -4= 订单无效
        /// -5= 台架已发货，仅标注为已提货
        /// -6= 台架未发货，订单转卡账
        /// </summary>
        public string status { get; set; }
    }
}
