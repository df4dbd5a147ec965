/*
 * Performs one remote call. Invoke<T> logs the address and the request, POSTs the request as JSON
 * with a 30 second limit, logs the raw reply and parses it into the response type. The non-generic
 * Invoke is a separate check: it tries a TCP connection to the configured interface host and port
 * and logs whether it answered. Address, Request and Log must be set before Invoke<T>;
 * ServiceProxy.CreateChannel sets only the first two.
 */
using System;
using System.Net.Sockets;
using System.Text;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using Newtonsoft.Json;

namespace JALVINO.GarnoNix.Service
{
    /// <summary>
    /// 一次服务调用：以UTF-8 JSON POST请求并读取返回
    /// </summary>
    public class ServiceEntry
    {
        /// <summary>
        /// 超时时间(毫秒)
        /// </summary>
        public const int Timeout = 30000;

        public string Address { get; set; }

        public RequestInfo Request { get; set; }

        public UtilLog Log { get; set; }

        /// <summary>
        /// 调用服务；网络异常（WebException）向上抛出
        /// </summary>
        public T Invoke<T>() where T : ResponseInfo, new()
        {
            Log.AppendFormat("[{0}]请求地址：{1}\r\n", DateTime.Now, Address);
            Log.AppendFormat("[{0}]请求参数：\r\n{1}\r\n", DateTime.Now, Request.ToXmlLog());

            string reply;
            using (WebClientEx client = new WebClientEx())
            {
                client.Timeout = Timeout;
                client.Encoding = Encoding.UTF8;
                // The header gives the body's media type and charset, and the Encoding set above
                // makes UploadString send UTF-8 bytes to match it.
                client.Headers.Add("Content-Type", "application/json;charset=UTF-8");
                reply = client.UploadString(Address, "POST", JsonConvert.SerializeObject(Request));
            }

            Log.AppendFormat("[{0}]返回结果：\r\n{1}\r\n", DateTime.Now, reply);
            // An empty reply, or the text null, deserializes to null, so a new T with default
            // fields is returned instead.
            return JsonConvert.DeserializeObject<T>(reply) ?? new T();
        }

        /// <summary>
        /// 调用失败后检查服务器端口是否可以连接，并写入日志
        /// </summary>
        public void Invoke(UtilLog log)
        {
            Uri uri;
            // The address is read from settings again rather than from Address, so the check
            // targets the base interface host. A relative or malformed value ends with one log
            // line.
            if (!Uri.TryCreate(Config.Settings["InterfaceAddress"], UriKind.Absolute, out uri))
            {
                log.AppendFormat("[{0}]服务器地址无效\r\n", DateTime.Now);
                return;
            }

            bool answered = false;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    // BeginConnect with a bounded WaitOne limits the attempt to Timeout
                    // milliseconds.
                    IAsyncResult ar = client.BeginConnect(uri.Host, uri.Port, null, null);
                    // Connected is checked as well, because the wait handle is also signalled when
                    // the attempt fails.
                    answered = ar.AsyncWaitHandle.WaitOne(Timeout) && client.Connected;
                    if (answered)
                    {
                        // EndConnect finishes the async call; a SocketException it throws is
                        // caught below.
                        client.EndConnect(ar);
                    }
                }
            }
            catch (SocketException)
            {
                // A refused or unreachable host is logged the same way as a timeout.
                answered = false;
            }

            // For an https address with no port given, uri.Port is 443.
            log.AppendFormat("[{0}]服务器{1}:{2}{3}\r\n", DateTime.Now, uri.Host, uri.Port, answered ? "连接正常" : "未响应");
        }
    }
}
