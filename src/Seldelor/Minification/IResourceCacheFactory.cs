/*
 * Builds a resource cache from a resource factory, a minifier and a filter choosing which URLs
 * skip minification.
 */
namespace Seldelor.Minification
{
	internal interface IResourceCacheFactory
	{
		IResourceCache Create(IResourceFactory resourceFactory, IResourceMinifier resourceMinifier, UrlFilter minificationFilter);
	}
}
