/*
 * Extends Nancy's default bootstrapper so that requests under /Panel are served as static files
 * from the tm/static/panel directory.
 */
using Nancy;
using Nancy.Conventions;

namespace RenleVia.Tm.WebServer {
  public class TmBootstrapper : DefaultNancyBootstrapper {
    protected override void ConfigureConventions(NancyConventions nancyConventions) {
      base.ConfigureConventions(nancyConventions);

      nancyConventions.StaticContentsConventions.Add(
          StaticContentConventionBuilder.AddDirectory("Panel", "tm/static/panel"));
    }
  }
}
