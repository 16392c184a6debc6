/*
 * Gives each page one lazily created resource context, kept in the page's item bag, so every
 * control on the page adds to and reads the same set of definitions.
 */
using Seldelor.WebAbstraction;

namespace Seldelor.Extensions
{
  internal static class WebPageExtensions
  {
    /// <summary>
    /// The interface's assembly-qualified name serves as the item key, which keeps it apart from
    /// keys other code puts in the bag.
    /// </summary>
    private static readonly string ResourceContextPageItemsKey =
      typeof(Resources.IResourceContext).AssemblyQualifiedName;

    public static Resources.IResourceContext GetResourceContext(this IWebPage page)
    {
      Verify.NotNull(page, "page");

      var context = page.Items[ResourceContextPageItemsKey] as Resources.IResourceContext;
      // Only the first call on a page builds the context, and later calls return the stored one.
      if (context == null)
      {
        page.Items[ResourceContextPageItemsKey] = 
          context = new Resources.ResourceContext(page.Context.GetResourceDefinitionFactory());
      }

      return context;
    }
  }
}
