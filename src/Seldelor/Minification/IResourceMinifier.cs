/*
 * Public minifier contract mapping resource text to its minified form.
 */
namespace Seldelor.Minification
{
	public interface IResourceMinifier
	{
		string Minify(string content);
	}
}
