/*
 * Picks the builder for a resource type. CSS and JavaScript builders get the minifier and loader
 * factories, and the three image types share one sprite builder that is told the type. Both
 * factories are created once per instance and reused by every builder it makes.
 */
using Seldelor.Localization;
using Seldelor.Resources.Loaders;
using Seldelor.Resources.Minifiers;

namespace Seldelor.Resources.Builders
{
  internal class ResourceBuilderFactory : IResourceBuilderFactory
  {
    private readonly IResourceLoaderFactory _resourceLoaderFactory = new ResourceLoaderFactory();
    private readonly IMinifierFactory _minifierFactory = new MinifierFactory();

    public IResourceBuilder Create(ResourceType resourceType, IResourceUrl resourceUrl)
    {
      switch (resourceType)
      {
        case ResourceType.Css:
          return new CssResourceBuilder(resourceUrl, _minifierFactory, _resourceLoaderFactory);

        case ResourceType.JavaScript:
          return new JavaScriptResourceBuilder(resourceUrl, _minifierFactory, _resourceLoaderFactory);

        case ResourceType.Png:
        case ResourceType.Gif:
        case ResourceType.Jpeg:
          return new SpriteResourceBuilder(resourceUrl, resourceType, _resourceLoaderFactory);

        // Any other type is rejected with a SeldelorException.
        default:
          throw new SeldelorException(string.Format(ExceptionMessages.InvalidResourceTypeSpecified, resourceType));
      }
    }
  }
}
