/*
 * Chooses the minifier for a type. CSS and JavaScript wrap the types configured in their sections,
 * read on each call, and every other type gets DefaultMinifier.
 */
using Seldelor.Config;

namespace Seldelor.Resources.Minifiers
{
  internal class MinifierFactory : IMinifierFactory
  {
    public IMinifier Create(ResourceType resourceType)
    {
      switch (resourceType)
      {
        case ResourceType.Css:
          return new CssMinifier(ConfigSectionHandler.Instance.Css.Minifier);

        case ResourceType.JavaScript:
          return new JavaScriptMinifier(ConfigSectionHandler.Instance.JavaScript.Minifier);

        default:
          return new DefaultMinifier();
      }
    }
  }
}
