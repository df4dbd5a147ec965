namespace JALVINO.GarnoNix.UI
{
    /// <summary>
    /// Carries a dialog operation's outcome: its message, success flag and result object.
    /// </summary>
    public class FormWorkArgs
    {
        /// <summary>
        /// 处理说明
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// 是否成功
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// 处理结果对象
        /// </summary>
        public object Result { get; set; }
    }
}
