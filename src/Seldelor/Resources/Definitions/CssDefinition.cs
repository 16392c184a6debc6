/*
 * Defines a combined stylesheet whose names may also contain dots. Emitting it caches the combined
 * CSS under a URL derived from the definition, then writes a link to that URL.
 */
using System.Web.UI;
using Seldelor.Extensions;
using Seldelor.Resources.Combiners;

namespace Seldelor.Resources.Definitions
{
  internal class CssDefinition : DefinitionBase
  {
    private readonly IResourceUrlGenerator _urlGenerator;
    private readonly ICombinerFactory _combinerFactory;
    private readonly IResourceCache _resourceCache;

    private static readonly INamingRule NamingRule = new NamingRule(@"^[a-zA-Z]+[_a-zA-Z0-9-\.]*$");

    public CssDefinition(DefinitionArgs args, string referenceName) : base(args, referenceName, NamingRule)
    {
      Verify.NotNull(args, "args");

      _urlGenerator = args.UrlGenerator;
      _resourceCache = args.ResourceCache;
      _combinerFactory = args.CombinerFactory;
    }

    public override ResourceType ResourceType
    {
      get { return ResourceType.Css; }
    }

    public override void EmitResource(HtmlTextWriter writer)
    {
      var virtualUrl = _urlGenerator.GenerateUrlFor(this);
      // The combined CSS is supplied as a factory, and the referenced resources are given as the
      // cache entry's dependencies.
      _resourceCache.GetOrCreateWithResourceDependencies(virtualUrl, () => _combinerFactory.CreateCssCombiner().Combine(virtualUrl, this), Resources);
      writer.RenderCssStyleSheetLink(virtualUrl);
    }
  }
}
