/*
 * Passes bytes through unchanged and reports no content encoding, for responses sent uncompressed;
 * null input throws.
 */
namespace Seldelor.Resources.Compressors
{
    internal class DefaultCompressor: ICompressor
    {
        public bool HasContentEncoding
        {
            get { return false; }
        }

        public string ContentEncoding
        {
            get { return string.Empty; }
        }

        public byte[] Compress(byte[] bytes)
        {
            Verify.NotNull(bytes, "bytes");
            return bytes;
        }
    }
}
