using System.Web.Caching;
using Seldelor.Resources;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// Abstracts <see cref="System.Web.Caching.Cache"/> into a testable and dependency free cache implementation.
    /// </summary>
    internal interface IWebCache
    {
        /// <summary>
        /// Store a value of <see cref="IResourceContainer"/> to cache mapped by key.
        /// </summary>
        /// <param name="key">Key of the cached value.</param>
        /// <param name="value">Cache value.</param>
        void AddWithNoDependency(string key, IResourceContainer value);

        /// <summary>
        /// Same a <see cref="AddWithNoDependency"/> except the value is invalidated when the file 
        /// with the specified filename changes.
        /// </summary>
        /// <param name="key">Key of the cached value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="filename">Name of the file the cached value depends on.</param>
        void AddWithFileDependency(string key, IResourceContainer value, string filename);
        
        /// <summary>
        /// Same a <see cref="AddWithNoDependency"/> except the value is invalidated when one of the files 
        /// with the specified filenames change.
        /// </summary>
        /// <param name="key">Key of the cached value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="filenames">Array of file names the cached value depends on.</param>
        void AddWithFileDependencies(string key, IResourceContainer value, string[] filenames);

        /// <summary>
        /// Same a <see cref="AddWithNoDependency"/> except the value is invalidated when the cached value
        /// with the specified key gets invalidated.
        /// </summary>
        /// <param name="key">Key of the cached value.</param>
        /// <param name="value">Cache value.</param>
        /// <param name="cacheKeys">Array of cache keys cached values depend on.</param>
        void AddWithCacheDependencies(string key, IResourceContainer value, string[] cacheKeys);

        /// <summary>
        /// Get the cached value by using its identifier.
        /// </summary>
        /// <param name="key">Get the cached value by key.</param>
        /// <returns>Cached value or null if the value is not cached.</returns>
        IResourceContainer Get(string key);
        
        /// <summary>
        /// Remove cached value by key from cache.
        /// </summary>
        /// <param name="key">Key of cached item to remove.</param>
        void Remove(string key);
    }
}
