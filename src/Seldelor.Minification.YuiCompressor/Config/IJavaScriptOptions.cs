/*
 * Read-only JavaScript compressor settings. Encoding and culture come as resolved framework
 * objects rather than names, so each implementation must turn the configured strings into these
 * objects.
 */
using System.Globalization;
using System.Text;

namespace Seldelor.Minification.YuiCompressor.Config
{
    internal interface IJavaScriptOptions
    {
        bool VerboseLogging { get; }
        bool ObfuscateJavascript { get; }
        bool PreserveAllSemicolons { get; }
        bool DisableOptimizations { get; }
        int LineBreakPosition { get; }
        Encoding Encoding { get; }
        CultureInfo ThreadCulture { get; }
        bool IgnoreEval { get; }
    }
}
