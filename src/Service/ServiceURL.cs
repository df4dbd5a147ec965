using System.Collections.Generic;

namespace JALVINO.GarnoNix.Service
{
    /// <summary>
    /// 一个远程接口：按添加顺序保存专业版与中台路径
    /// </summary>
    public class ServiceURL
    {
        private List<string> _paths = new List<string>();

        /// <summary>
        /// 按添加顺序的路径
        /// </summary>
        public IList<string> Paths
        {
            get { return _paths.AsReadOnly(); }
        }

        /// <summary>
        /// 接口名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 接口说明
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// 日志名称，为空时写默认日志
        /// </summary>
        public string LogName { get; set; }

        public void Add(string path)
        {
            _paths.Add(path);
        }
    }
}
