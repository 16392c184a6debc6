/*
 * Adapts the Ajax Minifier's JavaScript minification to IMinifier, with CodeSettings built once
 * from the javascript element of the configuration section.
 */
using Microsoft.Ajax.Utilities;
using Seldelor.Minification.MsAjaxMinifier.Config;
using Seldelor.Resources.Minifiers;

namespace Seldelor.Minification.MsAjaxMinifier
{
    public class MsAjaxJavaScriptMinifier : IMinifier
    {
        private readonly Minifier _minifier;
        private readonly CodeSettings _settings;
        
        /// <summary>
        /// Copies all thirteen options from configuration into a single CodeSettings. An option
        /// missing from the file arrives here as its declared default, for example IndentSize 4 and
        /// OutputMode SingleLine.
        /// </summary>
        public MsAjaxJavaScriptMinifier()
        {
            var options = ConfigSectionHandler.Instance.JavaScript;
            _minifier = new Minifier();
            _settings = new CodeSettings
            {
                CollapseToLiteral = options.CollapseToLiteral,
                CombineDuplicateLiterals = options.CombineDuplicateLiterals,
                EvalTreatment = options.EvalTreatment,
                IndentSize = options.IndentSize,
                InlineSafeStrings = options.InlineSafeStrings,
                LocalRenaming = options.LocalRenaming,
                MacSafariQuirks = options.MacSafariQuirks,
                MinifyCode = options.MinifyCode,
                OutputMode = options.OutputMode,
                PreserveFunctionNames = options.PreserveFunctionNames,
                RemoveFunctionExpressionNames = options.RemoveFunctionExpressionNames,
                RemoveUnneededCode = options.RemoveUnneededCode,
                StripDebugStatements = options.StripDebugStatements,
            };
        }

        /// <summary>
        /// Each call reuses the Minifier and CodeSettings built in the constructor, so every call
        /// on one instance minifies with the same settings.
        /// </summary>
        public string Minify(string content)
        {
            return _minifier.MinifyJavaScript(content, _settings);
        }
    }
}
