/*
 * Picks a response compressor from a request's Accept-Encoding header value. Gzip is preferred,
 * deflate is next, and a default compressor is the fallback.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldelor.Resources.Compressors
{
  internal class CompressorFactory : ICompressorFactory
  {
    internal IEnumerable<AcceptEncodingHeader> ParsedAcceptEncodings
    {
      get
      {
        return Enumerable.Empty<AcceptEncodingHeader>();
      }
    }

    public ICompressor Create(string acceptEncoding)
    {
      Verify.NotNull(acceptEncoding, "acceptEncoding");

      var acceptEncodingsHeader = AcceptEncodingHeader.Parse(acceptEncoding);

      // Gzip wins whenever its quality is above zero, even if deflate has a higher q-value. For
      // "deflate;q=1, gzip;q=0.1" this still returns GZipCompressor.
      if (acceptEncodingsHeader.GetAcceptEncodingQualityFor("gzip") > 0.0f) return new GZipCompressor();
      if (acceptEncodingsHeader.GetAcceptEncodingQualityFor("deflate") > 0.0f) return new DeflateCompressor();

      // The fallback covers an empty header, or one that gives both gzip and deflate a quality of
      // zero.
      return new DefaultCompressor();
    }
  }
}
