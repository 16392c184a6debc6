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
    /// The pixel format follows the image format: 24-bit RGB for JPEG and 32-bit ARGB for PNG and
    /// GIF, since no graphics can draw on an indexed bitmap; the GIF encoder reduces the colours
    /// when it saves.
    /// </summary>
    public ICombiner CreateSpriteCombiner(ResourceType resourceType)
    {
      switch (resourceType)
      {
        case ResourceType.Gif:
          return new SpriteCombiner(ImageFormat.Gif, PixelFormat.Format32bppArgb);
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
