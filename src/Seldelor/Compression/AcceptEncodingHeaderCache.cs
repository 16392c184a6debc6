/*
 * Memoizes parsed Accept-Encoding headers keyed by their exact raw text, so a header seen before
 * is parsed only once. Every access locks the dictionary, so one instance can serve concurrent
 * requests.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldelor.Compression
{
    internal class AcceptEncodingHeaderCache
    {
        /// <summary>
        /// The cache is emptied when it holds this many headers, so distinct client headers cannot
        /// grow it without bound.
        /// </summary>
        private const int MaxCachedHeaders = 1000;

        private readonly IDictionary<string, AcceptEncodingHeader> _cache = new Dictionary<string, AcceptEncodingHeader>();

        public IEnumerable<AcceptEncodingHeader> CachedHeaders
        {
            // Returns a list copied under the lock, a snapshot that stays safe to enumerate while
            // other threads keep parsing.
            get { lock (_cache) return _cache.Select(item => item.Value).ToList(); }
        }

        public AcceptEncodingHeader Parse(string header)
        {
            Verify.NotNull(header, "header");

            lock (_cache)
            {
                AcceptEncodingHeader cachedHeader;

                if (!_cache.TryGetValue(header, out cachedHeader))
                {
                    // With 1000 entries, a new distinct header empties the cache and leaves it
                    // holding only that one; a parse that throws adds nothing, though a full cache
                    // is already emptied by then.
                    if (_cache.Count >= MaxCachedHeaders)
                        _cache.Clear();

                    _cache.Add(header, cachedHeader = AcceptEncodingHeader.Parse(header));
                }

                return cachedHeader;
            }
        }
    }
}
