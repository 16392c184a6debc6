/*
 * Static access to the current ASP.NET host, returning the application path and a wrapper around
 * the current request context.
 */
using System.Web;
using System.Web.Hosting;

namespace Seldelor.WebAbstraction
{
  internal static class WebHost
  {
    public static string ApplicationVirtualPath
    {
      get
      {
        // A null path becomes empty, and the trailing slash is removed, so a root application "/"
        // yields "" and "/app/" yields "/app".
        return (HostingEnvironment.ApplicationVirtualPath ?? "").TrimEnd('/');
      }
    }

    public static IWebContext CurrentContext
    {
      // Each read creates a new wrapper around HttpContext.Current.
      get { return new WebContext(HttpContext.Current); }
    }
  }
}
