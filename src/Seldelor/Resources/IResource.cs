namespace Seldelor.Resources
{
    /// <summary>
    /// Typed web resource.
    /// </summary>
    internal interface IResource : IResourceData
    {
        /// <summary>
        /// Flag to indicate if the resource may be compressed.
        /// </summary>
        bool Compressable { get; }

        /// <summary>
        /// Type of the resource.
        /// </summary>
        ResourceType Type { get; }

        /// <summary>
        /// Get the content type of the resource.
        /// </summary>
        string GetContentType();
    }
}
