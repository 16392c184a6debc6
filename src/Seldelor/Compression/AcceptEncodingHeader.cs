/*
 * Parses a whole Accept-Encoding header into codings keyed by lower-case name, and answers the
 * quality a client gives a coding. Parse splits on commas, drops blank entries, parses each with
 * AcceptEncoding.Parse and keeps the first entry per name. GetAcceptEncodingQualityFor then looks
 * names up in that dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Seldelor.Compression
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

            AcceptEncoding specificAcceptEncoding;

            // The name is lowered to match the keys, so for "gzip;q=0.5, *;q=0.1" the name "GZIP"
            // gives 0.5, while "deflate" falls through to the wildcard's 0.1.
            if (_acceptEncodings.TryGetValue(coding.ToLowerInvariant(), out specificAcceptEncoding))
                return specificAcceptEncoding.Q;

            // With no exact match and no "*" entry, the quality is 0, meaning not acceptable.
            if (!_acceptEncodings.TryGetValue("*", out specificAcceptEncoding))
                return 0;

            return specificAcceptEncoding.Q;
        }

        public static AcceptEncodingHeader Parse(string header)
        {
            Verify.NotNull(header, "header");

            var codings = header.Split(',');
            var acceptEncodings = codings.Where(item => !String.IsNullOrEmpty((item ?? String.Empty).Trim())).Select(item => AcceptEncoding.Parse(item)).GroupBy(item => item.Coding.ToLowerInvariant()).ToDictionary(group => group.Key, group => group.First());

            return new AcceptEncodingHeader(header, acceptEncodings);
        }
    }
}
