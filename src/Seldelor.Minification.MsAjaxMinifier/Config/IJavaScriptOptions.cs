/*
 * Read-only JavaScript minification options, filled from the config section's javascript element.
 * MsAjaxJavaScriptMinifier copies each of these thirteen properties into a CodeSettings object in
 * its constructor.
 */
using Microsoft.Ajax.Utilities;

namespace Seldelor.Minification.MsAjaxMinifier.Config
{
    internal interface IJavaScriptOptions
    {
        bool CollapseToLiteral { get; }

        bool CombineDuplicateLiterals { get; }

        EvalTreatment EvalTreatment { get; }

        int IndentSize { get; }

        bool InlineSafeStrings { get; }

        LocalRenaming LocalRenaming { get; }

        bool MacSafariQuirks { get; }

        bool MinifyCode { get; }

        OutputMode OutputMode { get; }

        bool PreserveFunctionNames { get; }

        bool RemoveFunctionExpressionNames { get; }

        bool RemoveUnneededCode { get; }

        bool StripDebugStatements { get; }
    }
}
