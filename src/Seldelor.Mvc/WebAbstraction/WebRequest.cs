/*
 * Exposes the parts of an HttpRequestBase that IWebRequest needs, passing most of them through
 * unchanged.
 */
namespace Seldelor.Mvc.WebAbstraction
{
	using System;
	using System.Web;
	using System.Collections.Specialized;
	using Seldelor.WebAbstraction;

	internal class WebRequest : IWebRequest
	{
		private readonly HttpRequestBase _request;

		public Uri Url
		{
			get { return _request.Url; }
		}

		public bool IsLocal
		{
			get { return _request.IsLocal; }
		}

		public NameValueCollection Headers
		{
			get { return _request.Headers; }
		}

		public string ApplicationPath
		{
			// The result always ends in a slash so that callers can append relative paths: "/app"
			// becomes "/app/", while "/" stays as it is.
			get { return _request.ApplicationPath.EndsWith("/") ? _request.ApplicationPath : String.Format("{0}/", _request.ApplicationPath); }
		}

		public WebRequest(HttpRequestBase request)
		{
			Verify.NotNull(request, "request");
			_request = request;
		}

		public string MapPath(string path)
		{
			return _request.MapPath(path);
		}
	}
}
