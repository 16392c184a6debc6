/*
 * Encoding tokens matched against Accept-Encoding and sent back as Content-Encoding.
 */
namespace Seldelor.Compression
{
    internal static class AcceptEncodings
    {
        public const string Deflate = "deflate";
        public const string GZip = "gzip";
    }
}
