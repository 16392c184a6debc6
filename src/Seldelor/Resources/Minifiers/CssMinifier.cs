/*
 * Wraps a configured minifier type, created through its parameterless constructor. Any exception
 * while minifying returns the original CSS, prefixed with a comment holding the exception message.
 */
using System;

namespace Seldelor.Resources.Minifiers
{
  internal class CssMinifier : IMinifier
  {
    private readonly IMinifier _minifier;

    public CssMinifier(Type minifierType)
    {
      // A wrong type is rejected here, at construction, rather than at the cast.
      if (!typeof(IMinifier).IsAssignableFrom(minifierType))
      {
        throw new SeldelorException(string.Format("The specified CSS minifier '{0}' does not implement the '{1}' interface.", minifierType.FullName, typeof(IMinifier).FullName));
      }

      _minifier = (IMinifier)Activator.CreateInstance(minifierType);
    }

    public string Minify(string content)
    {
      try
      {
        return _minifier.Minify(content);
      }
      catch (Exception e)
      {
        return string.Format("/* CSS MINIFICATION EXCEPTION: {0} */{1}{2}", e.Message, Environment.NewLine, content);
      }
    }
  }
}
