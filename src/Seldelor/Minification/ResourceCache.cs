/*
 * Caches loaded resources by lowercased URL path and locks the dictionary for each lookup. When a
 * cached path is requested again, the resource is asked whether its file's timestamp moved and is
 * reloaded if so. The configured minifier is used unless the filter excludes the URL, in which
 * case content passes through unchanged. Physical lookups skip both the cache and minification and
 * load from disk each time.
 */
using System;
using System.Collections.Generic;
using Seldelor.Config;

namespace Seldelor.Minification
{
    internal class ResourceCache : IResourceCache
    {
        private readonly IDictionary<string, IResource> _cache = new Dictionary<string, IResource>();

        private readonly IResourceMinifier _compressionMinifier;
        private readonly IResourceMinifier _passthroughMinifier = new DefaultMinifier();
        private readonly IResourceFactory _resourceFactory;
        private readonly UrlFilter _minificationFilter;

        public ResourceCache(IResourceFactory resourceFactory, IResourceMinifier resourceMinifier, UrlFilter minificationFilter)
        {
            Verify.NotNull(resourceFactory, "resourceFactory");
            Verify.NotNull(resourceMinifier, "resourceMinifier");
            Verify.NotNull(minificationFilter, "minificationFilter");

            _resourceFactory = resourceFactory;
            _compressionMinifier = resourceMinifier;
            _minificationFilter = minificationFilter;
        }

        public IResource GetPhysicalResource(Uri url)
        {
            Verify.NotNull(url, "url");

            return _resourceFactory.CreateFromUrl(url, _passthroughMinifier);
        }

        public IResource GetCachedResource(Uri url)
        {
            Verify.NotNull(url, "url");

            lock (_cache)
            {
                var minifier = _minificationFilter.Excludes(url) ? _passthroughMinifier : _compressionMinifier;

                // Lowercasing means /Site.css and /site.css share one entry, loaded from whichever
                // URL came first.
                var key = url.AbsolutePath.ToLowerInvariant();

                IResource cachedResource;

                // If the factory throws, nothing is stored and the next request tries again;
                // entries are never evicted.
                if (!_cache.TryGetValue(key, out cachedResource))
                    _cache.Add(key, cachedResource = _resourceFactory.CreateFromUrl(url, minifier));

                else if (cachedResource.ContentHasChanged())
                    _cache[key] = cachedResource = _resourceFactory.CreateFromUrl(url, minifier);

                return cachedResource;
            }
        }
    }
}
