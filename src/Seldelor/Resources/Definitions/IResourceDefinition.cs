using System;
using System.Collections.Generic;
using System.Web.UI;
using Seldelor.Resources;

namespace Seldelor.Resources.Definitions
{
    /// <summary>
    /// Combines a collection of resources with a specific namespace and type under one reference name.
    /// </summary>
    internal interface IResourceDefinition
    {
        /// <summary>
        /// List of named resource references.
        /// </summary>
        IEnumerable<INamedValue<IResourceContainer>> References { get; }

        /// <summary>
        /// List of resource containers.
        /// </summary>
        IEnumerable<IResourceContainer> Resources      { get; }

        /// <summary>
        /// Type of all resources managed by this definition.
        /// </summary>
        ResourceType ResourceType { get; }

        /// <summary>
        /// Reference name of collected resources.
        /// </summary>
        string ReferenceName { get; }

        /// <summary>
        /// Build a valid <see cref="HtmlTextWriter"/> resource embedding expression.
        /// </summary>
        void EmitResource(HtmlTextWriter writer);

        /// <summary>
        /// Retrieve a resource by reference name from definition.
        /// </summary>
        /// <param name="referenceName">Name the resource is mapped to. This name is unique within a definition.</param>
        /// <returns><see cref="IResourceContainer"/> object related to the reference name.</returns>
        IResourceContainer GetResource(string referenceName);

        /// <summary>
        /// Reference a resource with its reference name.
        /// </summary>
        /// <param name="resources">Resource named references.</param>
        void ReferenceResource(INamedValue<IResourceUrl> resources);

        /// <summary>
        /// Reference multiple resources. All duplicate resources are ignored without error.
        /// Conflicting reference names are resolved by suffixing the same resource with an ordinal number.
        /// </summary>
        /// <param name="resources">Resource named references.</param>
        void ReferenceResources(IEnumerable<INamedValue<IResourceUrl>> resources);
    }
}
