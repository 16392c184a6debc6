using Seldelor.Minification.YuiCompressor.Config;
using Seldelor.Resources.Minifiers;
using Yahoo.Yui.Compressor;

namespace Seldelor.Minification.YuiCompressor
{
    /// <summary>
    /// Minifies any given javascript content using the stock YUI Javascript compressor.
    /// </summary>
    public class YuiCompressorJavaScriptMinifier : IMinifier
    {
        /// <summary>
        /// Options are read once per minifier instance from the shared config section, so
        /// configuration changes only reach minifiers created afterwards.
        /// </summary>
        private readonly IJavaScriptOptions _options = ConfigSectionHandler.Instance.JavaScript;

        /// <summary>
        /// Minifies the content according to the type.
        /// </summary>
        /// <param name="content">The raw content to be minified.</param>
        /// <returns>The minified content.</returns>
        public string Minify(string content)
        {
            // The arguments are positional, so their order must match the compressor's parameter
            // list; reordering them silently swaps booleans.
            return JavaScriptCompressor.Compress(content, _options.VerboseLogging, _options.ObfuscateJavascript, _options.PreserveAllSemicolons, 
                _options.DisableOptimizations, _options.LineBreakPosition, _options.Encoding, _options.ThreadCulture, _options.IgnoreEval);
        }
    }
}
