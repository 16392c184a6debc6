/*
 * Serves resources that other code has already placed in the shared cache under the request URL.
 * It never builds anything, so a missing entry yields 404. Found entries get 304 or are sent
 * compressed, and any exception evicts the entry and rethrows.
 */
using Seldelor.Extensions;
using Seldelor.Resources.Compressors;
using Seldelor.WebAbstraction;

namespace Seldelor.Handlers
{
    internal class VirtualResourceHandler
    {
        private readonly ICompressorFactory _compressorFactory;

        public VirtualResourceHandler(ICompressorFactory compressorFactory)
        {
            Verify.NotNull(compressorFactory, "compressorFactory");

            _compressorFactory = compressorFactory;
        }

        public void ProcessRequest(IWebContext context)
        {
            var resourceCache = Extensions.WebContextExtensions.GetResourceCache(context);
            // Plain lookup without a factory: null means nothing has cached this URL.
            var resourceContainer = resourceCache.Get(new Resources.ResourceUrl(context.Request));

            try
            {
                if (resourceContainer == null)
                {
                    context.Response.NotFound();
                }
                else if (ResourceNotModified(context.Request, resourceContainer.Resource))
                {
                    context.Response.NotModified();
                }
                else
                {
                    context.Response.SendResource(resourceContainer.Resource, _compressorFactory.Create(context.Request.Headers[WebRequestHeader.AcceptEncoding] ?? string.Empty));
                }
            }
            catch
            {
                // After eviction, a later request for this URL gets 404 until the entry is cached
                // again.
                resourceCache.Remove(new Resources.ResourceUrl(context.Request));
                throw;
            }
        }

        private static bool ResourceNotModified(IWebRequest request, Resources.IResource resource)
        {
            // Same exact-string If-Modified-Since check as MinificationHandler.
            return string.Compare(request.Headers[WebRequestHeader.IfModifiedSince] ?? string.Empty, resource.LastModified.ToString(DateFormat.RFC1123), System.StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
