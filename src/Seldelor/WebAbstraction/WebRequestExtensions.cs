using System;
using System.Globalization;

namespace Seldelor.WebAbstraction
{
    internal static class WebRequestExtensions
    {
        /// <summary>
        /// True unless the request's If-Modified-Since date is at or after the last write time,
        /// compared to the second, as HTTP dates carry no fractions; a missing or unreadable date
        /// counts as modified.
        /// </summary>
        public static bool HasBeenModifiedSince(this IWebRequest request, DateTime lastWriteTime)
        {
            DateTime since;

            if (!DateTime.TryParse(request.Headers[WebRequestHeader.IfModifiedSince], CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out since))
                return true;

            var utcLastWriteTime = lastWriteTime.ToUniversalTime();

            return utcLastWriteTime.AddTicks(-(utcLastWriteTime.Ticks % TimeSpan.TicksPerSecond)) > since;
        }
    }
}
