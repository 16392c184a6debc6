/*
 * Renders a PNG composite from named Resource entries under a required reference name, which a
 * later CssSprite call uses to find the image group.
 */
namespace Seldelor.Mvc.Html
{
	using Seldelor.Resources;
	using System.Web.Mvc;
	using System.Collections.Generic;

	public static class CompositeImageResourceExtensions
	{
		public static MvcHtmlString CompositeImageResource(this HtmlHelper htmlHelper, string referenceName, IEnumerable<Resource> resources)
		{
			return CompositeResourceExtensions.CompositeResource(htmlHelper, ResourceType.Png, referenceName, resources);
		}
	}
}
