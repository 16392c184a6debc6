/*
 * Groups the CSS and JavaScript option sets read from one configuration section.
 */
namespace Seldelor.Minification.YuiCompressor.Config
{
    internal interface IConfigSectionHandler
    {
        ICssOptions Css { get; }
        IJavaScriptOptions JavaScript { get; }
    }
}
