/*
 * Reply to the mall order query, holding orders as MallOrderInfo in the service's own field names.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    public class MallOrderQueryResult : ResponseInfo
    {
        /// <summary>
        /// mall订单列表
        /// </summary>
        public List<MallOrderInfo> result { get; set; }
    }
}
