/*
 * Read-only CSS minification options, filled from the config section and copied into CssSettings
 * by MsAjaxCssMinifier.
 */
using Microsoft.Ajax.Utilities;

namespace Seldelor.Minification.MsAjaxMinifier.Config
{
    internal interface ICssOptions
    {
        CssColor ColorNames { get; }

        CssComment CommentMode { get; }

        bool ExpandOutput { get; }

        int IndentSpaces { get; }

        int Severity { get; }

        bool TermSemicolons { get; }
    }
}
