/*
 * Serves JavaScript requests like the CSS handler, but with the JavaScript options, its own cache
 * name and the text/javascript content type, through one MinificationHandler built in the
 * constructor.
 */
using System.Web;
using Seldelor.Config;
using Seldelor.WebAbstraction;

namespace Seldelor.Minification
{
	public class JavaScriptHandler : IHttpHandler
	{
		private readonly MinificationHandler _minificationHandler;

		public JavaScriptHandler()
		{
			_minificationHandler = new MinificationHandler(ResourceCacheFactory.Instance, ConfigSectionHandler.Instance.Minification.JavaScript,
				string.Format("JavaScript Resource Cache ({0})", GetType().AssemblyQualifiedName));
		}

		/// <summary>
		/// Returning true allows ASP.NET to reuse this instance for later requests.
		/// </summary>
		public bool IsReusable
		{
			get { return true; }
		}

		public void ProcessRequest(HttpContext context)
		{
			_minificationHandler.ProcessRequest(new WebContext(context), "text/javascript");
		}
	}
}
