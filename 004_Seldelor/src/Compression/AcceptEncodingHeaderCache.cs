using System.Collections.Generic;
using System.Linq;

namespace Seldelor.Compression
{
    internal class AcceptEncodingHeaderCache
    {
        private readonly IDictionary<string, AcceptEncodingHeader> _cache = new Dictionary<string, AcceptEncodingHeader>();

        public IEnumerable<AcceptEncodingHeader> CachedHeaders
        {
            get { return _cache.Select(item => item.Value); }
        }

        public AcceptEncodingHeader Parse(string header)
        {
            Verify.NotNull(header, "header");

            lock (_cache)
            {
                AcceptEncodingHeader cachedHeader;

                if (!_cache.TryGetValue(header, out cachedHeader))
                    _cache.Add(header, cachedHeader = AcceptEncodingHeader.Parse(header));

                return cachedHeader;
            }
        }
    }
}
