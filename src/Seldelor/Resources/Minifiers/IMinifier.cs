namespace Seldelor.Resources.Minifiers
{
    /// <summary>
    /// Optimizes a input string by abbreviating names, removing redundant rule declarations and 
    /// reordering statements to minimize code size.
    /// </summary>
    public interface IMinifier : Minification.IResourceMinifier
    {
        /// <summary>
        /// Minify the input using the rule set specified in the constructor.
        /// </summary>
        /// <param name="content">Input text.</param>
        /// <returns>Optimized text.</returns>
        string Minify(string content);
    }
}
