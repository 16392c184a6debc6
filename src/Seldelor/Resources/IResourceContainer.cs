using System.Collections.Generic;
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources
{
    /// <summary>
    /// Container wrapping a typed resource and its url.
    /// </summary>
    internal interface IResourceContainer
    {
        /// <summary>
        /// Type of the wrapped resource.
        /// </summary>
        ResourceType ResourceType { get; }

        /// <summary>
        /// The wrapped resource.
        /// </summary>
        IResource Resource { get; }

        /// <summary>
        /// Url of the wrapped resource.
        /// </summary>
        IResourceUrl ResourceUrl { get; }
    }

    /// <summary>
    /// Resource container for an <see cref="IResourceContext"/> instance in a <see cref="System.Web.Page.Context"/> object.
    /// </summary>
    internal interface IResourceContext
    {
        /// <summary>
        /// Get all resource definitions associated with the resource context.
        /// </summary>
        IEnumerable<IResourceDefinition> Definitions { get; }

        /// <summary>
        /// Get a <see cref="IResourceDefinition"/> object by a reference name from this <see cref="IResourceContext"/> object.
        /// </summary>
        /// <param name="referenceName">Reference name of resource.</param>
        /// <returns>A matching <see cref="IResourceDefinition"/>.</returns>
        IResourceDefinition GetDefinition(string referenceName);

        /// <summary>
        /// Create a <see cref="IResourceDefinition"/> with the name set to <paramref name="referenceName"/>, pass the <paramref name="resources"/>
        /// to its reference list and combining into a virtual resource.
        /// References must be unique. A <see cref="System.ArgumentException"/> is thrown on violation.
        /// </summary>
        /// <param name="type">Resource type of the definition.</param>
        /// <param name="referenceName">Name of the resource.</param>
        /// <param name="resources">Named resource urls.</param>
        void CreateResourceDefinition(ResourceType type, string referenceName, IEnumerable<INamedValue<IResourceUrl>> resources);

        /// <summary>
        /// same as <see cref="CreateResourceDefinition"/> except renewing the definition if it already exists by extending 
        /// it with the supplied resourceUrl.
        /// </summary>
        /// <param name="type">Resource type of the definition.</param>
        /// <param name="referenceName">Name of the resource.</param>
        /// <param name="resources">Named resource urls.</param>
        void CreateOrExtendResourceDefinition(ResourceType type, string referenceName, IEnumerable<INamedValue<IResourceUrl>> resources);
    }
}
