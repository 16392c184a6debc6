/*
 * Returns the page's resource context. On the first call it creates one from the context-wide
 * definition factory and stores it in the page's Items, so later calls for the same page return
 * that instance.
 */
using Seldelor.Resources;

namespace Seldelor.WebAbstraction
{
    internal static class WebPageExtensions
    {
        private static readonly string ResourceContextPageItemsKey = typeof(IResourceContext).AssemblyQualifiedName;

        public static IResourceContext GetResourceContext(this IWebPage page)
        {
            Verify.NotNull(page, "page");

            var resourceContext = page.Items[ResourceContextPageItemsKey] as IResourceContext;
            if (resourceContext == null)
                page.Items[ResourceContextPageItemsKey] = resourceContext = new ResourceContext(page.Context.GetResourceDefinitionFactory());

            return resourceContext;
        }
    }
}
