/*
 * Serves minified CSS requests by passing a wrapped context to the shared minification handler,
 * with the resource type fixed to Css.
 */
using System.Web;
using Seldelor.Config;
using Seldelor.Resources;
using Seldelor.Resources.Compressors;
using Seldelor.WebAbstraction;

namespace Seldelor.Handlers
{
  public class CssMinificationHandler : IHttpHandler
  {
    /// <summary>
    /// The config mode is read once, when the handler is built, so a later change to the mode does
    /// not reach an existing instance.
    /// </summary>
    private readonly MinificationHandler _baseHandler = new MinificationHandler(
      ConfigSectionHandler.Instance.Mode, new CompressorFactory());

    public bool IsReusable
    {
      get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
      _baseHandler.ProcessRequest(new WebContext(context), ResourceType.Css);
    }
  }
}
