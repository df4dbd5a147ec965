namespace JALVINO.GarnoNix.Model.SO
{
    /// <summary>
    /// 原单赠送券，fState 0未使用 1已使用
    /// </summary>
    public class Ticket
    {
        public string fId { get; set; }

        public string fName { get; set; }

        public string fState { get; set; }
    }
}
