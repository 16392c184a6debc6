/*
 * Exposes the application's "seldelor" configuration section, whose mode, css, javascript,
 * compression and minification entries System.Configuration reads and converts. Each getter
 * fetches its value through the base indexer by the same name as in its attribute. The explicit
 * interface members hand those same objects out under interface types, so other code reads the
 * settings through IConfigSectionHandler via the shared Instance.
 */
using System.Configuration;

namespace Seldelor.Config
{
  internal sealed class ConfigSectionHandler : ConfigurationSection, IConfigSectionHandler
  {
    /// <summary>
    /// The default string is converted to ConfigMode by the configuration system, so a missing mode
    /// attribute reads as ConfigMode.RemoteOnly.
    /// </summary>
    [ConfigurationProperty("mode", 
      IsRequired=false, 
      DefaultValue="RemoteOnly")]
    public ConfigMode Mode
    {
      get { return (ConfigMode)this["mode"]; }
    }

    [ConfigurationProperty("css", IsRequired=false)]
    public MinificationOptionsConfigElement Css
    {
      get { return (MinificationOptionsConfigElement)this["css"]; }
    }

    [ConfigurationProperty("javascript", IsRequired=false)]
    public MinificationOptionsConfigElement JavaScript
    {
      get { return (MinificationOptionsConfigElement)this["javascript"]; }
    }

    [ConfigurationProperty("compression", IsRequired=false)]
    public CompressionConfigElement Compression
    {
      get { return (CompressionConfigElement)this["compression"]; }
    }

    [ConfigurationProperty("minification", IsRequired=false)]
    public MinificationConfigElement Minification
    {
      get { return (MinificationConfigElement)this["minification"]; }
    }

    /// <summary>
    /// Each returns the concrete element through an implicit reference conversion, so every element
    /// type must implement the matching interface.
    /// </summary>
    ICompressionOptions IConfigSectionHandler.Compression
    {
      get { return Compression; }
    }

    IMinificationOptions IConfigSectionHandler.Minification
    {
      get { return Minification; }
    }

    IMinificationConfig IConfigSectionHandler.Css
    {
      get { return Css; }
    }

    IMinificationConfig IConfigSectionHandler.JavaScript
    {
      get { return JavaScript; }
    }

    /// <summary>
    /// Read once per application domain; when the "seldelor" section is missing, a section with all
    /// default values is used.
    /// </summary>
    public static readonly IConfigSectionHandler Instance = 
      (IConfigSectionHandler)ConfigurationManager.GetSection("seldelor") 
        ?? new ConfigSectionHandler();
  }
}
