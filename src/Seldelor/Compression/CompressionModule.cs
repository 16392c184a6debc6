/*
 * Hooks the start of each request and, unless the path matches an exclusion pattern, picks a
 * compressor from the Accept-Encoding header. When that compressor needs a stream, the response's
 * output filter is wrapped, so written bytes are compressed before they reach the previous filter.
 */
using System;
using System.Web;
using Seldelor.Config;
using Seldelor.WebAbstraction;

namespace Seldelor.Compression
{
	public class CompressionModule : IHttpModule
	{
		private readonly ICompressorFactory _compressorFactory;
		private readonly UrlFilter _urlFilter;

		public CompressionModule() : this(new CompressorFactory(), new UrlFilter(ConfigSectionHandler.Instance.Compression.ExclusionPatterns)) {}

		internal CompressionModule(ICompressorFactory compressorFactory, UrlFilter urlFilter)
		{
			Verify.NotNull(compressorFactory, "compressorFactory");
			Verify.NotNull(urlFilter, "urlFilter");

			_compressorFactory = compressorFactory;
			_urlFilter = urlFilter;
		}

		public void Dispose() { }

		public void Init(HttpApplication context)
		{
			context.BeginRequest += OnBeginRequest;
		}

		private void OnBeginRequest(object sender, EventArgs e)
		{
			OnBeginRequest(new WebContext(HttpContext.Current));
		}

		internal void OnBeginRequest(IWebContext context)
		{
			if (_urlFilter.Excludes(context.Request.Url))
				return;

			// A missing header becomes an empty string, which is parsed and cached like any other
			// header text.
			var compressor = _compressorFactory.Create(context.Request.Headers["Accept-Encoding"] ?? string.Empty);

			// ContentEncoding is read only inside this check, because the pass-through compressor
			// throws from it.
			if (compressor.CompressionStreamRequired)
			{
				context.Response.AppendHeader("Content-Encoding", compressor.ContentEncoding);
				context.Response.Filter = compressor.CreateCompressionStream(context.Response.Filter);
			}

			// Sent for every response that is not excluded, compressed or not, since the body now
			// depends on that request header.
			context.Response.AppendHeader("Vary", "Accept-Encoding");
		}
	}
}
