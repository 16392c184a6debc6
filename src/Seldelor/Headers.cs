/*
 * Defines the HTTP header names Vary, Accept-Encoding and Content-Encoding as compile-time string
 * constants.
 */
using System.Text;

namespace Seldelor
{
    static class Headers
    {
        public const string Vary = "Vary";
        public const string AcceptEncoding = "Accept-Encoding";
        public const string ContentEncoding = "Content-Encoding";
    }
}
