/*
 * Compresses with deflate and labels responses "deflate"; each call wraps the given stream in a
 * new DeflateStream that writes compressed bytes into it.
 */
using System.IO;
using System.IO.Compression;

namespace Seldelor.Compression
{
    internal class DeflateCompressor : ICompressor
    {
        public string ContentEncoding
        {
            get { return AcceptEncodings.Deflate; }
        }

        public bool CompressionStreamRequired
        {
            get { return true; }
        }

        public Stream CreateCompressionStream(Stream baseStream)
        {
            return new DeflateStream(baseStream, CompressionMode.Compress);
        }
    }
}
