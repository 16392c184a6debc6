/*
 * Routes every matching request to the single handler instance passed in at construction.
 */
namespace Seldelor.Mvc.Routes
{
	using System.Web;
	using System.Web.SessionState;
	using System.Web.Routing;

	internal class ReusableHttpHandlerRouter : IRouteHandler
	{
		private readonly IHttpHandler _httpHandler;

		public ReusableHttpHandlerRouter(IHttpHandler httpHandler)
		{
            Verify.NotNull(httpHandler, "httpHandler");
            // Reuse is required because that one instance serves every request the route matches.
            Verify.True(httpHandler.IsReusable, "httpHandler", "IHttpHandler.IsReusable must be true");

			_httpHandler = httpHandler;
		}

		public IHttpHandler GetHttpHandler(RequestContext requestContext)
		{
			return _httpHandler;
		}
	}
}
