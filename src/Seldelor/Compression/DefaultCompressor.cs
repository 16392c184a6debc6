/*
 * Pass-through choice for clients that accept neither encoding: it reports that no compression
 * stream is needed, and its other two members throw NotSupportedException, so callers must check
 * CompressionStreamRequired first.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace Seldelor.Compression
{
    internal class DefaultCompressor : ICompressor
    {
        public string ContentEncoding
        {
            get { throw new NotSupportedException(); }
        }

        public bool CompressionStreamRequired
        {
            get { return false; }
        }

        public Stream CreateCompressionStream(Stream baseStream)
        {
            throw new NotSupportedException();
        }
    }
}
