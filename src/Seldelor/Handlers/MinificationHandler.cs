/*
 * Serves one request for a resource. When the mode is Off, or RemoteOnly and the request is local,
 * it loads the raw file through a loader on every request. Otherwise it takes a built resource
 * from the shared cache and builds it on a miss. Either way it answers 304 or sends the bytes with
 * a compressor picked from Accept-Encoding. On any exception it evicts the request's cache entry
 * and rethrows.
 */
using Seldelor.Config;
using Seldelor.Extensions;
using Seldelor.Resources;
using Seldelor.Resources.Compressors;
using Seldelor.Resources.Loaders;
using Seldelor.WebAbstraction;

namespace Seldelor.Handlers
{
    /// <summary>
    /// Handles minified resources
    /// </summary>
    internal class MinificationHandler
    {
        private readonly IResourceLoaderFactory _loaderFactory;
        private readonly ICompressorFactory _compressorFactory;
        private readonly ConfigMode _mode;

        /// <summary>
        /// The public constructor uses the default loader factory; the internal overload lets tests
        /// inject one.
        /// </summary>
        public MinificationHandler(ConfigMode mode, ICompressorFactory compressorFactory) : this(mode, compressorFactory, new ResourceLoaderFactory())
        {
        }

        internal MinificationHandler(ConfigMode mode, ICompressorFactory compressorFactory, IResourceLoaderFactory loaderFactory)
        {
            Verify.NotNull(compressorFactory, "compressorFactory");
            Verify.NotNull(loaderFactory,     "loaderFactory");

            _compressorFactory = compressorFactory;
            _loaderFactory     = loaderFactory;

            _mode = mode;
        }

        public void ProcessRequest(IWebContext context, ResourceType resourceType)
        {
            // Fetched before the try so that the catch block can evict from it.
            var resourceCache = Extensions.WebContextExtensions.GetResourceCache(context);

            try
            {
                // Example: with RemoteOnly, a local request takes the debug path and the same
                // request from a remote client uses the cache; On always uses the cache.
                var resource = _mode == ConfigMode.Off || (_mode == ConfigMode.RemoteOnly && context.Request.IsLocal) ? 
                    GetDebugResource(context, resourceType) 
                    : GetCachedResource(context, resourceType, resourceCache);

                if (ResourceNotModified(context.Request, resource))
                {
                    context.Response.NotModified();
                }
                else 
                {
                    // A missing header becomes an empty string, so the factory never receives
                    // null.
                    context.Response.SendResource(resource, _compressorFactory.Create(context.Request.Headers[WebRequestHeader.AcceptEncoding] ?? string.Empty));
                }
            }
            catch
            {
                // Remove resource from cache on minification errors, for example when the resource is 
                // missing on the server, to allow a fix by writing the resource subsequently
                resourceCache.Remove(new ResourceUrl(context.Request));
                throw;
            }
        }

        private IResource GetDebugResource(IWebContext context, ResourceType resourceType)
        {
            IWebRequest request          = context.Request;
            IResourceUrl resourceUrl     = new ResourceUrl(request, request.Url);
            ResourceData resourceData    = _loaderFactory.Create(resourceUrl).LoadData();
            
            return new Resource() {
                Type = resourceType, 
                Bytes = resourceData.Bytes, 
                LastModified = resourceData.LastModified, 
                Encoding = resourceData.Encoding, 
                Compressable = true
            };
        }

        private static IResource GetCachedResource(IWebContext context, ResourceType resourceType, IResourceCache resourceCache)
        {
            IWebRequest request          = context.Request;
            IResourceUrl resourceUrl     = new ResourceUrl(request, request.Url);
            var resourceBuilderFactory   = Extensions.WebContextExtensions.GetResourceBuilderFactory(context);
            // The builder runs only on a cache miss, and the entry is tied to the physical file so
            // that edits to it invalidate the entry.
            return resourceCache.GetOrCreateWithFileDependency(new Resources.ResourceUrl(request), () => resourceBuilderFactory.Create(resourceType, resourceUrl).Build(), resourceUrl.PhysicalPath).Resource;
        }

        private static bool ResourceNotModified(IWebRequest request, IResource resource)
        {
            // Exact full-string match, ignoring case, against the RFC1123 form. A missing header
            // becomes empty and never matches, so the resource is sent.
            return string.Compare(request.Headers[WebRequestHeader.IfModifiedSince] ?? string.Empty, resource.LastModified.ToString(DateFormat.RFC1123), System.StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
