// Stand-in for Nancy.Hosting.Self and Nancy.Helpers 1.x (not served): the self host over
// HttpListener, and the URL/JavaScript encoders, which hand on to System.Web.HttpUtility.
using System;
using System.Net;
using System.Threading;
using Nancy.Bootstrapper;

namespace Nancy.Hosting.Self
{
    /// <summary>
    /// Listens on the base URIs (localhost stands for every address, as Nancy rewrites it) and
    /// hands each request to the bootstrapper's engine.
    /// </summary>
    public class NancyHost
    {
        private readonly INancyBootstrapper _bootstrapper;
        private readonly Uri[] _baseUris;
        private HttpListener _listener;

        public NancyHost(INancyBootstrapper bootstrapper, params Uri[] baseUris)
        {
            _bootstrapper = bootstrapper;
            _baseUris = baseUris;
        }

        public void Start()
        {
            _bootstrapper.Initialise();
            _listener = new HttpListener();
            foreach (var uri in _baseUris)
            {
                var host = uri.IsLoopback && uri.Host == "localhost" ? "+" : uri.Host;
                _listener.Prefixes.Add(uri.Scheme + "://" + host + ":" + uri.Port + uri.AbsolutePath.TrimEnd('/') + "/");
            }
            _listener.Start();
            var listener = _listener;
            new Thread(() => Listen(listener)) { IsBackground = true, Name = "NancyHost" }.Start();
        }

        public void Stop()
        {
            if (_listener == null)
                return;
            _listener.Close();
            _listener = null;
        }

        private void Listen(HttpListener listener)
        {
            var engine = _bootstrapper.GetEngine();
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => engine.HandleRequest(context));
            }
        }
    }
}

namespace Nancy.Helpers
{
    public static class HttpUtility
    {
        public static string UrlEncode(string str)
        {
            return System.Web.HttpUtility.UrlEncode(str);
        }

        public static string JavaScriptStringEncode(string value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(value);
        }

        public static string JavaScriptStringEncode(string value, bool addDoubleQuotes)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(value, addDoubleQuotes);
        }
    }
}
