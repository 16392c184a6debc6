/*
 * Builds a resource definition for a list of CSS, script or image URLs, registers it in the view
 * data under its reference name and returns its rendered markup. Overloads without a name derive
 * one from the list. The string and Resource overloads then turn each entry into a named URL, and
 * the private overload does the shared work. Whether the markup is debuggable or composite depends
 * on the configured mode and on whether the request is local.
 */
namespace Seldelor.Mvc.Html
{
	using System.IO;
	using System.Web;
	using System.Linq;
	using System.Web.UI;
	using Seldelor.Config;
	using System.Web.Mvc;
	using Seldelor.Resources;
	using Seldelor.Extensions;
	using System.Collections.Generic;
	using Seldelor.Mvc.Extensions;
	using Seldelor.Mvc.WebAbstraction;
	using Seldelor.Resources.Definitions;

	public static class CompositeResourceExtensions
	{
	    /// <summary>
	    /// This value is read once when the type is first used and stays fixed for the life of the
	    /// application domain.
	    /// </summary>
	    private static readonly ConfigMode Mode = ConfigSectionHandler.Instance.Mode;

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, params string[] resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");

			// The default name hashes the whole array joined with semicolons, nulls and empty
			// entries included. For example, ("a.css", "b.css") hashes "a.css;b.css", so rendering
			// the same list twice in one view gives a duplicate name and StoreDefinition throws.
			return CompositeResource(htmlHelper, resourceType, ResourceNamingUtility.GetDefaultName(resources), resources);
		}

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, IEnumerable<string> resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");

			return CompositeResource(htmlHelper, resourceType, ResourceNamingUtility.GetDefaultName(resources), resources);
		}

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, params Resource[] resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");

		    return CompositeResource(htmlHelper, resourceType, ResourceNamingUtility.GetDefaultName(resources), resources);
		}

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, IEnumerable<Resource> resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");

		    return CompositeResource(htmlHelper, resourceType, ResourceNamingUtility.GetDefaultName(resources), resources);
		}

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, string referenceName, IEnumerable<string> resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");
			Verify.NotWhiteSpace(referenceName, "referenceName");

			var context = new WebContext(htmlHelper.ViewContext.HttpContext);
			return CompositeResource
			(
				htmlHelper, context.GetResourceDefinitionFactory().Create(resourceType, referenceName),
				resources
					.Where(resource => !string.IsNullOrEmpty(resource))
					.Select(resource => NamedValue.Create<IResourceUrl>
					(
						ResourceNamingUtility.GetDefaultName(resource),
						new Resources.ResourceUrl(context.Request, resource)
					)),
                Mode == ConfigMode.Off || (Mode == ConfigMode.RemoteOnly && context.Request.IsLocal)
			);
		}

		public static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, ResourceType resourceType, string referenceName, IEnumerable<Resource> resources)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(resources, "resources");
			Verify.NotWhiteSpace(referenceName, "referenceName");

			var context = new WebContext(htmlHelper.ViewContext.HttpContext);
			return CompositeResource
			(
				htmlHelper, context.GetResourceDefinitionFactory().Create(resourceType, referenceName),
				resources
					.Where(resource => resource != null)
					.Select(resource => NamedValue.Create<IResourceUrl>
					(
						resource.Name,
						new Resources.ResourceUrl(context.Request, resource.ResourceUrl)
					)),
                Mode == ConfigMode.Off || (Mode == ConfigMode.RemoteOnly && context.Request.IsLocal)
			);
		}

		private static MvcHtmlString CompositeResource(this HtmlHelper htmlHelper, IResourceDefinition definition, IEnumerable<INamedValue<IResourceUrl>> resources, bool debugMode)
		{
		    Verify.NotNull(htmlHelper, "htmlHelper");
            Verify.NotNull(definition, "definition");
            Verify.NotNull(resources, "resources");

            // The query built by the public overloads is deferred and is evaluated only when the
            // definition enumerates it. The definition is stored before rendering, so a duplicate
            // name throws before any markup is produced.
            definition.ReferenceResources(resources);
            ViewDataExtensions.StoreDefinition(htmlHelper, definition);
            
			using (var writer = new StringWriter())
			using (var htmlTextWriter = new HtmlTextWriter(writer))
			{
				if(debugMode)
                    htmlTextWriter.RenderDebuggableDefinition(definition);
                else
                 	htmlTextWriter.RenderCompositeDefinition(definition);

				return MvcHtmlString.Create(writer.ToString());
			}
		}
	}
}
