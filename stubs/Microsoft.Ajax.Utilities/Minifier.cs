// Stand-in for the Microsoft Ajax Minifier, which NuGet does not serve: only the members that
// Seldelor.Minification.MsAjaxMinifier calls, each setting handed on to its NUglify counterpart.
using System;
using NUglify;

namespace Microsoft.Ajax.Utilities
{
    public enum CssColor { Strict, Hex, Major, NoSwap }

    public enum CssComment { Important, None, All, Hacks }

    public enum EvalTreatment { Ignore, MakeImmediateSafe, MakeAllSafe }

    public enum LocalRenaming { KeepAll, KeepLocalizationVars, CrunchAll }

    public enum OutputMode { SingleLine, MultipleLines }

    public class CssSettings
    {
        public CssColor ColorNames { get; set; }
        public CssComment CommentMode { get; set; }
        public bool ExpandOutput { get; set; }
        public int IndentSpaces { get; set; }
        public int Severity { get; set; }
        public bool TermSemicolons { get; set; }
    }

    /// <summary>
    /// Properties left unset keep C# defaults in this stub (false, zero, first enum member), so
    /// MinifyCode is off and LocalRenaming is KeepAll, unlike the Ajax Minifier's CodeSettings,
    /// which starts with MinifyCode on and locals crunched.
    /// </summary>
    public class CodeSettings
    {
        public bool CollapseToLiteral { get; set; }
        public bool CombineDuplicateLiterals { get; set; }
        public EvalTreatment EvalTreatment { get; set; }
        public int IndentSize { get; set; }
        public bool InlineSafeStrings { get; set; }
        public LocalRenaming LocalRenaming { get; set; }
        public bool MacSafariQuirks { get; set; }
        public bool MinifyCode { get; set; }
        public OutputMode OutputMode { get; set; }
        public bool PreserveFunctionNames { get; set; }
        public bool RemoveFunctionExpressionNames { get; set; }
        public bool RemoveUnneededCode { get; set; }
        public bool StripDebugStatements { get; set; }
    }

    public class Minifier
    {
        /// <summary>
        /// Errors that NUglify reports are dropped in this stub, while the Ajax Minifier's Minifier
        /// keeps them for the caller in its ErrorList.
        /// </summary>
        public string MinifyStyleSheet(string source, CssSettings settings)
        {
            return Uglify.Css(source, new NUglify.Css.CssSettings
            {
                ColorNames = Map<NUglify.Css.CssColor>(settings.ColorNames),
                CommentMode = Map<NUglify.Css.CssComment>(settings.CommentMode),
                OutputMode = settings.ExpandOutput ? NUglify.OutputMode.MultipleLines : NUglify.OutputMode.SingleLine,
                Indent = new string(' ', settings.IndentSpaces),
                WarningLevel = settings.Severity,
                TermSemicolons = settings.TermSemicolons
            }).Code;
        }

        /// <summary>
        /// NUglify has no setting of its own for CombineDuplicateLiterals, so it is left out.
        /// </summary>
        public string MinifyJavaScript(string source, CodeSettings settings)
        {
            // MinifyCode comes first: NUglify's setter resets the options below it.
            return Uglify.Js(source, new NUglify.JavaScript.CodeSettings
            {
                MinifyCode = settings.MinifyCode,
                CollapseToLiteral = settings.CollapseToLiteral,
                EvalTreatment = Map<NUglify.JavaScript.EvalTreatment>(settings.EvalTreatment),
                Indent = new string(' ', settings.IndentSize),
                InlineSafeStrings = settings.InlineSafeStrings,
                LocalRenaming = Map<NUglify.JavaScript.LocalRenaming>(settings.LocalRenaming),
                MacSafariQuirks = settings.MacSafariQuirks,
                OutputMode = Map<NUglify.OutputMode>(settings.OutputMode),
                PreserveFunctionNames = settings.PreserveFunctionNames,
                RemoveFunctionExpressionNames = settings.RemoveFunctionExpressionNames,
                RemoveUnneededCode = settings.RemoveUnneededCode,
                StripDebugStatements = settings.StripDebugStatements
            }).Code;
        }

        private static T Map<T>(Enum value)
        {
            return (T)Enum.Parse(typeof(T), value.ToString());
        }
    }
}
