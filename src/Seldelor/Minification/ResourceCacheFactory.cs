/*
 * One shared factory, reachable only through Instance; each Create call returns a new, independent
 * ResourceCache with its own dictionary.
 */
namespace Seldelor.Minification
{
	internal class ResourceCacheFactory : IResourceCacheFactory
	{
		public static readonly IResourceCacheFactory Instance = new ResourceCacheFactory();

		private ResourceCacheFactory() { }

		public IResourceCache Create(IResourceFactory resourceFactory, IResourceMinifier resourceMinifier, UrlFilter minificationFilter)
		{
			return new ResourceCache(resourceFactory, resourceMinifier, minificationFilter);
		}
	}
}
