/*
 * Adapts an ASP.NET page to IWebPage. It wraps the page's request and the current HTTP context
 * once, at construction, and passes Items straight through.
 */
using System.Collections;

namespace Seldelor.WebAbstraction
{
  internal class WebPage : IWebPage
  {
    private readonly IWebContext _context;
    private readonly IWebRequest _request;
    private readonly System.Web.UI.Page _page;

    public WebPage(System.Web.UI.Page page)
    {
      Verify.NotNull(page, "page");

      _page = page;
      _request = new WebRequest(page.Request);
      _context = new WebContext(System.Web.HttpContext.Current);
    }

    public IDictionary Items
    {
      // Writes go straight to the page's own dictionary.
      get { return _page.Items; }
    }

    public IWebRequest Request
    {
      get { return _request; }
    }

    public IWebContext Context
    {
      get { return _context; }
    }
  }
}
