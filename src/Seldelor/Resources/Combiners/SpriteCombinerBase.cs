/*
 * Merges a definition's image references into one sprite. Combine checks the type and returns a
 * container whose factory lays the images out in rows, then hands that layout to the subclass's
 * BuildResource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources.Combiners
{
  internal abstract class SpriteCombinerBase : ICombiner
  {
    public IResourceContainer Combine(IResourceUrl virtualUrl, IResourceDefinition definition)
    {
      Verify.True(definition.ResourceType == ResourceType.Png || definition.ResourceType == ResourceType.Gif || definition.ResourceType == ResourceType.Jpeg, "definition.ResourceType", "Value must be Gif, Jpeg or Png.");

      // The factory builds the resource only when the container invokes it. The layout is disposed
      // as soon as BuildResource returns, so BuildResource must finish with it first. For a Png
      // definition named "icons", the layout is named "seldelor-png-icons".
      return new ResourceContainer(GetResourceType(definition),
                                   virtualUrl,
                                   () =>
                                     {
                                       using (var spriteLayout = ComputeSpriteLayout(string.Format("seldelor-{0}-{1}", definition.ResourceType.ToString().ToLowerInvariant(), definition.ReferenceName), definition.References))
                                       {
                                         return BuildResource(virtualUrl, definition, spriteLayout);
                                       }
                                     });
    }

    protected abstract IResource BuildResource(IResourceUrl virtualUrl, IResourceDefinition definition, ISpriteLayout spriteLayout);

    /// <summary>
    /// Subclasses may override this to give the container a type other than the definition's.
    /// </summary>
    protected virtual ResourceType GetResourceType(IResourceDefinition definition)
    {
      return definition.ResourceType;
    }

    private static ISpriteLayout ComputeSpriteLayout(string name, IEnumerable<INamedValue<IResourceContainer>> resources)
    {
      var currentRowPosition = new Point();
      var spriteLayout = new SpriteLayout
                           {
                             Name = name, 
                             Images = new List<ISpritePosition>()
                           };

      // Resources that are not images are dropped. Sorting by name first sets the left-to-right
      // order inside each row, because grouping keeps the element order.
      var images = resources.OrderBy(item => item.Name).Where(item => typeof (IImageResource).IsAssignableFrom(item.Value.Resource.GetType()));
      // Each distinct height becomes one row, and rows run from shortest to tallest. Example: a
      // 16x16, b 16x16 and c 32x24 place a at (0,0), b at (16,0) and c at (0,17), giving width 32
      // and height 17+24+1 = 42.
      var groups = images.GroupBy(item => ((IImageResource) item.Value.Resource).Size.Height).OrderBy(grouping => grouping.Key);

      foreach (var group in groups)
      {
        var rowHeight = group.Key;

        foreach (var item in group)
        {
          var image = (IImageResource) item.Value.Resource;
          spriteLayout.Images.Add(new SpritePosition
                                    {
                                      Name = item.Name,
                                      Image = LoadImage(image),
                                      Position = new Rectangle(currentRowPosition, image.Size)
                                    });

          currentRowPosition.X += image.Size.Width;
          spriteLayout.Width = Math.Max(currentRowPosition.X, spriteLayout.Width);
        }

        // A one-pixel gap separates rows, and Height includes the gap after the last row. With no
        // images, width and height stay 0.
        currentRowPosition = new Point(0, currentRowPosition.Y + rowHeight + 1);
        spriteLayout.Height = currentRowPosition.Y;
      }

      return spriteLayout;
    }

    private static Image LoadImage(IResource resource)
    {
      // The stream stays open for the image's lifetime, as GDI+ may read from it again when the
      // image is drawn; a MemoryStream holds nothing that needs releasing.
      var memoryStream = new MemoryStream(resource.Bytes, false);

      return Image.FromStream(memoryStream);
    }
  }
}
