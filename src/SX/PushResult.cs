/*
 * Archive sync response: the ResponseInfo fields plus a code string.
 */
using JALVINO.GarnoNix.Model.SO;

namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 档案同步结果，成功时code为SUCCESS
    /// </summary>
    public class PushResult : ResponseInfo
    {
        public string code { get; set; }
    }
}
