/*
 * Downloads a remote resource using the default credentials and reports its bytes, text encoding
 * and last-modified time, taking the last two from response headers when they are present.
 */
using System;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Seldelor.Extensions;

namespace Seldelor.Resources.Loaders
{
  internal class WebResourceLoader : IResourceLoader
  {
    /// <summary>
    /// Captures the charset value up to the next parameter, without the quotes around it.
    /// </summary>
    private static readonly Regex ContentTypeCharsetPattern = new Regex(";\\s*charset\\s*=\\s*\"?(?<encoding>[^;\"\\s]+)");
    private readonly IResourceUrl _resourceUrl;

    public WebResourceLoader(IResourceUrl resourceUrl)
    {
      Verify.NotNull(resourceUrl, "resourceUrl");

      _resourceUrl = resourceUrl;
    }

    public ResourceData LoadData()
    {
      using (var webClient = new WebClient())
      {
        webClient.UseDefaultCredentials = true;
        var bytes = webClient.DownloadData(_resourceUrl.ToUri().AbsoluteUri);

        return new ResourceData
        {
          Bytes = bytes,
          Encoding = GetEncoding(webClient, bytes),
          LastModified = GetLastModifiedDateTime(webClient)
        };
      }
    }

    private static DateTime GetLastModifiedDateTime(WebClient webClient)
    {
      DateTime dateTime;

      // A missing or malformed header, which fails the RFC 1123 "r" pattern, falls back to
      // midnight of today's UTC date.
      if (!DateTime.TryParseExact(webClient.ResponseHeaders[HttpResponseHeader.LastModified], "r", CultureInfo.CurrentCulture, DateTimeStyles.None, out dateTime))
      {
        return DateTime.UtcNow.Date;
      }

      return dateTime;
    }

    private static Encoding GetEncoding(WebClient webClient, byte[] bytes)
    {
      // A missing Content-Type is treated as empty, so the match fails and the encoding is
      // detected from the bytes instead.
      var encodingMatch = ContentTypeCharsetPattern.Match(webClient.ResponseHeaders[HttpResponseHeader.ContentType] ?? "");

      // A declared charset that the platform does not know makes Encoding.GetEncoding throw.
      return !encodingMatch.Success
               ? bytes.DetectEncoding()
               : Encoding.GetEncoding(encodingMatch.Groups["encoding"].Value);
    }
  }
}
