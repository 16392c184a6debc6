/*
 * Identity minifier: returns content unchanged; the resource cache uses it wherever minification
 * is skipped.
 */
namespace Seldelor.Minification
{
    internal class DefaultMinifier : IResourceMinifier
    {
        public string Minify(string content)
        {
            return content;
        }
    }
}
