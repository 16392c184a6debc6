using System;
using System.Web.Caching;
using Seldelor.Resources;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// <see cref="IWebCache"/> implementation for Web Cache.
    /// </summary>
    internal class WebCache : IWebCache
    {
        private readonly System.Web.Caching.Cache _cache;
        /// <summary>
        /// Every add uses a sliding 60 minute expiry with no absolute expiry: entries read at least
        /// hourly stay cached indefinitely.
        /// </summary>
        private readonly TimeSpan _slidingExpiration  = TimeSpan.FromMinutes(60);
        private readonly string[] NoFileDependency = new string[0];

        /// <summary>
        /// Create an instance with an already created <see cref="System.Web.Caching.Cache"/> object.
        /// </summary>
        public WebCache(System.Web.Caching.Cache cache)
        {
            Verify.NotNull(cache, "cache");
            _cache = cache;
        }

        /// <summary>
        /// Get the resource by key.
        /// </summary>
        /// <param name="key">Key of cached item.</param>
        /// <returns>Cached item or null if no value was found for that key.</returns>
        public IResourceContainer Get(string key)
        {
            return _cache.Get(key) as IResourceContainer;
        }

        /// <summary>
        /// Adds <see cref="IResourceContainer"/> to cache. Invalidates the cache value if it didn't get accessed for 60 minutes.
        /// </summary>
        /// <param name="key">Key of the cache value.</param>
        /// <param name="value">Cache value.</param>
        public void AddWithNoDependency(string key, IResourceContainer value)
        {
            Verify.NotWhiteSpace(key, "key");
            Verify.NotNull(value,     "value");

            // Cache.Add does not replace an existing key, so a concurrent second add leaves the
            // first entry in place.
            _cache.Add(key, value, null, Cache.NoAbsoluteExpiration, _slidingExpiration, CacheItemPriority.Normal, OnCachedItemRemoved);
        }

        /// <summary>
        /// Adds <see cref="IResourceContainer"/> to cache. Invalidates the cache value if it didn't get accessed for 60 minutes
        /// or the depend file changes.
        /// </summary>
        /// <param name="key">Key of the cache value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="filename">Name of the file this resource depends on.</param>
        public void AddWithFileDependency(string key, IResourceContainer value, string filename)
        {
            Verify.NotWhiteSpace(filename, "filename");
            Verify.NotWhiteSpace(key,      "key");
            Verify.NotNull(value,          "value");

            // The file dependency also evicts the entry when the file changes or is removed.
            _cache.Add(key, value, new CacheDependency(filename), Cache.NoAbsoluteExpiration, _slidingExpiration, CacheItemPriority.Normal, OnCachedItemRemoved);
        }

        /// <summary>
        /// Adds <see cref="IResourceContainer"/> to cache. Invalidates the cache value if it didn't get accessed for 60 minutes
        /// or any depending file changes.
        /// </summary>
        /// <param name="key">Key of the cache value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="filenames">Name of the files the resource depends on.</param>
        public void AddWithFileDependencies(string key, IResourceContainer value, string[] filenames)
        {
            Verify.NotNull(filenames, "filenames");
            Verify.NotWhiteSpace(key, "key");
            Verify.NotNull(value,     "value");

            _cache.Add(key, value, new CacheDependency(filenames), Cache.NoAbsoluteExpiration, _slidingExpiration, CacheItemPriority.Normal, OnCachedItemRemoved);
        }

        /// <summary>
        /// Adds <see cref="IResourceContainer"/> to cache. Invalidates the cache value if it didn't get accessed for 60 minutes
        /// or any depending cache key gets invalidated.
        /// </summary>
        /// <param name="key">Key of the cache value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="cacheKeys">Keys of cached subresources this resources depend on.</param>
        public void AddWithCacheDependencies(string key, IResourceContainer value, string[] cacheKeys)
        {
            Verify.NotNull(cacheKeys, "cacheKeys");
            Verify.NotWhiteSpace(key, "key");
            Verify.NotNull(value,     "value");

            // An empty file list is passed so that only the listed cache keys drive invalidation;
            // removing any of them evicts this entry.
            _cache.Add(key, value, new CacheDependency(NoFileDependency, cacheKeys), Cache.NoAbsoluteExpiration, _slidingExpiration, CacheItemPriority.Normal, OnCachedItemRemoved);
        }

        /// <summary>
        /// Removes the value from cache.
        /// </summary>
        /// <param name="key">Key of cached item.</param>
        public void Remove(string key)
        {
            _cache.Remove(key);
        }

        /// <summary>
        /// Runs on every removal reason, including expiry, explicit removal and dependency change.
        /// </summary>
        private void OnCachedItemRemoved(string key, object value, CacheItemRemovedReason reason)
        {
            // Dispose cached value to free contained resources
            IDisposable disposable = value as IDisposable;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }
}
