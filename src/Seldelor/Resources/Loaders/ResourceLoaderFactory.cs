/*
 * Picks a disk loader for a local URL whose physical file exists, and a web loader for every other
 * URL.
 */
using System.IO;

namespace Seldelor.Resources.Loaders
{
    internal class ResourceLoaderFactory : IResourceLoaderFactory
    {
        public IResourceLoader Create(IResourceUrl resourceUrl)
        {
            if (resourceUrl.IsLocal && File.Exists(resourceUrl.PhysicalPath))
            {
                return new DiskResourceLoader(resourceUrl);
            }

            return new WebResourceLoader(resourceUrl);
        }
    }
}
