/*
 * Renders markup for one image inside a sprite that a composite image helper registered earlier in
 * the same view data under spriteName. Alt text and id default to empty strings.
 */
namespace Seldelor.Mvc.Html
{
	using System.IO;
	using System.Web;
	using System.Web.UI;
	using System.Web.Mvc;
	using Seldelor.Extensions;
	using Seldelor.Mvc.Extensions;
	using Seldelor.Resources.Definitions;

	public static class CssSpriteExtensions
	{
		public static MvcHtmlString CssSprite(this HtmlHelper htmlHelper, string spriteName, string imageName)
		{
			return CssSprite(htmlHelper, spriteName, imageName, string.Empty, string.Empty);
		}

		public static MvcHtmlString CssSprite(this HtmlHelper htmlHelper, string spriteName, string imageName, string altText)
		{
			return CssSprite(htmlHelper, spriteName, imageName, altText, string.Empty);
		}

		public static MvcHtmlString CssSprite(this HtmlHelper htmlHelper, string spriteName, string imageName, string altText, string id)
		{
			// This throws when no definition was stored under spriteName, so the composite helper
			// must run first in the view.
			var spriteDefinition = ViewDataExtensions.RetrieveDefinition(htmlHelper, spriteName);
			using (var writer = new StringWriter())
			using (var htmlTextWriter = new HtmlTextWriter(writer))
			{
				htmlTextWriter.RenderCssSprite(spriteDefinition, imageName, altText, id);
				return MvcHtmlString.Create(writer.ToString());
			}
		}
	}
}
