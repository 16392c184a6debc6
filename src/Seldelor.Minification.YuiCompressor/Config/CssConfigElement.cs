/*
 * Binds the CSS compressor settings to the css configuration element. Both attributes are optional
 * and fall back to their defaults.
 */
using System.Configuration;
using Yahoo.Yui.Compressor;

namespace Seldelor.Minification.YuiCompressor.Config
{
    internal class CssConfigElement : ConfigurationElement, ICssOptions
    {
        [ConfigurationProperty(@"columnWidth", IsRequired = false, DefaultValue = 0)]
        public int ColumnWidth
        {
            get
            {
                return (int)this[@"columnWidth"];
            }
        }

        /// <summary>
        /// The default is given as a string, which the configuration system converts to the enum
        /// member of that name.
        /// </summary>
        [ConfigurationProperty(@"compressionType", IsRequired = false, DefaultValue = "StockYuiCompressor")]
        public CssCompressionType CompressionType
        {
            get
            {
                return (CssCompressionType)this[@"compressionType"];
            }
        }
    }
}
