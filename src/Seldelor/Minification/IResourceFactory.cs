/*
 * Builds a resource from a URL, running its content through the given minifier.
 */
using System;

namespace Seldelor.Minification
{
	internal interface IResourceFactory
	{
		IResource CreateFromUrl(Uri url, IResourceMinifier minifier);
	}
}
