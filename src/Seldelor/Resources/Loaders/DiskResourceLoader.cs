/*
 * Loads a resource from its physical path on disk, returning the bytes, the encoding detected from
 * those bytes, and the file's last write time in UTC.
 */
using System.IO;
using Seldelor.Extensions;

namespace Seldelor.Resources.Loaders
{
    internal class DiskResourceLoader : IResourceLoader
    {
        private readonly IResourceUrl _resourceUrl;

        public DiskResourceLoader(IResourceUrl resourceUrl)
        {
            Verify.NotNull(resourceUrl, "resourceUrl");

            _resourceUrl = resourceUrl;
        }

        public ResourceData LoadData()
        {
            var path = _resourceUrl.PhysicalPath;

            // A missing or unreadable file makes File.ReadAllBytes throw, and nothing here catches
            // it.
            var bytes = File.ReadAllBytes(path);
            return new ResourceData
            {
                LastModified = File.GetLastWriteTimeUtc(path),
                Encoding = bytes.DetectEncoding(),
                Bytes = bytes
            };
        }
    }
}
