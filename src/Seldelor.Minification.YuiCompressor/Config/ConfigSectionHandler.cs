/*
 * Exposes the CSS and JavaScript option groups of one application configuration section through
 * IConfigSectionHandler. The public properties return the typed configuration elements. The
 * explicit interface members return those same objects typed as their option interfaces, so
 * consumers of the interface see only read-only options.
 */
using System.Configuration;

namespace Seldelor.Minification.YuiCompressor.Config
{
    internal sealed class ConfigSectionHandler : ConfigurationSection, IConfigSectionHandler
    {
        /// <summary>
        /// The section is read once, when the type initialises. If the section is absent,
        /// GetSection returns null and a new handler with all defaults takes its place, so Instance
        /// is never null.
        /// </summary>
        public static readonly IConfigSectionHandler Instance = (IConfigSectionHandler)ConfigurationManager.GetSection("seldelor.yuiCompressor") ?? new ConfigSectionHandler();

        #region Element Collection Configurations

        [ConfigurationProperty(@"css", IsRequired = false)]
        public CssConfigElement Css
        {
            get { return (CssConfigElement)this["css"]; }
        }

        [ConfigurationProperty(@"javascript", IsRequired = false)]
        public JavaScriptConfigElement JavaScript
        {
            get { return (JavaScriptConfigElement)this["javascript"]; }
        }

        #endregion Element Collection Configurations

        #region Explicit Interface Implementations

// ReSharper disable InconsistentNaming

        ICssOptions IConfigSectionHandler.Css
        {
            get { return Css; }
        }

        IJavaScriptOptions IConfigSectionHandler.JavaScript
        {
            get { return JavaScript; }
        }

// ReSharper restore InconsistentNaming

        #endregion Explicit Interface Implementations
    }
}
