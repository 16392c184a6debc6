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
        /// Options are copied once into CodeSettings, so every call on this instance shares them.
        /// With no section configured, these are the element defaults, for example CrunchAll
        /// renaming and SingleLine output.
        /// </summary>
        public MsAjaxJavaScriptMinifier()
        {
            var configSection = ConfigSectionHandler.Instance.JavaScript;
            _minifier = new Minifier();
            _settings = new CodeSettings
            {
                CollapseToLiteral = configSection.CollapseToLiteral,
                CombineDuplicateLiterals = configSection.CombineDuplicateLiterals,
                EvalTreatment = configSection.EvalTreatment,
                IndentSize = configSection.IndentSize,
                InlineSafeStrings = configSection.InlineSafeStrings,
                LocalRenaming = configSection.LocalRenaming,
                MacSafariQuirks = configSection.MacSafariQuirks,
                MinifyCode = configSection.MinifyCode,
                OutputMode = configSection.OutputMode,
                PreserveFunctionNames = configSection.PreserveFunctionNames,
                RemoveFunctionExpressionNames = configSection.RemoveFunctionExpressionNames,
                RemoveUnneededCode = configSection.RemoveUnneededCode,
                StripDebugStatements = configSection.StripDebugStatements,
            };
        }

        /// <summary>
        /// Content goes to AjaxMin as given, and the same Minifier and CodeSettings serve every
        /// call on this instance.
        /// </summary>
        public string Minify(string content)
        {
            var result = _minifier.MinifyJavaScript(content, _settings);
            return result;
        }
    }
}
