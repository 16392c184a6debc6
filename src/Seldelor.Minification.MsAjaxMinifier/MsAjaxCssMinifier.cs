/*
 * Adapts the Ajax Minifier's stylesheet minification to IMinifier, using options read from
 * configuration.
 */
using Microsoft.Ajax.Utilities;
using Seldelor.Minification.MsAjaxMinifier.Config;
using Seldelor.Resources.Minifiers;

namespace Seldelor.Minification.MsAjaxMinifier
{
    public class MsAjaxCssMinifier : IMinifier
    {
        private readonly Minifier _minifier;
        private readonly CssSettings _settings;

        /// <summary>
        /// Options are copied once here. Because Instance is itself loaded only once, edits to the
        /// config file after startup reach no minifier.
        /// </summary>
        public MsAjaxCssMinifier()
        {
            var options = ConfigSectionHandler.Instance.Css;
            _minifier = new Minifier();
            _settings = new CssSettings
            {
                ColorNames = options.ColorNames,
                CommentMode = options.CommentMode,
                ExpandOutput = options.ExpandOutput,
                IndentSpaces = options.IndentSpaces,
                Severity = options.Severity,
                TermSemicolons = options.TermSemicolons,
            };
        }

        /// <summary>
        /// Every call shares the same Minifier and CssSettings objects.
        /// </summary>
        public string Minify(string content)
        {
            return _minifier.MinifyStyleSheet(content, _settings);
        }
    }
}
