using System.Drawing;

namespace Seldelor.Resources
{
    /// <summary>
    /// Image web resource.
    /// </summary>
    internal interface IImageResource : IResource, IResourceData
    {
        /// <summary>
        /// Dimensions of the image.
        /// </summary>
        Size Size { get; }
    }
}
