namespace JALVINO.GarnoNix.Model.BO
{
    /// <summary>
    /// 商品状态
    /// </summary>
    public enum KItemStatus
    {
        Normal,
        Obsolete
    }
}
