/*
 * Archive sync request: a selector string and a list of archives typed by the PushArchive base.
 */
using System.Collections.Generic;
using JALVINO.GarnoNix.Model.SO;

namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 档案同步请求，selectValue：1商品 2分类 3品牌
    /// </summary>
    public class PushRequest : RequestInfo
    {
        public string selectValue { get; set; }

        public List<PushArchive> dataList { get; set; }
    }
}
