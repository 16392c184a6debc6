/*
 * Holds loaded resource data and its resource-level form. Resource adds the type and the HTTP
 * content type, and ImageResource adds the pixel size.
 */
using System;
using System.Text;

namespace Seldelor.Resources
{
  internal class ResourceData : IResourceData
  {
    public DateTime LastModified { get; set; }
    public Encoding Encoding { get; set; }
    public byte[] Bytes { get; set; }
  }

  internal class Resource : ResourceData, IResource
  {
    public bool Compressable { get; set; }
    public ResourceType Type { get; set; }

    /// <summary>
    /// Text types need a non-null Encoding, because its web name becomes the charset; a UTF-8
    /// stylesheet, for example, gives "text/css; charset=utf-8". Image types ignore the encoding.
    /// </summary>
    public string GetContentType()
    {
      switch (Type)
      {
        case ResourceType.Css:
          return "text/css; charset=" + Encoding.WebName;
        case ResourceType.JavaScript:
          return "text/javascript; charset=" + Encoding.WebName;
        case ResourceType.Gif:
          return "image/gif";
        case ResourceType.Jpeg:
          return "image/jpeg";
        case ResourceType.Png:
          return "image/png";
      }

      // Any type outside the five handled ones throws.
      throw new SeldelorException(string.Format(
        Localization.ExceptionMessages.InvalidResourceTypeSpecified,
        Type));
    }
  }

  internal class ImageResource : Resource, IImageResource
  {
    public System.Drawing.Size Size { get; set; }
  }
}
