using System;
using Seldelor.WebAbstraction;

namespace Seldelor.Resources
{
    /// <summary>
    /// Extedns an uri with access to the original non-absolute value and access 
    /// to an associated physical path for local resources.
    /// </summary>
    internal class ResourceUrl : IResourceUrl
    {
        private readonly Uri _virtualUrl;
        private readonly string _virtualPath;
        private readonly string _physicalPath;
        private readonly bool _isLocalResource;

        /// <summary>
        /// Flag to indicate if the URL reference a resource on the local host.
        /// </summary>
        public bool IsLocal { get { return _isLocalResource; } }

        /// <summary>
        /// Get the virtual path of the resource.
        /// </summary>
        public string VirtualPath { get { return _virtualPath; } }

        /// <summary>
        /// Get the physical path the resource is mapped to by the virtual url.
        /// </summary>
        public string PhysicalPath { get { return _physicalPath; } }

        /// <summary>
        /// Create an instance by a <see cref="IWebRequest"/> object and a url evaluated 
        /// relatively to the request url.
        /// </summary>
        public ResourceUrl(IWebRequest request) : this(request, request.Url) {}

        /// <summary>
        /// Create an instance by a <see cref="IWebRequest"/> object and a url evaluated 
        /// relatively to the request url.
        /// </summary>
        public ResourceUrl(IWebRequest request, string resourceUrl) : this(request, new Uri(resourceUrl, UriKind.RelativeOrAbsolute)) {}

        /// <summary>
        /// Create an instance by a <see cref="IWebRequest"/> object and a url evaluated 
        /// relatively to the request url.
        /// </summary>
        public ResourceUrl(IWebRequest request, Uri resourceUrl)
        {
            Verify.NotNull(request, "request");
            Verify.NotNull(resourceUrl, "resourceUrl");

            // Relative urls are resolved against the request url; an absolute url replaces it. For
            // example "a.css" requested from /app/page.aspx becomes /app/a.css.
            _virtualUrl     = new Uri(request.Url, resourceUrl);
            _virtualPath    = GetVirtualPath(request.Url, resourceUrl, _virtualUrl);
            // The application path is matched as a whole folder: with application path "/app",
            // "/app/x.css" is local and "/application/x.css" is not.
            _isLocalResource = _virtualPath.StartsWith(request.ApplicationPath.TrimEnd('/') + "/");

            // Only local urls get a physical path; remote ones keep null.
            _physicalPath   = _isLocalResource ? request.MapPath(_virtualUrl.AbsolutePath) : null;
        }

        private string GetVirtualPath(Uri baseUrl, Uri resourceUrl, Uri virtualUrl)
        {
            // Urls on another authority keep the full absolute uri so they stay distinct from
            // local paths; same-authority urls reduce to path and query.
            if (resourceUrl.IsAbsoluteUri && string.Compare(baseUrl.GetLeftPart(UriPartial.Authority), resourceUrl.GetLeftPart(UriPartial.Authority), System.StringComparison.OrdinalIgnoreCase) != 0)
            {
                return virtualUrl.AbsoluteUri;
            }

            // The query string stays part of the path, so urls differing only in query are
            // distinct.
            return virtualUrl.PathAndQuery;
        }

        /// <summary>
        /// Get absolute uri.
        /// </summary>
        public Uri ToUri()
        {
            return _virtualUrl;
        }

        public override string ToString()
        {
            return VirtualPath;
        }
    }
}
