/*
 * Standard .NET format specifier producing RFC1123 dates for HTTP headers.
 */
using Seldelor.Resources;

namespace Seldelor
{
    internal static class DateFormat
    {
        public const string RFC1123 = "r";
    }
}
