// Stand-in for Nancy 1.x (not served): modules with GET route tables whose {name} segments reach
// the handler as dynamic parameters, a bootstrapper with static folder conventions, and the engine
// that answers a request from them. Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Nancy.Bootstrapper;
using Nancy.Conventions;

namespace Nancy
{
    public abstract class NancyModule
    {
        protected NancyModule()
        {
            Get = new RouteBuilder();
        }

        public RouteBuilder Get { get; private set; }
    }

    /// <summary>
    /// Routes by path pattern, e.g. Get["/seat/{id}"] = args => ...
    /// </summary>
    public class RouteBuilder
    {
        internal readonly List<KeyValuePair<string, Func<dynamic, dynamic>>> Routes = new List<KeyValuePair<string, Func<dynamic, dynamic>>>();

        public Func<dynamic, dynamic> this[string path]
        {
            set { Routes.Add(new KeyValuePair<string, Func<dynamic, dynamic>>(path, value)); }
        }
    }

    /// <summary>
    /// The captured route parameters, read as args.name (names ignore case).
    /// </summary>
    public class DynamicDictionary : DynamicObject
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public object this[string name]
        {
            set { _values[name] = value; }
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return _values.TryGetValue(binder.Name, out result);
        }
    }

    public interface INancyEngine
    {
        void HandleRequest(HttpListenerContext context);
    }

    /// <summary>
    /// Finds the modules of the loaded assemblies, and the root path (the program's folder) that
    /// static folders are relative to.
    /// </summary>
    public class DefaultNancyBootstrapper : INancyBootstrapper
    {
        private NancyEngine _engine;

        protected virtual void ConfigureConventions(NancyConventions nancyConventions)
        {
        }

        public void Initialise()
        {
            var conventions = new NancyConventions();
            ConfigureConventions(conventions);
            var modules = new List<NancyModule>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (var type in types.Where(t => typeof(NancyModule).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null))
                    modules.Add((NancyModule)Activator.CreateInstance(type));
            }
            _engine = new NancyEngine(modules, conventions, AppDomain.CurrentDomain.BaseDirectory);
        }

        public INancyEngine GetEngine()
        {
            return _engine;
        }
    }

    /// <summary>
    /// Answers GET requests: a file of a static folder first, then the first matching route
    /// (its result as text/html), else 404.
    /// </summary>
    internal class NancyEngine : INancyEngine
    {
        private readonly List<NancyModule> _modules;
        private readonly NancyConventions _conventions;
        private readonly string _rootPath;

        public NancyEngine(List<NancyModule> modules, NancyConventions conventions, string rootPath)
        {
            _modules = modules;
            _conventions = conventions;
            _rootPath = rootPath;
        }

        public void HandleRequest(HttpListenerContext context)
        {
            var response = context.Response;
            var path = context.Request.Url.AbsolutePath;
            try
            {
                if (context.Request.HttpMethod == "GET" || context.Request.HttpMethod == "HEAD")
                {
                    foreach (var convention in _conventions.StaticContentsConventions)
                    {
                        var file = convention(path, _rootPath);
                        if (file != null)
                        {
                            Write(response, 200, System.Web.MimeMapping.GetMimeMapping(file), File.ReadAllBytes(file));
                            return;
                        }
                    }
                    foreach (var route in _modules.SelectMany(m => m.Get.Routes))
                    {
                        var args = Match(route.Key, path);
                        if (args != null)
                        {
                            object result = route.Value(args);
                            Write(response, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(Convert.ToString(result)));
                            return;
                        }
                    }
                }
                Write(response, 404, "text/plain", new byte[0]);
            }
            catch (Exception e)
            {
                // The error reply fails as well when the response is already closed (HttpListener
                // answers a POST without a body itself): then the client has its answer.
                try
                {
                    Write(response, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message));
                }
                catch (Exception)
                {
                }
            }
        }

        private static DynamicDictionary Match(string pattern, string path)
        {
            var patternSegments = pattern.Trim('/').Split('/');
            var pathSegments = path.Trim('/').Split('/');
            if (patternSegments.Length != pathSegments.Length)
                return null;
            var args = new DynamicDictionary();
            for (int i = 0; i < patternSegments.Length; i++)
            {
                var segment = Uri.UnescapeDataString(pathSegments[i]);
                if (patternSegments[i].StartsWith("{") && patternSegments[i].EndsWith("}"))
                    args[patternSegments[i].Substring(1, patternSegments[i].Length - 2)] = segment;
                else if (!string.Equals(patternSegments[i], segment, StringComparison.OrdinalIgnoreCase))
                    return null;
            }
            return args;
        }

        private static void Write(HttpListenerResponse response, int statusCode, string contentType, byte[] body)
        {
            response.StatusCode = statusCode;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}

namespace Nancy.Bootstrapper
{
    public interface INancyBootstrapper
    {
        void Initialise();

        INancyEngine GetEngine();
    }
}

namespace Nancy.Conventions
{
    public class NancyConventions
    {
        public NancyConventions()
        {
            StaticContentsConventions = new List<Func<string, string, string>>();
        }

        /// <summary>
        /// Each maps (request path, root path) to the file that answers it, or null.
        /// </summary>
        public IList<Func<string, string, string>> StaticContentsConventions { get; private set; }
    }

    public static class StaticContentConventionBuilder
    {
        /// <summary>
        /// Serves /requestedPath/... from the folder contentPath under the root path; a folder
        /// itself is answered by its index.html.
        /// </summary>
        public static Func<string, string, string> AddDirectory(string requestedPath, string contentPath)
        {
            var prefix = "/" + requestedPath.Trim('/');
            return (path, rootPath) =>
            {
                if (!path.Equals(prefix, StringComparison.OrdinalIgnoreCase) && !path.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase))
                    return null;
                var file = Path.Combine(rootPath, contentPath, Uri.UnescapeDataString(path.Substring(prefix.Length).TrimStart('/')));
                if (Directory.Exists(file))
                    file = Path.Combine(file, "index.html");
                return File.Exists(file) ? file : null;
            };
        }
    }
}
