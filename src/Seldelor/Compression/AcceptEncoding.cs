/*
 * Holds one coding from an Accept-Encoding header entry with its quality, and parses an entry such
 * as "gzip;q=0.8" into that pair. Parse takes the coding name from the text before the first
 * semicolon and the quality from a q parameter anywhere after it.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Seldelor.Compression
{
    internal struct AcceptEncoding
    {
        /// <summary>
        /// The q parameter of a coding, wherever it stands among the coding's other parameters.
        /// </summary>
        private static readonly Regex QualityPattern = new Regex(@";\s*q\s*=\s*(?<q>[^;\s]*)", RegexOptions.IgnoreCase);

        private readonly string _coding;
        private readonly float _q;

        public string Coding
        {
            get { return _coding; }
        }

        public float Q
        {
            get { return _q; }
        }

        public AcceptEncoding(string coding, float quality)
        {
            Verify.NotWhiteSpace(coding, "coding");

            _coding = coding;
            _q = quality;
        }

        public static AcceptEncoding Parse(string value)
        {
            Verify.NotWhiteSpace(value, "value");

            var separatorPosition = value.IndexOf(';');

            var coding = (separatorPosition < 0 ? value : value.Substring(0, separatorPosition)).Trim();

            var qMatch = QualityPattern.Match(value);
            float q;

            // Quality is 1 when q is absent or not a number, and otherwise clamped to between 0
            // and 1, so "br;q=1.5" gives 1 and "br;q=-2" gives 0.
            var quality = (!qMatch.Success || !float.TryParse(qMatch.Groups["q"].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out q) ? 1 : Math.Min(1, Math.Max(0, q)));

            return new AcceptEncoding(coding, quality);
        }
    }
}
