/*
 * Token names for gzip and deflate as used in Accept-Encoding headers.
 */
namespace Seldelor.Resources.Compressors
{
    internal static class AcceptEncodings
    {
        public const string Deflate = "deflate";
        public const string GZip    = "gzip";
    }
}
