/*
 * Keeps a per-view registry of resource definitions inside the view data, so a definition rendered
 * by one helper can be looked up later by its reference name. StoreDefinition must run before
 * RetrieveDefinition for the same name and view data. Both methods share one static lock.
 */
namespace Seldelor.Mvc.Extensions
{
	using System.Linq;
	using Seldelor.Localization;
	using System.Collections.Generic;
	using System.Web.Mvc;
	using Seldelor.Resources.Definitions;

	internal static class ViewDataExtensions
	{
		private static readonly object SyncLock = new object();
		/// <summary>
		/// The key joins this type's assembly-qualified name with a suffix, which keeps the entry
		/// apart from ordinary view data keys.
		/// </summary>
		private static readonly string ResourceDefinitionsKey = string.Concat(typeof(ViewDataExtensions).AssemblyQualifiedName, "(ResourceDefinitions)");

		internal static void StoreDefinition(this HtmlHelper htmlHelper, IResourceDefinition definition)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(definition, "definition");

			var viewData = htmlHelper.ViewContext.ViewData;
            Dictionary<string, IResourceDefinition> definitions = null;

			lock (SyncLock)
			{
				// If the key holds something other than this dictionary type, the cast yields null
				// and a fresh dictionary replaces it.
				if (viewData.ContainsKey(ResourceDefinitionsKey))
    				definitions = viewData[ResourceDefinitionsKey] as Dictionary<string, IResourceDefinition>;

				if (definitions == null)
					viewData[ResourceDefinitionsKey] = definitions = new Dictionary<string, IResourceDefinition>();

				// Names are compared case-sensitively, and storing the same name twice in one view
				// data throws instead of overwriting.
				if (definitions.ContainsKey(definition.ReferenceName))
				{
					throw new SeldelorException
					(
						string.Format(ExceptionMessages.DuplicateDefinitionReferenceName, definition.ReferenceName)
					);
				}

				definitions.Add(definition.ReferenceName, definition);
			}
		}

		internal static IResourceDefinition RetrieveDefinition(this HtmlHelper htmlHelper, string referenceName)
		{
			Verify.NotNull(htmlHelper, "htmlHelper");
			Verify.NotNull(referenceName, "referenceName");

			var viewData = htmlHelper.ViewContext.ViewData;
            Dictionary<string, IResourceDefinition> definitions = null;

			lock (SyncLock)
			{
				if (viewData.ContainsKey(ResourceDefinitionsKey))
					definitions = viewData[ResourceDefinitionsKey] as Dictionary<string, IResourceDefinition>;

				if (definitions == null || !definitions.ContainsKey(referenceName))
				{
					throw new SeldelorException(string.Format(ExceptionMessages.UnknownDefinitionReferenceName, referenceName));
				}

			    return definitions[referenceName];
			}
		}
	}
}
