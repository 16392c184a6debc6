/*
 * Places one named, loaded image at a rectangle within the sprite; disposing it releases the
 * image.
 */
using System;
using System.Drawing;

namespace Seldelor.Resources.Combiners
{
  internal class SpritePosition : ISpritePosition, IDisposable
  {
    public Rectangle Position { get; set; }
    public Image Image { get; set; }
    public string Name { get; set; }

    public void Dispose()
    {
      if (Image != null) Image.Dispose();
    }
  }
}
