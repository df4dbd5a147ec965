namespace JALVINO.GarnoNix
{
    /// <summary>
    /// 客至事件消息
    /// </summary>
    public class KZEventArgs
    {
        /// <summary>
        /// 第三方服务唯一订单编号
        /// </summary>
        public string ID { get { return _id; } }

        /// <summary>
        /// 是否取消
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 参数容器
        /// </summary>
        public object Argument { get; set; }

        /// <summary>
        /// This starts as an empty string and is set only by the constructor, so ID is not null
        /// when the default constructor is used.
        /// </summary>
        private string _id = string.Empty;

        /// <summary>
        /// 客至事件消息
        /// </summary>
        public KZEventArgs() { }

        /// <summary>
        /// 客至事件消息
        /// </summary>
        /// <param name="id">第三方服务唯一订单编号</param>
        public KZEventArgs(string id)
        {
            _id = id;
        }
    }
}
