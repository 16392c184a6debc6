/*
 * Defines an image sprite of type Png, Gif or Jpeg, with names that may not contain dots. Emitting
 * it caches three entries: a shared GIF at a fixed path, the combined sprite image, and a
 * stylesheet for the sprite. It then writes a link only to the stylesheet.
 */
using System;
using System.Text;
using System.Web.UI;
using Seldelor.Extensions;
using Seldelor.Resources.Combiners;
using Seldelor.WebAbstraction;

namespace Seldelor.Resources.Definitions
{
  internal class SpriteDefinition : DefinitionBase
  {
    private static readonly string TransparentGifRootVirtualPath = WebHost.ApplicationVirtualPath + "/seldelor.sprite.xcr";

    /// <summary>
    /// The bytes come from a base64 literal built once per application domain. LastModified is the
    /// first instant of the UTC year current when the type was initialised.
    /// </summary>
    private static readonly IResource TransparentGifResource 
      = new Resource
          {
            Bytes = Convert.FromBase64String("R0lGODlhAQABAPc".PadRight(1041, 'A') + "CH5BAEAAP8ALAAAAAABAAEAAAgEAP8FBAA7"),
            Compressable = false,
            Type = ResourceType.Gif,
            Encoding = Encoding.Default,
            LastModified = new DateTime(DateTime.UtcNow.Year, 1, 1, 0, 0, 0, DateTimeKind.Utc)
          };
    private readonly IResourceUrlGenerator _urlGenerator;
    private readonly ICombinerFactory _combinerFactory;
    private readonly IResourceCache _resourceCache;
    private readonly ResourceType _resourceType;

    /// <summary>
    /// Wraps the shared GIF bytes in a container at a URL built from TransparentGifRootVirtualPath;
    /// every instance returns the same resource object.
    /// </summary>
    private class TransparentGif : IResourceContainer
    {
      private readonly IResourceUrl _resourceUrl;

      public TransparentGif(IResourceUrlGenerator urlGenerator)
      {
        Verify.NotNull(urlGenerator, "urlGenerator");

        _resourceUrl = urlGenerator.GenerateUrlFor(TransparentGifRootVirtualPath);
      }

      public ResourceType ResourceType
      {
        get { return ResourceType.Gif; }
      }

      public IResourceUrl ResourceUrl
      {
        get { return _resourceUrl; }
      }

      public IResource Resource
      {
        get { return TransparentGifResource; }
      }
    }


    private static readonly INamingRule NamingRule = new NamingRule(@"^[a-zA-Z]+[_a-zA-Z0-9-]*$");

    public SpriteDefinition(DefinitionArgs args, string referenceName, ResourceType resourceType) : base(args, referenceName, NamingRule)
    {
      Verify.NotNull(args, "args");
      Verify.True(resourceType == ResourceType.Png || resourceType == ResourceType.Gif || resourceType == ResourceType.Jpeg, "resourceType", "Value must be Gif, Jpeg or Png.");

      _resourceType = resourceType;
      _urlGenerator = args.UrlGenerator;
      _resourceCache = args.ResourceCache;
      _combinerFactory = args.CombinerFactory;
    }

    public override ResourceType ResourceType
    {
      get { return _resourceType; }
    }


    public override void EmitResource(HtmlTextWriter writer)
    {
      // A new wrapper is made on each emit, but its cache entry is keyed by the fixed URL.
      var transparentGif = new TransparentGif(_urlGenerator);
      _resourceCache
        .GetOrCreateWithNoDependency(transparentGif.ResourceUrl, () => transparentGif);

      var spriteResourcesUrl = _urlGenerator.GenerateUrlFor(this);

      // The sprite image depends on the referenced resources, and its combiner is chosen by this
      // definition's image type.
      _resourceCache
        .GetOrCreateWithResourceDependencies(spriteResourcesUrl,
                                             () => _combinerFactory
                                                     .CreateSpriteCombiner(ResourceType)
                                                     .Combine(spriteResourcesUrl, this),
                                             Resources);

      // Overriding the type to Css changes both the extension and the hash part, so the stylesheet
      // URL differs from the image URL.
      var cssResourceUrl = _urlGenerator.GenerateUrlFor(this, ResourceType.Css);

      // The stylesheet combiner is handed spriteResourcesUrl rather than cssResourceUrl, and it
      // depends on the same resources as the image.
      _resourceCache
        .GetOrCreateWithResourceDependencies(cssResourceUrl,
                                             () => _combinerFactory
                                                     .CreateSpriteCssCombiner()
                                                     .Combine(spriteResourcesUrl, this),
                                             Resources);

      writer.RenderCssStyleSheetLink(cssResourceUrl);
    }
  }
}
