/*
 * Delivery call result, extending KResult with an invoke flag, a branch and an item list. Items
 * starts null.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.BO
{
    public class KDeliveryResult : KResult
    {
        public bool InvokeResult { get; set; }

        public string BranchNo { get; set; }

        public List<KItem> Items { get; set; }
    }
}
