/*
 * Serves CSS requests through one MinificationHandler built from the shared resource cache
 * factory, the CSS options and a cache name containing this type's assembly-qualified name;
 * responses use text/css.
 */
using System.Web;
using Seldelor.Config;
using Seldelor.WebAbstraction;

namespace Seldelor.Minification
{
	public class CssHandler : IHttpHandler
	{
		private readonly MinificationHandler _minificationHandler;

		public CssHandler()
		{
			_minificationHandler = new MinificationHandler(ResourceCacheFactory.Instance, ConfigSectionHandler.Instance.Minification.Css, string.Format("Css Resource Cache ({0})", GetType().AssemblyQualifiedName));
		}

		/// <summary>
		/// Returning true lets ASP.NET reuse this instance, and its MinificationHandler, across
		/// requests.
		/// </summary>
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			_minificationHandler.ProcessRequest(new WebContext(context), "text/css");
		}
	}
}
