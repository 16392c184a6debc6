/*
 * Builds a container for one GIF, JPEG or PNG sprite image, keeping the original bytes and
 * recording the image's pixel size for later layout. The constructor rejects any other resource
 * type with an ArgumentException.
 */
using Seldelor.Resources.Loaders;
using System;

namespace Seldelor.Resources.Builders
{
  internal class SpriteResourceBuilder : IResourceBuilder
  {
    private readonly IResourceLoaderFactory _resourceLoaderFactory;
    private readonly ResourceType _resourceType;
    private readonly IResourceUrl _resourceUrl;

    public SpriteResourceBuilder(IResourceUrl resourceUrl, ResourceType resourceType,
      IResourceLoaderFactory resourceLoaderFactory)
    {
      Verify.NotNull(resourceUrl, "resourceUrl");
      Verify.NotNull(resourceLoaderFactory, "resourceLoaderFactory");
      Verify.True(
        resourceType == ResourceType.Png
          || resourceType == ResourceType.Gif
          || resourceType == ResourceType.Jpeg,
        "resourceType", "Value must be Gif, Jpeg or Png.");

      _resourceUrl = resourceUrl;
      _resourceType = resourceType;
      _resourceLoaderFactory = resourceLoaderFactory;
    }

    public IResourceContainer Build()
    {
      return new ResourceContainer(_resourceType, _resourceUrl, () =>
      {
        // Loading happens only when the container runs this delegate, not when Build is called.
        var resourceData = _resourceLoaderFactory.Create(_resourceUrl).LoadData();
        System.Drawing.Size size;

        // The image is decoded only to read its width and height. The read-only stream and the
        // image are both disposed once the size is copied out, and bytes that are not a valid
        // image make FromStream throw.
        using (var stream = new System.IO.MemoryStream(resourceData.Bytes, false))
        using (var image = System.Drawing.Image.FromStream(stream))
          size = image.Size;

        // The untouched original bytes are kept, and Compressable is false because these image
        // formats are already compressed.
        return new ImageResource
        {
          Type = _resourceType,
          Bytes = resourceData.Bytes,
          LastModified = resourceData.LastModified,
          Encoding = resourceData.Encoding,
          Compressable = false,
          Size = size
        };
      });
    }
  }
}
