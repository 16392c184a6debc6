/*
 * Produces the stylesheet for a sprite: one base class that points at the combined image, and one
 * compound class per sprite that shifts the background to that sprite's offset. The layout and the
 * image URL come from the base class, and the stylesheet's modification time is taken from the
 * newest source image.
 */
using System.Linq;
using System.Text;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
  internal class SpriteCssCombiner : SpriteCombinerBase
  {
    /// <summary>
    /// The output is CSS whatever the definition's image type.
    /// </summary>
    protected override ResourceType GetResourceType(IResourceDefinition definition)
    {
      return ResourceType.Css;
    }

    protected override IResource BuildResource(IResourceUrl virtualUrl,
      IResourceDefinition definition, ISpriteLayout spriteLayout)
    {
      // Only items whose loaded resource is an IImageResource count. Any other resource in the
      // definition is ignored here.
      var imageResources = definition.Resources.Select(item => item.Resource).OfType<IImageResource>();
      
      // Fails when the definition holds no image resources, so the Max call below always has at
      // least one value.
      if (!imageResources.Any()) throw new SeldelorException(
          string.Format(
            Localization.ExceptionMessages.AtLeastOneResourceRequired,
            definition.ReferenceName));

      return new Resource
      {
        Bytes = GenerateSpriteCss(spriteLayout, virtualUrl),
        Compressable = true,
        Type = ResourceType.Css,
        Encoding = Encoding.UTF8,
        LastModified = imageResources.Max(resource => resource.LastModified)
      };
    }

    private static byte[] GenerateSpriteCss(ISpriteLayout layout, IResourceUrl virtualUrl)
    {
      var builder = new StringBuilder();
      // The base rule clears box spacing and sets the combined image as the background, and the
      // doubled braces give literal braces in the format string.
      builder.AppendFormat(".{0}{{margin:0;padding:0;border:0 solid transparent;background-image:url('{1}');}}",
        layout.Name, virtualUrl.VirtualPath);
      
      foreach(var sprite in layout.Images)
      {
        // Offsets are negated so the background slides left and up onto the sprite. For layout
        // "icons", sprite "home" at X=16, Y=0, the rule is .icons.home{background-position:-16px
        // 0;}.
        builder.AppendFormat(".{0}.{1}{{background-position:{2} {3};}}",
          layout.Name, sprite.Name,
          sprite.Position.X == 0 ? "0" : "-" + sprite.Position.X + "px",
          sprite.Position.Y == 0 ? "0" : "-" + sprite.Position.Y + "px");
      }

      return Encoding.UTF8.GetBytes(builder.ToString());
    }
  }
}
