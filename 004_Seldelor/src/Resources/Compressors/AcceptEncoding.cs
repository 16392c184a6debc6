using System;
using System.Globalization;

namespace Seldelor.Resources.Compressors
{
    /// <summary>
    /// One coding from an Accept-Encoding header with its quality value.
    /// </summary>
    internal struct AcceptEncoding
    {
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

            // Quality is the text after the first '=', clamped to between 0 and 1, and defaults to
            // 1 when no '=' is present.
            var qIndex = value.IndexOf('=');
            // "deflate;q=1.5" gives 1, and text that is not a number makes float.Parse throw.
            var quality = qIndex < 0 ? 1 : Math.Min(1, Math.Max(0, float.Parse(value.Substring(qIndex + 1).Trim(), CultureInfo.InvariantCulture)));

            return new AcceptEncoding(coding, quality);
        }
    }
}
