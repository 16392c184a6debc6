namespace Seldelor.Resources.Minifiers
{
    /// <summary>
    /// Creates the resource specific minifier.
    /// </summary>
    internal interface IMinifierFactory
    {
        /// <summary>
        /// Get a resource specific minifier.
        /// </summary>
        /// <param name="resourceType">Type of the resource.</param>
        /// <returns>An implementation of <see cref="IMinifier"/> on success, null if the given resource type is not supported.</returns>
        IMinifier Create(ResourceType resourceType);
    }
}
