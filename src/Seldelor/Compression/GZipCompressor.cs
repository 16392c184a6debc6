/*
 * Compresses with gzip and labels responses "gzip"; each call wraps the given stream in a new
 * GZipStream in compress mode, which writes compressed bytes into that stream.
 */
using System.IO;
using System.IO.Compression;

namespace Seldelor.Compression
{
    internal class GZipCompressor : ICompressor
    {
        public string ContentEncoding
        {
            get { return AcceptEncodings.GZip; }
        }

        public bool CompressionStreamRequired
        {
            get { return true; }
        }

        public Stream CreateCompressionStream(Stream baseStream)
        {
            return new GZipStream(baseStream, CompressionMode.Compress);
        }
    }
}
