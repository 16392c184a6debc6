/*
 * Describes one minification block, used for both css and javascript: the minifier's type name, a
 * mode and a list of excluded paths. Through IMinificationConfig the excludes become a sequence of
 * path patterns and the name becomes a loaded Type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;

namespace Seldelor.Config
{
  internal class MinificationOptionsConfigElement : ConfigurationElement, IMinificationConfig
  {
    /// <summary>
    /// The default is an assembly-qualified name, which the Type.GetType call below resolves.
    /// </summary>
    [ConfigurationProperty("minifier", 
      IsRequired = false, 
      DefaultValue = "Seldelor.Resources.Minifiers.DefaultMinifier, Seldelor, PublicKeyToken=a255fab67ac3163b")]
    public string Minifier
    {
      get { return (string)this["minifier"]; }
    }

    [ConfigurationProperty("mode", IsRequired = false, DefaultValue = "RemoteOnly")]
    public MinificationMode Mode
    {
      get { return (MinificationMode)this["mode"]; }
    }

    [ConfigurationProperty("excludes", IsRequired = false)]
    public ExcludesConfigElementCollection Excludes
    {
      get { return (ExcludesConfigElementCollection)this["excludes"]; }
    }

    /// <summary>
    /// The sequence is lazy, so the collection is read again on each enumeration, and OfType drops
    /// any item that is not an ExcludeConfigElement.
    /// </summary>
    IEnumerable<string> IMinificationConfig.ExclusionPatterns
    {
      get { return Excludes.OfType<ExcludeConfigElement>().Select(item => item.AbsolutePathPattern); }
    }

    Type IMinificationConfig.Minifier
    {
      // Passing true makes an unresolvable type name throw here rather than return null.
      get { return Type.GetType(Minifier, true); }
    }
  }
}
