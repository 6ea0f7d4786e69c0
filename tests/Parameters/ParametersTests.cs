using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Parameters;
using Xunit;

namespace Tests.ParameterSettings
{
    public class ConfigTests
    {
        [Fact]
        public void ValueWrittenToConfigIniIsReadBack()
        {
            int old = new GeneralConfig().DebugFlag;
            try
            {
                new GeneralConfig().DebugFlag = old + 7;
                Assert.Equal(old + 7, new GeneralConfig().DebugFlag);
                Assert.Equal((old + 7).ToString(), Config.Instance.Read(Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG, Constants.CONFIG_DEBUG_FLAG));
            }
            finally
            {
                new GeneralConfig().DebugFlag = old;
            }
        }
    }

    /// <summary>
    /// The upgrade check posts to the host configured in Config.ini; a local server on a free port answers it.
    /// Each check runs in a fresh application domain, as in a newly started program that reads Config.ini.
    /// </summary>
    public class NetUpgradeTests
    {
        private const string Section = Constants.MAIN_CONFIG_KEY_SECTION_GENERAL_CONFIG;
        private const string WebsiteSection = Constants.MAIN_CONFIG_KEY_SECTION_WEBSITE_CONFIG;

        private static string reply;
        private static string lastRequest;

        [Fact]
        public void UpgradeCheckAnswersFromTheServerReply()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(() => Serve(listener)) { IsBackground = true }.Start();

            string oldHost = Config.Instance.Read(Section, Constants.CONFIG_UPDATE_HOST);
            string oldWebsiteHost = Config.Instance.Read(WebsiteSection, Constants.CONFIG_UPDATE_HOST);
            AppDomain domain = null;
            try
            {
                Config.Instance.Write(Section, Constants.CONFIG_UPDATE_HOST, "127.0.0.1:" + port);
                Config.Instance.Write(WebsiteSection, Constants.CONFIG_UPDATE_HOST, "127.0.0.1:" + port);
                domain = AppDomain.CreateDomain("upgrade", null, AppDomain.CurrentDomain.SetupInformation);

                reply = "<root><status code=\"402\">new version</status><last_version>2.0</last_version>"
                    + "<download_url>http://127.0.0.1/upgrade.zip</download_url><upgrade_size>12345</upgrade_size><is_force_upgrade>1</is_force_upgrade></root>";
                domain.DoCallBack(CheckMain);
                Assert.Equal("True 402 2.0 http://127.0.0.1/upgrade.zip 12345 1", domain.GetData("result"));
                Assert.StartsWith("POST /api/upgrade scode=WEIKE&deviceid=", lastRequest);
                Assert.Contains("&version=1.0&osversion=", lastRequest);

                reply = "<root><status code=\"200\">up to date</status><last_version>1.0</last_version></root>";
                domain.DoCallBack(CheckMain);
                Assert.Equal("False 200 1.0  0 0", domain.GetData("result"));

                reply = "not xml";
                domain.DoCallBack(CheckMain);
                Assert.Equal("False no answer", domain.GetData("result"));

                reply = "<root><status code=\"402\">new site</status><last_version>3.1</last_version></root>";
                domain.DoCallBack(CheckWebsite);
                Assert.Equal("True 402 3.1  0 0", domain.GetData("result"));
                Assert.StartsWith("POST /api/upgrade-website scode=WEIKE_WEB&", lastRequest);
            }
            finally
            {
                if (domain != null)
                    AppDomain.Unload(domain);
                Config.Instance.Write(Section, Constants.CONFIG_UPDATE_HOST, oldHost);
                Config.Instance.Write(WebsiteSection, Constants.CONFIG_UPDATE_HOST, oldWebsiteHost);
                listener.Close();
            }
        }

        private static void CheckMain()
        {
            NetUpgradeInfo info;
            bool need = new NetUpgrade().IsNeedUpgradeMain(out info);
            AppDomain.CurrentDomain.SetData("result", Describe(need, info));
        }

        private static void CheckWebsite()
        {
            NetUpgradeInfo info;
            bool need = new NetUpgrade().IsNeedUpgradeWebsite(out info);
            AppDomain.CurrentDomain.SetData("result", Describe(need, info));
        }

        private static string Describe(bool need, NetUpgradeInfo info)
        {
            if (info == null)
                return need + " no answer";
            return string.Join(" ", need, info.Status, info.LastVersion, info.DownloadUrl, info.UpgradeSize, info.IsForceUpgrade);
        }

        private static void Serve(HttpListener listener)
        {
            try
            {
                while (true)
                {
                    HttpListenerContext context = listener.GetContext();
                    using (var reader = new StreamReader(context.Request.InputStream))
                        lastRequest = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + reader.ReadToEnd();
                    byte[] body = Encoding.UTF8.GetBytes(reply);
                    context.Response.ContentType = "text/xml";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            }
            catch (Exception)
            {
                // the listener was closed
            }
        }
    }
}
