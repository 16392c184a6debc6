/*
 * Maps any URL of the form {resource}.xcr to one shared CompositeResourceHandler.
 */
namespace Seldelor.Mvc.Routes
{
	using System.Web;
	using System.Web.Routing;

	public class SeldelorRoute : Route
	{
		public SeldelorRoute() : base("{resource}.xcr", new ReusableHttpHandlerRouter(new Handlers.CompositeResourceHandler())) { }
	}
}
