using System;
using System.IO;
using System.Text;

namespace Seldelor.Extensions
{
    internal static class ByteExtensions
    {
        public static Encoding DetectEncoding(this byte[] bytes)
        {
            // Use byte order mark length to detect encoding if contained 
            byte[] idBytes = new byte[4];
            // At most four bytes are copied; shorter input leaves the rest zero, and StreamReader
            // falls back to its default encoding when no byte order mark is found.
            Buffer.BlockCopy(bytes, 0, idBytes, 0, Math.Min(bytes.Length, idBytes.Length));

            using (var memoryStream = new MemoryStream(idBytes, false)) 
            {
                using (var streamReader = new StreamReader(memoryStream, detectEncodingFromByteOrderMarks: true)) // Check BOM
                {
                    // CurrentEncoding is only settled after a read, so the stream must be consumed
                    // first.
                    streamReader.ReadToEnd();  // Initialize encoding by reading stream
                    
                    return streamReader.CurrentEncoding;
                }
            }
        }
    }
}
