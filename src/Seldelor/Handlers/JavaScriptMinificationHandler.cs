/*
 * Serves JavaScript over HTTP by wrapping each ASP.NET context in a WebContext and passing it,
 * with the JavaScript resource type, to one MinificationHandler built from the configured mode.
 */
using System.Web;
using Seldelor.Config;
using Seldelor.Resources;
using Seldelor.Resources.Compressors;
using Seldelor.WebAbstraction;

namespace Seldelor.Handlers
{
    public class JavaScriptMinificationHandler : IHttpHandler
    {
        private readonly MinificationHandler _baseHandler = new MinificationHandler(ConfigSectionHandler.Instance.Mode, new CompressorFactory());

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            _baseHandler.ProcessRequest(new WebContext(context), ResourceType.JavaScript);
        }
    }
}
