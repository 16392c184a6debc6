using Seldelor.Minification.YuiCompressor.Config;
using Seldelor.Resources.Minifiers;
using Yahoo.Yui.Compressor;

namespace Seldelor.Minification.YuiCompressor
{
    /// <summary>
    /// Minifies any given css content using the stock YUI css compressor.
    /// </summary>
    public class YuiCompressorCssMinifier : IMinifier
    {
        /// <summary>
        /// Options come from the process-wide section instance, so every CSS minifier shares the
        /// same column width and compression type.
        /// </summary>
        private readonly ICssOptions _options = ConfigSectionHandler.Instance.Css;

        /// <summary>
        /// Minifies the content according to the type.
        /// </summary>
        /// <param name="content">The raw content to be minified.</param>
        /// <returns>The minified content.</returns>
        public string Minify(string content)
        {
            // Column width 0 is the default taken from configuration when no value is given.
            return CssCompressor.Compress(content, _options.ColumnWidth, _options.CompressionType);
        }
    }
}
