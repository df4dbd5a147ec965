/*
 * Base of the goods, category and brand archives; it holds the shared update time field.
 */
using System.Xml.Serialization;

namespace JALVINO.GarnoNix.SX
{
    /// <summary>
    /// 同步档案基类；XmlInclude使日志能序列化各类档案
    /// </summary>
    [XmlInclude(typeof(PushGoods))]
    [XmlInclude(typeof(PushGoodsType))]
    [XmlInclude(typeof(PushBrand))]
    public class PushArchive
    {
        public string fUpdateTime { get; set; }
    }
}
