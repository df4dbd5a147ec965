/*
 * Gives every business class one way to call a remote service: InvokeService opens a log named by
 * the URL and writes a header line. It then builds a channel from the request and URL and returns
 * the typed response. Failures do not escape. A WebException or any other exception becomes a
 * fresh response with retCode "1" and a message, so callers only need to check retCode. The log is
 * written in the finally block, after the channel and the catch blocks have appended to it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using JALVINO.GarnoNix.Model.SO;
using JALVINO.GarnoNix.Util;
using JALVINO.GarnoNix.Enum;
using JALVINO.GarnoNix.Service;

namespace JALVINO.GarnoNix.BLL
{
    /// <summary>
    /// Abstract but with no abstract members; subclasses inherit InvokeService and call it with
    /// their own request models and service resources.
    /// </summary>
    public abstract class BizEngine
    {
        public T InvokeService<T>(RequestInfo info, ServiceURL url) where T : ResponseInfo, new()
        {
            UtilLog log = new UtilLog(url.LogName);
            // The autoUpgrade call gets a short header and no trailing blank lines. All other
            // calls get a banner framed by equals signs. Both show the description, name, version
            // mode, push mode and assembly version.
            if (url.Name == "autoUpgrade")
            {
                log.AppendFormat("=={0}  {1} ({2}/{3})[{4}]==\r\n", 
                    url.Description,
                    url.Name, 
                    Config.Version != (int)Versions.HTTPS2_0 ? "专业" : "中台", 
                    Config.PushMode != (int)PushTradeModes.POS ? "推送模式1" : "推送模式2", 
                    Config.AssemblyVersion);
            }
            else
            {
                log.AppendFormat("====================={0}  {1} ({2}/{3})[{4}]======================\r\n", 
                    url.Description,
                    url.Name, 
                    Config.Version != (int)Versions.HTTPS2_0 ? "专业" : "中台", 
                    Config.PushMode != (int)PushTradeModes.POS ? "推送模式1" : "推送模式2", 
                    Config.AssemblyVersion);
            }
            try
            {
                var entry = ServiceProxy.CreateChannel(info, url);
                // The channel writes into this same log object, so its entries land between the
                // header and the Write in the finally block.
                entry.Log = log;
                T response = entry.Invoke<T>();

                return response;
            }
            catch (System.Net.WebException e)
            {
                // The new() constraint lets the catch build an empty response of the caller's own
                // type; any retCode other than "0" is read as failure by the callers.
                T response = new T();
                response.retCode = "1";
                response.msg = "无法连接到远程服务器";
                log.AppendFormat("[{0}]网络异常：{1}\r\n", DateTime.Now, e.Message);
                log.Error(e);
                var entry = new ServiceEntry();
                entry.Invoke(log);
                return response;
            }
            catch (Exception e)
            {
                T response = new T();
                response.retCode = "1";
                response.msg = e.Message;
                log.AppendFormat("[{0}]程序异常：{1}\r\n", DateTime.Now, e.Message);
                log.Error(e);
                var entry = new ServiceEntry();
                entry.Invoke(log);
                return response;
            }
            finally
            {
                // Runs whether the call returned or threw, so the log is written on both paths.
                if (url.Name != "autoUpgrade") log.Append("\r\n\r\n");
                log.Write();
            }
        }
    }
}
