using System;

namespace Seldelor.Resources
{
    /// <summary>
    /// Represents a valid local or remote url to a web resource.
    /// </summary>
    internal interface IResourceUrl
    {
        /// <summary>
        /// Flag to indicate if the url references a local resource file on the application server.
        /// </summary>
        bool IsLocal { get; }

        /// <summary>
        /// Virtual path of the resource.
        /// </summary>
        string VirtualPath { get; }

        /// <summary>
        /// Physical path (url mapped to absolute filesystem path) for local resources.
        /// </summary>
        string PhysicalPath { get; }

        /// <summary>
        /// Resource url as absolute uri.
        /// </summary>
        Uri ToUri();
    }
}
