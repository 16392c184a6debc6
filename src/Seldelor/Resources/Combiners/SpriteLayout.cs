using System.Collections.Generic;

namespace Seldelor.Resources.Combiners
{
  /// <summary>
  /// Describes a composed sprite: its name, its overall size and the position of each placed image.
  /// Disposing it releases those positions.
  /// </summary>
  internal class SpriteLayout : ISpriteLayout
  {
    public string Name { get; set; }
    public int Width { get; set; }
    public int Height { get; set; }
    public IList<ISpritePosition> Images { get; set; }

    /// <summary>
    /// Each position is disposed before the list is cleared, and if Images is null this throws a
    /// NullReferenceException.
    /// </summary>
    public void Dispose()
    {
      foreach (var position in Images)
        position.Dispose();

      Images.Clear();
    }
  }
}
