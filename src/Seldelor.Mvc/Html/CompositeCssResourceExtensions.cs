/*
 * Shortcuts that render a CSS composite by passing ResourceType.Css to
 * CompositeResourceExtensions. The first two derive a default reference name from the list, and
 * the third uses the caller's name.
 */
namespace Seldelor.Mvc.Html
{
	using System.Web;
	using Seldelor.Resources;
	using System.Web.Mvc;
	using System.Collections.Generic;

	public static class CompositeCssResourceExtensions
	{
		public static MvcHtmlString CompositeCssResource(this HtmlHelper htmlHelper, params string[] resources)
		{
			return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.Css, resources);
		}

		public static MvcHtmlString CompositeCssResource(this HtmlHelper htmlHelper, IEnumerable<string> resources)
		{
			return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.Css, resources);
		}

		/// <summary>
		/// Pass an explicit name when the group must be found later by name or appears twice in one
		/// view.
		/// </summary>
		public static MvcHtmlString CompositeCssResource(this HtmlHelper htmlHelper, string referenceName, IEnumerable<string> resources)
		{
            return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.Css, referenceName, resources);
		}
	}
}
