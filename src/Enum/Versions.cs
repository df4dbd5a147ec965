namespace JALVINO.GarnoNix.Enum
{
    /// <summary>
    /// 接口版本
    /// </summary>
    public enum Versions
    {
        HTTP1_0 = 1,
        HTTPS2_0 = 2
    }

    /// <summary>
    /// 交易推送模式
    /// </summary>
    public enum PushTradeModes
    {
        POS = 1
    }

    /// <summary>
    /// 交易类型：0销售，1退货
    /// </summary>
    public enum TradeTypes
    {
        Sales = 0,
        Return = 1
    }
}
