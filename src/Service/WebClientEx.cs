/*
 * Extends WebClient so each HTTP request it creates uses one configurable timeout, 30000 ms unless
 * set to a positive value.
 */
using System;
using System.Net;


namespace JALVINO.GarnoNix.Service
{
    /// <summary>
    /// 自定义WebClient
    /// </summary>
    public class WebClientEx : WebClient
    {
        /// <summary>
        /// 超时时间(毫秒)
        /// </summary>
        public int Timeout
        {
            get
            {
                return _timeout;
            }
            set
            {
                //无效值时使用默认30000
                if (value <= 0)
                {
                    _timeout = 30000;
                    return;
                }
                _timeout = value;
            }
        }
        private int _timeout = 30000;
        protected override WebRequest GetWebRequest(Uri address)
        {
            // Addresses must be HTTP or HTTPS, since the cast fails for other request types; the
            // timeout covers both the response wait and stream reads and writes.
            HttpWebRequest objWebRequest = (HttpWebRequest)base.GetWebRequest(address);
            objWebRequest.Timeout = this.Timeout;
            objWebRequest.ReadWriteTimeout = this.Timeout;
            return objWebRequest;
        }
    }
}
