/*
 * Contract choosing a builder per ResourceType and URL for MinificationHandler.
 */
namespace Seldelor.Resources.Builders
{
    internal interface IResourceBuilderFactory
    {
        IResourceBuilder Create(ResourceType resourceType, IResourceUrl resourceUrl);
    }
}
