using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Seldelor.Resources.Compressors
{
    /// <summary>
    /// One coding from an Accept-Encoding header with its quality value.
    /// </summary>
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

            var index = value.IndexOf(';');
            // The coding is the text before the first ';', trimmed, so "gzip ; q=0.8" gives
            // "gzip".
            var coding = (index < 0 ? value : value.Substring(0, index)).Trim();

            // Quality is the value of the q parameter, clamped to between 0 and 1, and defaults to
            // 1 when there is no q parameter.
            var qMatch = QualityPattern.Match(value);
            float q;
            // "deflate;q=1.5" gives 1, and a q that is not a number counts as absent.
            var quality = !qMatch.Success || !float.TryParse(qMatch.Groups["q"].Value, NumberStyles.Float, CultureInfo.InvariantCulture, out q) ? 1 : Math.Min(1, Math.Max(0, q));

            return new AcceptEncoding(coding, quality);
        }
    }
}
