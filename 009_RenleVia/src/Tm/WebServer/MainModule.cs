using Nancy;

namespace RenleVia.Tm.WebServer
{
    public class MainModule : NancyModule
    {
        public MainModule()
        {
            // Nancy binds the {id} and {name} segments to args, e.g. GET /seat/3/hello/x returns
            // "Seat '3' say 'Hello' to 'x'."
            Get["/seat/{id}/hello/{name}"] = args =>
            {
                var id = args.id;
                var name = args.name;
                return $"Seat '{id}' say 'Hello' to '{name}'.";
            };
        }

        
    }
}
