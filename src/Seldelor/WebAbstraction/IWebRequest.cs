using System;
using System.Collections.Specialized;

namespace Seldelor.WebAbstraction
{
    /// <summary>
    /// Encapsulates <see cref="System.Web.HttpRequest"/> to make it easily testable without
    /// depending on the the mess with internal .net constructors or imitate it by 
    /// leaving an abstract class for DI to enter.
    /// </summary>
    internal interface IWebRequest
    {
        /// <summary>
        /// Get the URL of the page which requests the resource.
        /// </summary>
        Uri Url                                { get; }

        /// <summary>
        /// Flag to indicate if the request is from localhost.
        /// </summary>
        bool IsLocal                           { get; }
        
        /// <summary>
        /// Get application virtual mapping (basically application virtual root).
        /// </summary>
        string ApplicationPath                 { get; }
        
        /// <summary>
        /// Collection of Http Headers and their values.
        /// </summary>
        NameValueCollection Headers            { get; }

        /// <summary>
        /// Maps an absolute virtual path to its physical path on the web server.
        /// </summary>
        /// <param name="path">Path to resolve.</param>
        /// <returns>Real filesystem path.</returns>
        string MapPath(string path);
    }

    /// <summary>
    /// Handles common HTTP request headers.
    /// </summary>
    internal static class WebRequestHeader
    {
        /// <summary>
        /// Header names are matched case-insensitively by NameValueCollection from ASP.NET
        /// requests.
        /// </summary>
        public const string AcceptEncoding  = "Accept-Encoding";
        /// <summary>
        /// Compared as text against the resource date in RFC 1123 form, so the client must echo the
        /// exact date string sent.
        /// </summary>
        public const string IfModifiedSince = "If-Modified-Since";
    }
}
