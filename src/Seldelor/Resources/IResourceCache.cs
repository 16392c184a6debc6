using System;
using System.Collections.Generic;

namespace Seldelor.Resources
{
    /// <summary>
    /// Optimized threadsafe cache to use instead of <see cref="System.Web.Caching.Cache"/>. 
    /// </summary>
    internal interface IResourceCache
    {
        /// <summary>
        /// Get the resource for a resource url.
        /// </summary>
        /// <param name="url">Resource url</param>
        /// <returns>Container wrapping an <see cref="IResource"/> object.</returns>
        IResourceContainer Get(IResourceUrl url);

        /// <summary>
        /// Get <see cref="IResourceContainer"/> by index or provides cache miss support by a factory function.
        /// </summary>
        /// <param name="url">key to access desired <see cref="IResourceContainer"/></param>
        /// <param name="factory">Factory function to provider cache miss support for an <see cref="IResourceContainer"/>.</param>
        /// <returns>Cached <see cref="IResourceContainer"/>.</returns>
        IResourceContainer GetOrCreateWithNoDependency(IResourceUrl url, Func<IResourceContainer> factory);

        /// <summary>
        /// Get <see cref="IResourceContainer"/> by index or provides cache miss support by a factory function.
        /// </summary>
        /// <param name="url">key to access desired <see cref="IResourceContainer"/></param>
        /// <param name="factory">Factory function to provider cache miss support for an <see cref="IResourceContainer"/>.</param>
        /// <param name="filename">Name of the file this resource depends on.</param>
        /// <returns>Cached <see cref="IResourceContainer"/>.</returns>
        IResourceContainer GetOrCreateWithFileDependency(IResourceUrl url, Func<IResourceContainer> factory, string filename);

        /// <summary>
        /// Get <see cref="IResourceContainer"/> by index or provides cache miss support by a factory function.
        /// </summary>
        /// <param name="url">key to access desired <see cref="IResourceContainer"/></param>
        /// <param name="factory">Factory function to provider cache miss support for an <see cref="IResourceContainer"/>.</param>
        /// <param name="resourceDependencies">Name of the resources this resource depends on.</param>
        /// <returns>Cached <see cref="IResourceContainer"/>.</returns>
        IResourceContainer GetOrCreateWithResourceDependencies(IResourceUrl url, Func<IResourceContainer> factory, IEnumerable<IResourceContainer> resourceDependencies);

        /// <summary>
        /// Remove cached <see cref="IResourceContainer"/> from cache.
        /// </summary>
        /// <param name="url">Url of the resource to remove.</param>
        void Remove(IResourceUrl url);
    }
}
