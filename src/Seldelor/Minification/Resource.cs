/*
 * Snapshot of a loaded resource: metadata from a ResourceInfo plus the content, encoded into bytes
 * once at construction. Change detection asks the stored delegate for the file's current timestamp
 * and compares it with the one captured at load.
 */
using System;

namespace Seldelor.Minification
{
    internal class Resource : IResource
    {
        private readonly ResourceInfo   _resourceInfo;
        private readonly byte[]         _content;

        public DateTime LastWriteTime
        {
            get { return _resourceInfo.LastWriteTime; }
        }

        public string PhysicalPath
        {
            get { return _resourceInfo.PhysicalPath; }
        }

        public string VirtualPath
        {
            get { return _resourceInfo.VirtualPath; }
        }

        public System.Text.Encoding Encoding
        {
            get { return _resourceInfo.Encoding; }
        }

        /// <summary>
        /// Counts encoded bytes, not characters: "é" in UTF-8 gives a size of 2.
        /// </summary>
        public int Size
        {
            get { return _content.Length; }
        }

        public byte[] Bytes
        {
            // Returns the stored array itself, not a copy.
            get { return _content; }
        }

        public Resource(ResourceInfo resourceInfo, string content)
        {
            Verify.NotNull(resourceInfo.LastWriteTimeRetriever, "resourceInfo.LastWriteTimeRetriever");
            Verify.NotNull(resourceInfo.PhysicalPath, "resourceInfo.PhysicalPath");
            Verify.NotNull(resourceInfo.VirtualPath, "resourceInfo.VirtualPath");
            Verify.NotNull(resourceInfo.Encoding, "resourceInfo.Encoding");
            Verify.NotNull(content, "content");

            _resourceInfo = resourceInfo;
            _content = resourceInfo.Encoding.GetBytes(content);
        }

        public bool ContentHasChanged()
        {
            // Any difference, earlier or later, counts as a change.
            return _resourceInfo.LastWriteTimeRetriever(PhysicalPath) != LastWriteTime;
        }
    }
}
