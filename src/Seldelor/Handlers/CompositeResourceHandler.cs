/*
 * Adapts ASP.NET's HttpHandler contract to the internal virtual resource handler by wrapping the
 * raw HttpContext in the web abstraction.
 */
using System.Web;
using Seldelor.Resources.Compressors;
using Seldelor.WebAbstraction;

namespace Seldelor.Handlers
{
  public class CompositeResourceHandler : IHttpHandler
  {
    private readonly VirtualResourceHandler _baseHandler = new VirtualResourceHandler(new CompressorFactory());

    public bool IsReusable
    {
      // Returning true lets ASP.NET reuse this instance, and with it the single base handler,
      // across requests.
      get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
      _baseHandler.ProcessRequest(new WebContext(context));
    }
  }
}
