namespace Seldelor.Resources.Definitions
{
    /// <summary>
    /// Abstract factory to create instances implementing <see cref="IResourceDefinition"/>.
    /// </summary>
    internal interface IResourceDefinitionFactory
    {
        /// <summary>
        /// Create a <see cref="IResourceDefinition"/> object by type and reference name.
        /// </summary>
        /// <param name="type">Type of definition.</param>
        /// <param name="referenceName">Reference name of resources.</param>
        /// <returns>An instance of <see cref="IResourceDefinition"/>.</returns>
        IResourceDefinition Create(ResourceType type, string referenceName);
    }
}
