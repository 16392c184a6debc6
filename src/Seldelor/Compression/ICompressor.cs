/*
 * Contract for a response compressor: its Content-Encoding token, whether it needs a stream, and
 * the stream factory.
 */
using System.IO;
using System.IO.Compression;

namespace Seldelor.Compression
{
    internal interface ICompressor
    {
        string ContentEncoding { get; }
        bool CompressionStreamRequired { get; }
        Stream CreateCompressionStream(Stream baseStream);
    }
}
