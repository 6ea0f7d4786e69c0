using System.Net;

namespace RenleVia
{
    public class HttpRequestUtil
    {
        /// <summary>
        /// 设置所有HTTP请求的代理; 地址为空时不用代理
        /// </summary>
        public static void setProxy(string address, string userName, string password)
        {
            if (string.IsNullOrEmpty(address))
            {
                WebRequest.DefaultWebProxy = null;
                return;
            }

            var proxy = new WebProxy(address);
            if (!string.IsNullOrEmpty(userName))
            {
                proxy.Credentials = new NetworkCredential(userName, password);
            }
            WebRequest.DefaultWebProxy = proxy;
        }
    }
}
