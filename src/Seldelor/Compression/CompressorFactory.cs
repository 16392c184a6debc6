/*
 * Turns a raw Accept-Encoding header into a compressor, reusing parsed headers through the cache.
 */
namespace Seldelor.Compression
{
    internal class CompressorFactory : ICompressorFactory
    {
        private readonly AcceptEncodingHeaderCache _cache;

        public CompressorFactory() : this(new AcceptEncodingHeaderCache()) { }

        public CompressorFactory(AcceptEncodingHeaderCache cache)
        {
            Verify.NotNull(cache, "cache");

            _cache = cache;
        }

        public ICompressor Create(string acceptedEncodings)
        {
            var header = _cache.Parse(acceptedEncodings);

            // Deflate is tested first, so a header that gives both encodings a quality above zero
            // gets deflate whatever the two values are. Zero or absent quality for both falls
            // through to the pass-through compressor.
            if (header.GetAcceptEncodingQualityFor(AcceptEncodings.Deflate) > 0)
                return new DeflateCompressor();

            if (header.GetAcceptEncodingQualityFor(AcceptEncodings.GZip) > 0)
                return new GZipCompressor();

            return new DefaultCompressor();
        }
    }
}
