using System;
using System.Text;

namespace Seldelor.Resources
{
    /// <summary>
    /// Binary representation of a web resource.
    /// </summary>
    internal interface IResourceData
    {
        /// <summary>
        /// Last modification date of the resource with GMT offset (in UTC).
        /// </summary>
        DateTime LastModified { get; }

        /// <summary>
        /// Gets encoding of <see cref="ResourceData.Bytes"/>.
        /// </summary>
        Encoding Encoding { get; }

        /// <summary>
        /// Serialised resource.
        /// </summary>
        byte[] Bytes { get; }
    }
}
