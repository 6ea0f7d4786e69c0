using Nancy;

namespace RenleVia.Tm.WebServer
{
    public class MainModule : NancyModule
    {
        public MainModule()
        {
            // Nancy binds the {id} and {name} segments to args, e.g. GET /seat/3/hello/x returns
            // "Seat '3' say 'Hello' to 'x'." The answer is HTML, so both are HTML-encoded.
            Get["/seat/{id}/hello/{name}"] = args =>
            {
                var id = System.Net.WebUtility.HtmlEncode((string)args.id);
                var name = System.Net.WebUtility.HtmlEncode((string)args.name);
                return $"Seat '{id}' say 'Hello' to '{name}'.";
            };
        }

        
    }
}
