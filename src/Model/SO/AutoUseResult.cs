/*
 * Service reply whose result maps string keys to double amounts.
 */
using System.Collections.Generic;

namespace JALVINO.GarnoNix.Model.SO
{
    public class AutoUseResult : ResponseInfo
    {
        public Dictionary<string, double> result { get; set; }
    }
}
