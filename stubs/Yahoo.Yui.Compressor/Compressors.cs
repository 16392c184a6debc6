// Stand-in for the YUI Compressor for .NET, which NuGet does not serve: only the members that
// Seldelor.Minification.YuiCompressor calls, each option handed on to NUglify, which does the work.
using System.Globalization;
using System.Text;
using System.Threading;
using NUglify;
using NUglify.Css;
using NUglify.JavaScript;

namespace Yahoo.Yui.Compressor
{
    public enum CssCompressionType
    {
        StockYuiCompressor
    }

    public static class CssCompressor
    {
        /// <summary>
        /// A column width above zero breaks the output into lines of about that length.
        /// </summary>
        public static string Compress(string css, int columnWidth, CssCompressionType compressionType)
        {
            var settings = new CssSettings();
            if (columnWidth > 0)
                settings.LineBreakThreshold = columnWidth;

            return Uglify.Css(css, settings).Code;
        }
    }

    public static class JavaScriptCompressor
    {
        /// <summary>
        /// Obfuscation renames locals; the culture is the thread's while compressing; verbose
        /// logging traces what the minifier reported; the output is a string, so the encoding
        /// only names what the caller will write it in.
        /// </summary>
        public static string Compress(string javaScript, bool isVerboseLogging, bool isObfuscateJavascript, bool preserveAllSemicolons,
            bool disableOptimizations, int lineBreakPosition, Encoding encoding, CultureInfo threadCulture, bool isEvalIgnored)
        {
            var settings = new CodeSettings
            {
                LocalRenaming = isObfuscateJavascript ? LocalRenaming.CrunchAll : LocalRenaming.KeepAll,
                TermSemicolons = preserveAllSemicolons,
                CollapseToLiteral = !disableOptimizations,
                RemoveUnneededCode = !disableOptimizations,
                EvalTreatment = isEvalIgnored ? EvalTreatment.Ignore : EvalTreatment.MakeImmediateSafe
            };
            if (lineBreakPosition >= 0)
                settings.LineBreakThreshold = lineBreakPosition;

            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = threadCulture;
                var result = Uglify.Js(javaScript, settings);
                if (isVerboseLogging)
                    result.Errors.ForEach(error => System.Diagnostics.Trace.WriteLine(error.ToString()));

                return result.Code;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
