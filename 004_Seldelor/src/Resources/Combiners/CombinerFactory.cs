using System.Drawing.Imaging;

namespace Seldelor.Resources.Combiners
{
  internal class CombinerFactory : ICombinerFactory
  {
    public ICombiner CreateCssCombiner()
    {
      return new TextCombiner();
    }

    public ICombiner CreateJavaScriptCombiner()
    {
      return new TextCombiner();
    }

    /// <summary>
    /// The pixel format follows the image format: 8-bit indexed for GIF, 24-bit RGB for JPEG and
    /// 32-bit ARGB for PNG.
    /// </summary>
    public ICombiner CreateSpriteCombiner(ResourceType resourceType)
    {
      switch (resourceType)
      {
        case ResourceType.Gif:
          return new SpriteCombiner(ImageFormat.Gif, PixelFormat.Format8bppIndexed);
        case ResourceType.Jpeg:
          return new SpriteCombiner(ImageFormat.Jpeg, PixelFormat.Format24bppRgb);
        case ResourceType.Png:
          return new SpriteCombiner(ImageFormat.Png, PixelFormat.Format32bppArgb);
      }

      throw new SeldelorException(
        string.Format(
          Localization.ExceptionMessages.InvalidResourceTypeSpecified,
          resourceType));
    }

    public ICombiner CreateSpriteCssCombiner()
    {
      return new SpriteCssCombiner();
    }
  }
}
