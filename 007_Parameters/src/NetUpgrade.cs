/*
 * Asks an update server whether a newer build exists, either for the main program or using the
 * website settings. Each public check builds a form-encoded POST from RunningInfo's configuration,
 * adding Utils' MAC address and OS version strings. It reads the reply as text and parses the XML
 * into a NetUpgradeInfo. An upgrade is reported only when the parsed status equals 402. Request
 * and parse failures are logged and become a null info object, so the caller then sees false.
 */
using System;
using TelleNia.Common;
using System.Text;
using System.IO;
using System.Net;
using System.Diagnostics;
using System.Xml;
using System.Web;

namespace Parameters
{
    /// <summary>
    /// 联网升级
    /// </summary>
    public class NetUpgrade
    {
        #region 构造函数
        public NetUpgrade()
        { }
        #endregion

        #region 公开方法
        /// <summary>
        /// 检查客户端版本
        /// </summary>
        /// <param name="netUpgradeInfo"></param>
        /// <returns></returns>
        public bool IsNeedUpgradeMain(out NetUpgradeInfo netUpgradeInfo)
        {
            // Assigned first so that the out parameter is defined on every exit.
            netUpgradeInfo = null;
            string xml = DoUpdateRequestMain();

            // 解析成对象
            netUpgradeInfo = GetNetUpgradeInfoByXml(xml);
            // 402 is the only status treated as needing an upgrade. Any other code, or a null
            // result from a failed request or parse, gives false.
            if (netUpgradeInfo != null && netUpgradeInfo.Status == 402)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// 检查网站是否需要升级
        /// </summary>
        /// <param name="netUpgradeInfo"></param>
        /// <returns></returns>
        public bool IsNeedUpgradeWebsite(out NetUpgradeInfo netUpgradeInfo)
        {
            // This object is replaced by the parse result just below, so on failure the caller
            // still receives null.
            netUpgradeInfo = new NetUpgradeInfo();
            string xml = DoUpdateRequestWebsite();

            // 解析成对象
            netUpgradeInfo = GetNetUpgradeInfoByXml(xml);
            if (netUpgradeInfo != null && netUpgradeInfo.Status == 402)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// 检查版本升级
        /// </summary>
        /// <returns></returns>
        private string DoUpdateRequestMain()
        {
            // 获取编码格式
            Encoding encoding = Encoding.GetEncoding("UTF-8");

            string requestHead = RunningInfo.Instance.GeneralConfig.RequestHead;
            string updateHost = RunningInfo.Instance.GeneralConfig.UpdateHost;
            string updateUri = RunningInfo.Instance.GeneralConfig.UpdateUri;

            string updateScode = RunningInfo.Instance.GeneralConfig.UpdateSCode;
            // 1.0
            string updateVersion = RunningInfo.Instance.GeneralConfig.UpdateVersion;
            // 本机网卡MAC地址
            string localConnectionMacAddress = Utils.GetLocalConnectionMacAddress();
            // win7
            string osVersion = Utils.GetOSVersion();


            // The three parts are joined with no separator, so the configured values must already
            // contain the scheme, slashes and path.
            string url = string.Format("{0}{1}{2}", requestHead, updateHost, updateUri);

            // 编排参数
            string scode = HttpUtility.UrlEncode(updateScode, encoding);
            // Each value is URL-encoded as UTF-8 before joining, so characters such as & or =
            // inside a value cannot split the form body.
            string deviceid = HttpUtility.UrlEncode(localConnectionMacAddress, encoding);
            string version = HttpUtility.UrlEncode(updateVersion, encoding);
            string osversion = HttpUtility.UrlEncode(osVersion, encoding);


            // Produces the request body scode=...&deviceid=...&version=...&osversion=... in this
            // fixed order.
            string param = String.Format("scode={0}&deviceid={1}&version={2}&osversion={3}", scode, deviceid, version, osversion);


            // Stays null if any step throws, including an HTTP error status, which GetResponse
            // raises as a WebException.
            string json = null;
            try
            {
                // ContentLength must be the byte count of this UTF-8 body. It differs from the
                // string length once non-ASCII characters appear.
                byte[] data = encoding.GetBytes(param);

                //1.创建Post请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                // 以下添加报头，都是抓包抓来的，复制过来的 
                request.Accept = "*/*; q=1";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                // Sets a 30-second limit for obtaining the request stream and the response; body
                // reads get their own 10-second ReadTimeout further down.
                request.Timeout = 30000;

                // 提交请求数据
                using (System.IO.Stream outstream = request.GetRequestStream())
                {
                    // The response is requested while the request stream's using block is still
                    // open, after all bytes have been written.
                    outstream.Write(data, 0, data.Length);

                    //2.接收响应
                    // 接收HTTP响应，返回值
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {

                        using (Stream stream = response.GetResponseStream())
                        {
                            stream.ReadTimeout = 10000;

                            // 读取返回值
                            //3 将返回结果读取为字符串
                            if (stream != null)
                            {
                                // Decodes the reply as UTF-8 whatever charset the server declares.
                                // The text read into json is XML.
                                using (StreamReader reader = new StreamReader(stream, encoding))
                                {
                                    // 返回XML字符串
                                    json = reader.ReadToEnd();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                //错误处理 
                Console.WriteLine("SendByPostMethod:" + ex.ToString());
            }

            // 返回XML格式字符串
            return json;
        }


        /// <summary>
        /// 从服务端检查版本升级
        /// </summary>
        /// <returns></returns>
        private string DoUpdateRequestWebsite()
        {
            // 获取编码格式
            Encoding encoding = Encoding.GetEncoding("UTF-8");

            // Builds the same request as DoUpdateRequestMain, but every setting comes from the
            // WebsiteConfig object instead of GeneralConfig.
            string requestHead = RunningInfo.Instance.WebsiteConfig.RequestHead;
            string updateHost = RunningInfo.Instance.WebsiteConfig.UpdateHost;
            string updateUri = RunningInfo.Instance.WebsiteConfig.UpdateUri;

            string updateScode = RunningInfo.Instance.WebsiteConfig.UpdateSCode;
            // 1.0
            string updateVersion = RunningInfo.Instance.WebsiteConfig.UpdateVersion;
            // 本机网卡MAC地址
            string localConnectionMacAddress = Utils.GetLocalConnectionMacAddress();
            // win7
            string osVersion = Utils.GetOSVersion();


            // Uses the same separator-free concatenation as the main check.
            string url = string.Format("{0}{1}{2}", requestHead, updateHost, updateUri);

            // 编排参数
            string scode = HttpUtility.UrlEncode(updateScode, encoding);
            string deviceid = HttpUtility.UrlEncode(localConnectionMacAddress, encoding);
            string version = HttpUtility.UrlEncode(updateVersion, encoding);
            string osversion = HttpUtility.UrlEncode(osVersion, encoding);


            // Builds the same four-field form body as the main check.
            string param = String.Format("scode={0}&deviceid={1}&version={2}&osversion={3}", scode, deviceid, version, osversion);

            string json = null;

            try
            {
                byte[] data = encoding.GetBytes(param);

                //1.创建Post请求
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                // 以下添加报头，都是抓包抓来的，复制过来的 
                request.Accept = "*/*; q=1";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                // Applies the same 30-second request timeout as the main check.
                request.Timeout = 30000;

                // 提交请求数据
                using (System.IO.Stream outstream = request.GetRequestStream())
                {
                    outstream.Write(data, 0, data.Length);

                    //2.接收响应
                    // 接收HTTP响应，返回值
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    {

                        using (Stream stream = response.GetResponseStream())
                        {
                            stream.ReadTimeout = 10000;

                            // 读取返回值
                            //3 将返回结果读取为字符串
                            if (stream != null)
                            {
                                using (StreamReader reader = new StreamReader(stream, encoding))
                                {
                                    // 返回XML字符串
                                    json = reader.ReadToEnd();
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                //错误处理 
                Console.WriteLine("SendByPostMethod:" + ex.ToString());
            }

            // 返回XML格式字符串
            return json;
        }

        /// <summary>
        /// 解析XML
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        private NetUpgradeInfo GetNetUpgradeInfoByXml(string xml)
        {
            // Every failure path returns null: empty input, no root element, or any exception
            // thrown while parsing.
            NetUpgradeInfo netUpgradeInfo = null;

            // 检查字符串参数
            if (string.IsNullOrEmpty(xml))
                return netUpgradeInfo;

            XmlDocument doc = new XmlDocument();
            // With no resolver, LoadXml does not fetch external DTDs or entities named in the
            // server's reply.
            doc.XmlResolver = null;

            try
            {
                // 加载Xml数据包
                doc.LoadXml(xml);

                // 查找Xml的根节点
                XmlNode root = FindRoot(doc);
                // A reply without a top-level element named root yields no information.
                if (root == null)
                    return netUpgradeInfo;

                // 查找相关返回节点--开始
                XmlNode nodeStatus = root.SelectSingleNode("status");               // 版本检查
                // SelectSingleNode with a bare name looks only at direct children of root.
                XmlNode nodeLastVersion = root.SelectSingleNode("last_version");    // 服务器上的最新版本号
                XmlNode nodeDownloadUrl = root.SelectSingleNode("download_url");    // 下载地址
                XmlNode nodeUpgradeSize = root.SelectSingleNode("upgrade_size");    // 包的大小
                XmlNode nodeIsForceUpgrade = root.SelectSingleNode("is_force_upgrade");  // 升级标志
                // 查找相关返回节点--结束


                // 解析状态节点
                string statusCodeString = nodeStatus.Attributes[0].Value;

                // 将解析结果放入netUpgradeInfo对象
                netUpgradeInfo = new NetUpgradeInfo();
                // The status node must exist and carry at least one attribute holding an integer;
                // otherwise this throws and the catch returns null. For example, <status
                // a="402">ok</status> gives Status 402 and Message ok.
                netUpgradeInfo.Status = Int32.Parse(statusCodeString);
                netUpgradeInfo.Message = nodeStatus.InnerText;

                // Optional nodes: a missing one leaves its property at null or 0.
                if (nodeLastVersion != null)
                {
                    netUpgradeInfo.LastVersion = nodeLastVersion.InnerText;
                }

                // A present but non-numeric upgrade_size throws, and the whole result is discarded
                // as null.
                if (nodeUpgradeSize != null)
                {
                    // 升级包大小
                    netUpgradeInfo.UpgradeSize = Int64.Parse(nodeUpgradeSize.InnerText);
                }
                if (nodeDownloadUrl != null)
                {
                    // 升级包下载地址
                    netUpgradeInfo.DownloadUrl = nodeDownloadUrl.InnerText;
                }
                // A non-numeric is_force_upgrade likewise discards the whole result.
                if (nodeIsForceUpgrade != null)
                {
                    // 查看是否需要强制升级
                    netUpgradeInfo.IsForceUpgrade = Int32.Parse(nodeIsForceUpgrade.InnerText);
                }
            }
            catch (System.Exception ex)
            {
                // Failures here go to Trace, while the request methods write to Console.
                Trace.WriteLine(ex);
                return null;
            }

            return netUpgradeInfo;
        }


        /// <summary>
        /// 查找跟节点
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        private XmlNode FindRoot(XmlDocument doc)
        {
            // Checks only the document's direct children, using an exact, case-sensitive name
            // match.
            foreach (XmlNode node in doc.ChildNodes)
            {
                if (node.Name == "root")
                {
                    return node;
                }
            }

            return null;
        }
        #endregion

    }
}
