/*
 * Minification settings split into separate CSS and JavaScript options.
 */
namespace Seldelor.Config
{
	internal interface IMinificationOptions
	{
		IMinificationConfig Css { get; }
		IMinificationConfig JavaScript { get; }
	}
}
