using System;
using System.Globalization;
using System.Linq;

namespace Seldelor.Compression
{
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

            var separatorPosition = value.IndexOf(';');

            var coding = (separatorPosition < 0 ? value : value.Substring(0, separatorPosition)).Trim();

            var qPosition = value.IndexOf('=');

            var quality = (qPosition < 0 ? 1 : Math.Min(1, Math.Max(0, float.Parse(value.Substring(qPosition + 1).Trim(), CultureInfo.InvariantCulture))));

            return new AcceptEncoding(coding, quality);
        }
    }
}
