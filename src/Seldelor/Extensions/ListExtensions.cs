using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Seldelor.Extensions
{
  internal static class ListExtensions
  {
    /// <summary>
    /// Returns the same instance when it is already read-only, and otherwise wraps it without
    /// copying.
    /// </summary>
    public static IList<T> AsReadOnly<T>(this IList<T> source)
    {
      Verify.NotNull(source, "source");

      //collection is already read only ... just return it
      return source.IsReadOnly ? source : new ReadOnlyCollection<T>(source);
    }
  }
}
