/*
 * Builds the virtual URLs under which resources are served. Apart from the plain-path overload,
 * every URL sits below one root, ends in ".xcr" and embeds hex hashes of its inputs. Each URL is
 * created against the request the retriever returns at call time.
 */
using System;
using System.IO;
using Seldelor.Extensions;
using Seldelor.Resources.Definitions;
using Seldelor.WebAbstraction;

namespace Seldelor.Resources
{
  internal class ResourceUrlGenerator : IResourceUrlGenerator
  {
    private readonly Func<IWebRequest> _requestRetriever;
    private readonly string _rootVirtualPath;

    public ResourceUrlGenerator(Func<IWebRequest> requestRetriever, string rootVirtualPath)
    {
      Verify.NotNull(rootVirtualPath, "rootVirtualPath");
      Verify.NotNull(requestRetriever, "requestRetriever");
      // Formats append "/seldelor...", so a trailing slash would produce "//".
      Verify.False(rootVirtualPath.EndsWith("/"), "rootVirtualPath", "Value must not end with a trailing slash '/'.");

      _rootVirtualPath = rootVirtualPath;
      _requestRetriever = requestRetriever;
    }

    /// <summary>
    /// Uses the path exactly as given, with no root and no hashing.
    /// </summary>
    public IResourceUrl GenerateUrlFor(string path)
    {
      return new ResourceUrl(_requestRetriever(), path);
    }

    public IResourceUrl GenerateUrlFor(IResourceUrl resourceUrl)
    {
      Verify.NotNull(resourceUrl, "resourceUrl");

      // Example: "/app/css/site.css" becomes "{root}/seldelor.{hex}.site.css.xcr". The hex hash
      // covers the full virtual path, so equal file names in different folders get different URLs.
      var fileName = Path.GetFileName(resourceUrl.VirtualPath);
      var hash = resourceUrl.VirtualPath.GetHexHashCode();

      return new ResourceUrl(_requestRetriever(), string.Format("{0}/seldelor.{1}.{2}.xcr", _rootVirtualPath, hash, fileName));
    }

    public IResourceUrl GenerateUrlFor(IResourceDefinition resourceDefinition)
    {
      return GenerateUrlFor(resourceDefinition, resourceDefinition.ResourceType);
    }

    public IResourceUrl GenerateUrlFor(IResourceDefinition resourceDefinition, ResourceType resourceTypeOverride)
    {
      Verify.NotNull(resourceDefinition, "resourceDefinition");

      // The name and the type seed the two hashes. Each resource then folds in its path and
      // last-modified time in reference order, so reordering, adding or touching a resource alters
      // the hash input.
      var pathHash = 397*resourceDefinition.ReferenceName.GetHashCode();
      var lastModifiedHash = 397*(resourceTypeOverride.GetHashCode() + 1);

      foreach (var resource in resourceDefinition.Resources)
      {
        pathHash = 397*pathHash ^ resource.ResourceUrl.VirtualPath.GetHashCode();
        lastModifiedHash = 397*lastModifiedHash ^ resource.Resource.LastModified.GetHashCode();
      }

      var namePart = resourceDefinition.ReferenceName;
      var ext = MapResourceTypeToExtension(resourceTypeOverride);
      // The two hex hashes are joined, so definition "icons" with type Css gives
      // "{root}/seldelor.{hex1}{hex2}.icons.css.xcr".
      var hashPart = pathHash.GetHexHashCode() + lastModifiedHash.GetHexHashCode();

      return new ResourceUrl(_requestRetriever(), string.Format("{0}/seldelor.{1}.{2}.{3}.xcr", _rootVirtualPath, hashPart, namePart, ext));
    }

    private string MapResourceTypeToExtension(ResourceType resourceType)
    {
      switch (resourceType)
      {
        case ResourceType.Css:
          return "css";

        case ResourceType.Gif:
          return "gif";

        case ResourceType.JavaScript:
          return "js";

        case ResourceType.Jpeg:
          return "jpg";

        case ResourceType.Png:
          return "png";

        // Types with no mapping use their enum name as the extension.
        default:
          return resourceType.ToString();
      }
    }
  }
}
