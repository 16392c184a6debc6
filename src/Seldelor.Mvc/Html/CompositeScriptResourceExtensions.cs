/*
 * Shortcuts that render a JavaScript composite by passing ResourceType.JavaScript to
 * CompositeResourceExtensions. The first two name the group by hashing the URL list, and the third
 * takes the reference name from the caller.
 */
namespace Seldelor.Mvc.Html
{
	using System.Web;
	using Seldelor.Resources;
	using System.Web.Mvc;
	using System.Collections.Generic;

	public static class CompositeScriptResourceExtensions
	{
		public static MvcHtmlString CompositeScriptResource(this HtmlHelper htmlHelper, params string[] resources)
		{
			return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.JavaScript, resources);
		}

		public static MvcHtmlString CompositeScriptResource(this HtmlHelper htmlHelper, IEnumerable<string> resources)
		{
			return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.JavaScript, resources);
		}

		public static MvcHtmlString CompositeScriptResource(this HtmlHelper htmlHelper, string referenceName, IEnumerable<string> resources)
		{
		    // A blank reference name is rejected by the called overload.
		    return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.JavaScript, referenceName, resources);
		}
	}
}
