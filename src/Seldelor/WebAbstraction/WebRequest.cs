/*
 * Adapts an ASP.NET HttpRequest to IWebRequest, passing each member through unchanged except
 * ApplicationPath.
 */
using System;
using System.Collections.Specialized;

namespace Seldelor.WebAbstraction
{
  internal class WebRequest : IWebRequest
  {
    private readonly System.Web.HttpRequest _request;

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
      // Always ends with a slash: "/" stays "/", while "/app" becomes "/app/", so callers can
      // append relative paths directly.
      get { return _request.ApplicationPath.EndsWith("/") ? _request.ApplicationPath : _request.ApplicationPath + "/"; }
    }

    public WebRequest(System.Web.HttpRequest request)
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
