/*
 * Holds a parsed Accept-Encoding header as codings keyed by lowercased name and answers the
 * quality a client gives a coding. Parse splits the header on commas and hands each entry to
 * AcceptEncoding.Parse.
 */
using System.Collections.Generic;
using System.Linq;

namespace Seldelor.Resources.Compressors
{
    internal class AcceptEncodingHeader
    {
        private readonly string _header;
        private readonly IDictionary<string, AcceptEncoding> _acceptEncodings;

        public string Header
        {
            get { return _header; }
        }

        public IEnumerable<AcceptEncoding> Codings
        {
            get { return _acceptEncodings.Select(item => item.Value); }
        }

        public AcceptEncodingHeader(string header, IDictionary<string, AcceptEncoding> acceptEncodings)
        {
            Verify.NotNull(header, "header");
            Verify.NotNull(acceptEncodings, "acceptEncodings");

            _header = header;
            _acceptEncodings = acceptEncodings;
        }

        public float GetAcceptEncodingQualityFor(string coding)
        {
            Verify.NotNull(coding, "coding");

            AcceptEncoding encoding;
            // The name is lowercased to match the dictionary keys, so "GZip" finds an entry parsed
            // from "gzip".
            if (_acceptEncodings.TryGetValue(coding.ToLowerInvariant(), out encoding))
            {
                return encoding.Q;
            }

            // An unlisted coding falls back to the wildcard's quality, and to 0 without a
            // wildcard: for "gzip;q=0.8, *;q=0.1", deflate gets 0.1.
            return _acceptEncodings.TryGetValue("*", out encoding) ? 
                encoding.Q : 
                0;
        }

        public static AcceptEncodingHeader Parse(string header)
        {
            Verify.NotNull(header, "header");

            // An empty header gives one blank entry, which the filter below drops, leaving no
            // codings.
            var codings = header.Split(',');

            // Blank entries such as those from a trailing comma are skipped. A coding listed twice,
            // even with different case, counts once with its first quality.
            var acceptEncoding = codings.Where(item => !string.IsNullOrEmpty((item ?? string.Empty).Trim())).
                                          Select(item => AcceptEncoding.Parse(item)).GroupBy(item => item.Coding.ToLowerInvariant()).
                                          ToDictionary(group => group.Key, group => group.First());

            return new AcceptEncodingHeader(header, acceptEncoding);
        }
    }
}
