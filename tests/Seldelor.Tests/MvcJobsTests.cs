/*
 * Checks the MVC helpers and route over HTTP: the constructor fetches the /mvc view from the On
 * site for each test, and tests read composite URLs and sprite markup out of it, turning to the
 * Off site or a query variant of the view where a case needs it.
 */
using System.Linq;
using System.Net;
using Xunit;

namespace Seldelor.Tests
{
    /// <summary>
    /// Jobs 10 to 12, through the example site's MVC view at /mvc.
    /// </summary>
    [Collection("site")]
    public class MvcJobsTests
    {
        private readonly ExampleSite _site;
        private readonly string _view;

        public MvcJobsTests(ExampleSite site)
        {
            _site = site;
            _view = site.Get(site.On, "mvc").Text;
        }

        [Fact]
        public void CssAndScriptHelpersRenderCompositeTagsAndFilesInModeOff()
        {
            // The site CSS is the first link; its middle part is only required to be word
            // characters.
            Assert.Matches(@"^/seldelor\.\w+\.site\.css\.xcr$", ExampleSite.Urls(_view, "link")[0]);
            // Single demands exactly one script tag, a composite whose name begins with Unnamed.
            Assert.Matches(@"^/seldelor\.\w+\.Unnamed\w+\.js\.xcr$", ExampleSite.Urls(_view, "script").Single());

            var debug = _site.Get(_site.Off, "mvc").Text;
            // In mode Off the same view lists the files one by one; only the first four tags are
            // compared.
            Assert.Equal(new[] { "/css/a.css", "/css/b.css", "/js/a.js", "/js/b.js" }, ExampleSite.Urls(debug, "(?:link|script)").Take(4));
        }

        [Fact]
        public void ImageHelperAndCssSpriteRenderTheSpriteAndRejectADuplicateName()
        {
            Assert.EndsWith(".icons.css.xcr", ExampleSite.Urls(_view, "link")[1]);
            // one is drawn 16 by 16 pixels, and its src is the sprite route's URL.
            Assert.Contains("class=\"seldelor-png-icons one\" src=\"/seldelor.sprite.xcr\" width=\"16\" height=\"16\"", _view);
            Assert.Contains("class=\"seldelor-png-icons two\"", _view);

            var twice = _site.Get(_site.On, "mvc?twice=1");
            // With twice=1 the view must fail with a 500 whose page carries the duplicate-name
            // message.
            Assert.Equal(HttpStatusCode.InternalServerError, twice.Status);
            Assert.Contains("The CompositeResource already contains a reference for icons.", twice.Text);
        }

        [Fact]
        public void RouteServesEveryUrlTheViewNames()
        {
            // Page order: index 0 is the site CSS, 1 the script, 2 the sprite CSS.
            var urls = ExampleSite.Urls(_view, "(?:link|script)");
            var css = _site.Get(_site.On, urls[0]);
            Assert.Equal(HttpStatusCode.OK, css.Status);
            Assert.Contains("h1{", css.Text);

            var js = _site.Get(_site.On, urls[1]).Text;
            Assert.True(js.Contains("function first(") && js.Contains("function second("), js);

            var sprite = _site.Get(_site.On, urls[2]).Text;
            // The first single-quoted value in the sprite CSS is the image URL, which the route
            // must serve as well.
            Assert.Equal(HttpStatusCode.OK, _site.Get(_site.On, sprite.Split('\'')[1]).Status);
        }
    }
}
