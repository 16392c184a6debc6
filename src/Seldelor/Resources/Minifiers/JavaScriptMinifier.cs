/*
 * Wraps a configured minifier type, created through its parameterless constructor. If minifying
 * throws, the script is returned unchanged, behind a comment carrying the exception message.
 */
using System;

namespace Seldelor.Resources.Minifiers
{
  internal class JavaScriptMinifier : IMinifier
  {
    private readonly IMinifier _minifier;

    public JavaScriptMinifier(Type minifierType)
    {
      // Checking first gives a clear SeldelorException at construction instead of a cast failure.
      if (!typeof(IMinifier).IsAssignableFrom(minifierType))
      {
        throw new SeldelorException(string.Format("The specified JavaScript minifier '{0}' does not implement the '{1}' interface.", minifierType.FullName, typeof(IMinifier).FullName));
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
        return string.Format("/* JAVASCRIPT MINIFICATION EXCEPTION: {0} */{1}{2}", e.Message, Environment.NewLine, content);
      }
    }
  }
}
