/*
 * Contract giving a loader for a URL; MinificationHandler's debug path uses it.
 */
namespace Seldelor.Resources.Loaders
{
    internal interface IResourceLoaderFactory
    {
        IResourceLoader Create(IResourceUrl resourceUrl);
    }
}
