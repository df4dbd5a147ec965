/*
 * Order shown in the mall order query dialog and handed to QueryMallOrderResultAsync when picked.
 * Times are kept as strings, and Items is null unless assigned.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KOrderInfo
    {
        public string OrderNo { get; set; }

        public string CustomerName { get; set; }

        public string Mobile { get; set; }

        public string BuildTime { get; set; }

        public string BranchNo { get; set; }

        public string BranchName { get; set; }

        public string PickUpTime { get; set; }

        public List<KItem> Items { get; set; }
    }
}
