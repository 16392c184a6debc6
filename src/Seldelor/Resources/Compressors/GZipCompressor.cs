/*
 * Compresses bytes into gzip format and reports "gzip" as the content encoding to send with them.
 */
using System.IO;
using System.IO.Compression;

namespace Seldelor.Resources.Compressors
{
    internal class GZipCompressor : ICompressor
    {
        public bool HasContentEncoding
        {
            get { return true; }
        }

        public string ContentEncoding
        {
            get { return "gzip"; }
        }

        public byte[] Compress(byte[] bytes)
        {
            Verify.NotNull(bytes, "bytes");

            using (var output = new MemoryStream())
            {
                // Disposing the gzip stream writes its last block and trailer, so ToArray after
                // the inner using sees complete gzip data.
                using (var gZipStream = new GZipStream(output, CompressionMode.Compress))
                {
                    gZipStream.Write(bytes, 0, bytes.Length);
                }

                return output.ToArray();
            }
        }
    }
}
