using System;
using System.Configuration;

namespace Seldelor.Config
{
  internal class MinificationOptionsConfigElement : ConfigurationElement, IMinificationConfig
  {
    [ConfigurationProperty("minifier", 
      IsRequired = false, 
      DefaultValue = "Seldelor.Resources.Minifiers.DefaultMinifier, Seldelor, PublicKeyToken=a255fab67ac3163b")]
    public string Minifier
    {
      get { return (string)this["minifier"]; }
    }

    Type IMinificationConfig.Minifier
    {
      // Passing true makes an unresolvable type name throw here rather than return null.
      get { return Type.GetType(Minifier, true); }
    }
  }
}
