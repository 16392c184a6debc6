/*
 * Builds a container for one JavaScript URL whose content is loaded, decoded, minified and
 * re-encoded inside a delegate. The loader and minifier are created fresh each time that delegate
 * runs.
 */
using Seldelor.Resources.Loaders;
using Seldelor.Resources.Minifiers;

namespace Seldelor.Resources.Builders
{
  internal class JavaScriptResourceBuilder : IResourceBuilder
  {
    private readonly IResourceLoaderFactory _resourceLoaderFactory;
    private readonly IMinifierFactory _minifierFactory;
    private readonly IResourceUrl _resourceUrl;

    public JavaScriptResourceBuilder(IResourceUrl resourceUrl, 
      IMinifierFactory minifierFactory, IResourceLoaderFactory resourceLoaderFactory)
    {
      Verify.NotNull(resourceUrl, "resourceUrl");
      Verify.NotNull(minifierFactory, "minifierFactory");
      Verify.NotNull(resourceLoaderFactory, "resourceLoaderFactory");

      _resourceUrl = resourceUrl;
      _minifierFactory = minifierFactory;
      _resourceLoaderFactory = resourceLoaderFactory;
    }

    public IResourceContainer Build()
    {
      // Build does no loading itself; all the work sits in the delegate given to the container.
      return new ResourceContainer(ResourceType.JavaScript, _resourceUrl, () =>
      {
        var resourceData = _resourceLoaderFactory.Create(_resourceUrl).LoadData();
        var content = _minifierFactory.Create(ResourceType.JavaScript).Minify(resourceData.Encoding.GetString(resourceData.Bytes));
        
        // Compressable is true because minified script is text.
        return new Resource
        {
          Type = ResourceType.JavaScript,
          Bytes = resourceData.Encoding.GetBytes(content),
          LastModified = resourceData.LastModified,
          Encoding = resourceData.Encoding,
          Compressable = true
        };
      });
    }
  }
}
