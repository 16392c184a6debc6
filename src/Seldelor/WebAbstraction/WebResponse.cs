/*
 * Writes resource responses and status codes through the abstraction over ASP.NET's HttpResponse.
 */
using System;
using System.IO;
using System.Web;
using Seldelor.Resources;
using Seldelor.Resources.Compressors;

namespace Seldelor.WebAbstraction
{
  internal class WebResponse : IWebResponse
  {
    private readonly HttpResponse _response;

    public WebResponse(HttpResponse response)
    {
      Verify.NotNull(response, "response");

      _response = response;
    }

    public void NotFound()
    {
      _response.StatusCode = 404;
      _response.StatusDescription = "Not Found";
    }

    public void NotModified()
    {
      _response.StatusCode = 304;
      _response.StatusDescription = "Not Modified";
    }

    public void SendResource(IResource resource, ICompressor compressor)
    {
      // Expires is measured in minutes, so 525600 gives clients a one-year expiry.
      _response.Expires = 525600;
      _response.ContentEncoding = resource.Encoding;
      _response.ContentType = resource.GetContentType();
      _response.Cache.SetCacheability(HttpCacheability.Public);
      // The caching headers are set before the empty check, so an empty resource still gets them
      // but no body and no encoding headers.
      _response.Cache.SetLastModified(EnsureLessThanCurrentDateTime(resource.LastModified));

      if (resource.Bytes.Length == 0) return;
      
      // The Content-Encoding header is added only when the compressor names an encoding. Vary is
      // added for every body sent, because the choice of compressor depends on Accept-Encoding.
      if (compressor.HasContentEncoding)
        _response.AppendHeader("Content-Encoding", compressor.ContentEncoding);
        
      _response.AppendHeader("Vary", "Accept-Encoding");
      _response.BinaryWrite(compressor.Compress(resource.Bytes));
    }

    /// <summary>
    /// This overload sets no Expires value and applies no compression, and it writes the bytes
    /// exactly as given.
    /// </summary>
    public void SendResource(Minification.IResource resource, string contentType)
    {
      _response.ContentType = contentType;
      _response.ContentEncoding = resource.Encoding;
      _response.Cache.SetCacheability(HttpCacheability.Public);
      _response.Cache.SetLastModified(EnsureLessThanCurrentDateTime(resource.LastWriteTime));
      _response.BinaryWrite(resource.Bytes);
    }

    public void AppendHeader(string name, string value)
    {
      _response.AppendHeader(name, value);
    }

    public Stream Filter
    {
      get { return _response.Filter; }
      set { _response.Filter = value; }
    }

    /// <summary>
    /// Keeps Last-Modified out of the future. A local time is first converted to UTC, and any time
    /// after now is replaced by midnight of the current UTC day; at 15:00 UTC, a date for tomorrow
    /// becomes today at 00:00 UTC.
    /// </summary>
    private static DateTime EnsureLessThanCurrentDateTime(DateTime date)
    {
      var utcDate = date.ToUniversalTime();
      var utcNow = DateTime.UtcNow;

      return utcDate > utcNow ? utcNow.Date : utcDate;
    }
  }
}
