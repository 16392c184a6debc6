/*
 * Contract that turns a path string, an existing IResourceUrl or an IResourceDefinition, the last
 * optionally with a separate ResourceType, into an IResourceUrl.
 */
using Seldelor.Resources.Definitions;

namespace Seldelor.Resources
{
    /// <summary>
    /// Generates resource urls.
    /// </summary>
    internal interface IResourceUrlGenerator
    {
        IResourceUrl GenerateUrlFor(string path);

        IResourceUrl GenerateUrlFor(IResourceUrl resourceReference);

        IResourceUrl GenerateUrlFor(IResourceDefinition resourceDefinition);

        IResourceUrl GenerateUrlFor(IResourceDefinition resourceDefinition, ResourceType resourceTypeOverride);
    }
}
