/*
 * Adapts an ASP.NET HttpContext to IWebContext. The constructor wraps the context's cache, request
 * and response once, and the string indexer forwards to application state.
 */
using System.Web;

namespace Seldelor.WebAbstraction
{
    internal class WebContext : IWebContext
    {
        private readonly IWebCache _cache;
        private readonly HttpContext _context;
        private readonly IWebRequest _request;
        private readonly IWebResponse _response;

        public IWebCache Cache
        {
            get { return _cache; }
        }

        public IWebRequest Request
        {
            get { return _request; }
        }

        public IWebResponse Response
        {
            get { return _response; }
        }

        /// <summary>
        /// The indexer reads and writes HttpContext.Application, so its values are shared by all
        /// requests of the application, not kept per request.
        /// </summary>
        public object this[string name]
        {
            get { return _context.Application[name]; }
            set { _context.Application[name] = value; }
        }

        public WebContext(HttpContext context)
        {
            Verify.NotNull(context, "context");

            _context = context;
            _cache = new WebCache(context.Cache);
            _request = new WebRequest(context.Request);
            _response = new WebResponse(context.Response);
        }
    }
}
