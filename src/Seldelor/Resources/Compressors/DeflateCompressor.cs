/*
 * Compresses bytes in the raw deflate format and reports "deflate" as the content encoding to send
 * with them.
 */
using System.IO;
using System.IO.Compression;

namespace Seldelor.Resources.Compressors
{
    internal class DeflateCompressor : ICompressor
    {
        public bool HasContentEncoding
        {
            get { return true; }
        }

        public string ContentEncoding
        {
            get { return "deflate"; }
        }

        public byte[] Compress(byte[] bytes)
        {
            Verify.NotNull(bytes, "bytes");

            using (var output = new MemoryStream())
            {
                // The deflate stream is disposed before ToArray so its final block reaches the
                // output; reading earlier could give truncated data.
                using (var deflateStream = new DeflateStream(output, CompressionMode.Compress))
                {
                    deflateStream.Write(bytes, 0, bytes.Length);
                }

                return output.ToArray();
            }
        }
    }
}
