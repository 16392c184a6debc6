/*
 * Writes status codes and resource bodies to an HttpResponseBase. Both SendResource overloads mark
 * the response as publicly cacheable and clamp the last-modified time so it never lies in the
 * future.
 */
namespace Seldelor.Mvc.WebAbstraction
{
	using System;
	using System.IO;
	using System.Web;
	using Seldelor.Resources;
	using Seldelor.WebAbstraction;
	using Seldelor.Resources.Compressors;

	internal class WebResponse : IWebResponse
	{
		private readonly HttpResponseBase _response;

		public WebResponse(HttpResponseBase response)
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
			// Expires is measured in minutes, so 525600 is 365 days.
			_response.Expires = 525600;
			_response.ContentEncoding = resource.Encoding;
			_response.ContentType = resource.GetContentType();
			_response.Cache.SetLastModified(EnsureLessThanCurrentDateTime(resource.LastModified));
			_response.Cache.SetCacheability(HttpCacheability.Public);
			// An empty resource still gets its cache headers but no body, Content-Encoding or Vary
			// header.
			if (resource.Bytes.Length == 0)
				return;

			if (compressor.HasContentEncoding)
				_response.AppendHeader("Content-Encoding", compressor.ContentEncoding);
			// Vary is added whether or not the compressor set a content encoding.
			_response.AppendHeader("Vary", "Accept-Encoding");
			_response.BinaryWrite(compressor.Compress(resource.Bytes));
		}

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
		/// A future time is replaced by midnight UTC of the current day: with the clock at 14:00
		/// UTC, a time tomorrow becomes 00:00 today. Past times pass through after conversion to
		/// UTC.
		/// </summary>
		private static DateTime EnsureLessThanCurrentDateTime(DateTime date)
		{
			var utcDate = date.ToUniversalTime();
			var utcNow = DateTime.UtcNow;

			return utcDate > utcNow ? utcNow.Date : utcDate;
		}
	}
}
