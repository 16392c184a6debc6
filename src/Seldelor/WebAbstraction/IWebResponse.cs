using System.IO;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// Encapsulates <see cref="System.Web.HttpResponse"/> to make it easily testable without
    /// depending on the the mess with internal .net constructors.
    /// </summary>
    internal interface IWebResponse
    {
        /// <summary>
        /// Send a 404: File not found response.
        /// </summary>
        void NotFound();

        /// <summary>
        /// Send a 304: Not Modified response.
        /// </summary>
        void NotModified();

        /// <summary>
        /// Send the resource.
        /// </summary>
        /// <param name="resource">Resource contents.</param>
        void SendResource(Resources.IResource resource, Resources.Compressors.ICompressor compressor);

        /// <summary>
        /// Send a minified file with its content type.
        /// </summary>
        void SendResource(Minification.IResource resource, string contentType);

        /// <summary>
        /// Add a header to the response.
        /// </summary>
        void AppendHeader(string name, string value);

        /// <summary>
        /// Stream the response body is written through.
        /// </summary>
        Stream Filter { get; set; }
    }

    /// <summary>
    /// Handles common HTTP response headers.
    /// </summary>
    internal static class WebResponseHeader
    {
        /// <summary>
        /// Header names for responses whose body depends on the request's accepted encoding.
        /// </summary>
        public const string Vary = "Vary";
        public const string ContentEncoding = "Content-Encoding";
    }
}
