/*
 * Argument guards that throw ArgumentNullException or ArgumentException, naming the offending
 * parameter.
 */
using System;
using System.Collections;

namespace Seldelor
{
  internal class Verify
  {
    public static void NotNull<T>(T value, string paramName)
      where T : class
    {
      if (value == null) throw new ArgumentNullException(paramName, "Value cannot be null.");
    }

    public static void NotNullOrEmpty<T>(T value, string paramName)
      where T : IEnumerable
    {
      // Only the first element is read, so a lazy sequence is started but not enumerated in full.
      // A null or empty sequence fails.
      if (value != null && value.GetEnumerator().MoveNext())
        return;

      throw new ArgumentException("Value cannot be a null or empty.", paramName);
    }

    public static void NotWhiteSpace(string value, string paramName)
    {
      // Null is treated as empty and the value is trimmed, so "   " fails just as null and "" do.
      if (string.IsNullOrEmpty((value ?? string.Empty).Trim()))
        throw new ArgumentException("Value cannot be a null, empty or whitespace only.", paramName);
    }

    public static void True(bool expr, string paramName, string message)
    {
      if (!expr) throw new ArgumentException(message, paramName);
    }

    public static void False(bool expr, string paramName, string message)
    {
      if (expr) throw new ArgumentException(message, paramName);
    }
  }
}
