/*
 * Adapts an HttpContextBase to IWebContext, wrapping its cache, request and response once at
 * construction. The indexer reads and writes application state, so values set through it are
 * shared by all requests in the application.
 */
namespace Seldelor.Mvc.WebAbstraction
{
	using System.Web;
	using Seldelor.WebAbstraction;

	internal class WebContext : IWebContext
	{
		private readonly IWebCache _cache;
		private readonly IWebRequest _request;
		private readonly IWebResponse _response;
		private readonly HttpContextBase _context;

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

		public object this[string name]
		{
			get { return _context.Application[name]; }
			set { _context.Application[name] = value; }
		}

		public WebContext(HttpContextBase context)
		{
			Verify.NotNull(context, "context");

			_context = context;
			_cache = new WebCache(context.Cache);
			_request = new WebRequest(context.Request);
			_response = new WebResponse(context.Response);
		}
	}
}
