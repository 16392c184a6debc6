/*
 * Checks the WebForms side over HTTP against the shared example servers: the constructor, run anew
 * for each test, fetches Default.aspx from the On site, and Composite picks one composite URL from
 * its tags by suffix. Tests request those URLs and the handler paths with chosen Accept-Encoding
 * and If-Modified-Since headers and check status, headers and bytes. Decompress undoes gzip or
 * deflate so compressed bodies can be compared with plain ones; the Off site is used only to see
 * one tag per file.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using Xunit;

namespace Seldelor.Tests
{
    /// <summary>
    /// Jobs 1 to 9, through the example page and its handlers as a browser requests them.
    /// </summary>
    [Collection("site")]
    public class WebFormsJobsTests
    {
        private readonly ExampleSite _site;
        private readonly string _page;

        public WebFormsJobsTests(ExampleSite site)
        {
            _site = site;
            _page = site.Get(site.On, "Default.aspx").Text;
        }

        private string Composite(string suffix)
        {
            // Exactly one tag must end with the suffix; none or several throws.
            return ExampleSite.Urls(_page, "(?:link|script)").Single(url => url.EndsWith(suffix));
        }

        [Fact]
        public void CompositeCssIsOneLinkServingTheFilesCombinedInOrder()
        {
            // One stylesheet link for the site composite, not one per file.
            Assert.Single(ExampleSite.Urls(_page, "link"), url => url.Contains(".site."));
            var css = _site.Get(_site.On, Composite(".site.css.xcr"));

            Assert.Equal(HttpStatusCode.OK, css.Status);
            Assert.StartsWith("text/css", css.Header("Content-Type").Single());
            // body rules come before h1 rules, in file order, and no comment survives
            // minification.
            Assert.True(css.Text.IndexOf("body{") < css.Text.IndexOf("h1{") && !css.Text.Contains("/*"), css.Text);
        }

        [Fact]
        public void CompositeJavaScriptIsOneScriptTagServingJavaScript()
        {
            var js = _site.Get(_site.On, Composite(".scripts.js.xcr"));

            Assert.Equal(HttpStatusCode.OK, js.Status);
            Assert.StartsWith("text/javascript", js.Header("Content-Type").Single());
            // Starts with the first function, so nothing is put in front of the script.
            Assert.StartsWith("function first(", js.Text);
        }

        [Fact]
        public void PartsExtendTheDefinitionInPageOrder()
        {
            var js = _site.Get(_site.On, Composite(".scripts.js.xcr")).Text;

            // Parts added later in the page come later in the script.
            Assert.True(js.IndexOf("function first(") < js.IndexOf("function second(") && js.IndexOf("function second(") < js.IndexOf("function third("), js);
        }

        [Fact]
        public void SpriteRendersImageCssImgTagsAndTransparentGif()
        {
            var images = ExampleSite.Urls(_page, "img");
            // Both img tags point at the same transparent GIF; the picture itself comes from the
            // sprite CSS background.
            Assert.Equal(new[] { "/seldelor.sprite.xcr", "/seldelor.sprite.xcr" }, images);
            Assert.Contains("class=\"seldelor-png-icons two\" src=\"/seldelor.sprite.xcr\" width=\"24\" height=\"16\"", _page);

            var css = _site.Get(_site.On, Composite(".icons.css.xcr")).Text;
            Assert.Contains(".seldelor-png-icons.one{background-position:0 0;}", css);
            // two sits at -16px because one, 16 pixels wide, is placed first.
            Assert.Contains(".seldelor-png-icons.two{background-position:-16px 0;}", css);

            // The first single-quoted value in the sprite CSS is the sprite image's URL.
            var png = _site.Get(_site.On, css.Split('\'')[1]);
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Body.Take(4));
            // The images sit side by side: 16 + 24 = 40 pixels wide.
            using (var image = System.Drawing.Image.FromStream(new MemoryStream(png.Body)))
                Assert.Equal(new System.Drawing.Size(40, 17), image.Size);

            var gif = _site.Get(_site.On, images[0]);
            Assert.Equal("image/gif", gif.Header("Content-Type").Single());
            Assert.Equal("GIF89a", System.Text.Encoding.ASCII.GetString(gif.Body, 0, 6));
        }

        [Fact]
        public void ModeOffRendersOneTagPerFile()
        {
            var page = _site.Get(_site.Off, "Default.aspx").Text;

            // Mode Off links each CSS and script file on its own; only the first five tags are
            // compared.
            Assert.Equal(new[] { "/css/a.css", "/css/b.css", "/js/a.js", "/js/b.js", "/js/c.js" }, ExampleSite.Urls(page, "(?:link|script)").Take(5));
            // The sprite CSS stays a composite even in mode Off.
            Assert.EndsWith(".icons.css.xcr", ExampleSite.Urls(page, "link").Last());
        }

        [Fact]
        public void CompositeHandlerCompressesByAcceptEncodingOnce()
        {
            var url = Composite(".site.css.xcr");
            // Without Accept-Encoding the body is plain and serves as the reference.
            var plain = _site.Get(_site.On, url).Body;

            var gzip = _site.Get(_site.On, url, "Accept-Encoding", "gzip");
            // Exactly one gzip value, and one decompression must give back the plain bytes.
            Assert.Equal(new[] { "gzip" }, gzip.Header("Content-Encoding"));
            Assert.Equal(plain, Decompress(gzip));

            var deflate = _site.Get(_site.On, url, "Accept-Encoding", "deflate");
            Assert.Equal(new[] { "deflate" }, deflate.Header("Content-Encoding"));
            Assert.Equal(plain, Decompress(deflate));
        }

        [Fact]
        public void CompositeHandlerAnswersNotModifiedAndNotFound()
        {
            var url = Composite(".site.css.xcr");
            var lastModified = _site.Get(_site.On, url).Header("Last-Modified").Single();

            // Sending Last-Modified back as If-Modified-Since must give 304.
            Assert.Equal(HttpStatusCode.NotModified, _site.Get(_site.On, url, "If-Modified-Since", lastModified).Status);
            // A composite name the site does not know gives 404.
            Assert.Equal(HttpStatusCode.NotFound, _site.Get(_site.On, "seldelor.0000000000000000.unknown.css.xcr").Status);
        }

        [Fact]
        public void MinificationHandlersServeMinifiedCompressedAndNotModified()
        {
            // Without Accept-Encoding the handler's output is plain minified text.
            Assert.Equal("function first(firstArgument){return firstArgument*2}", _site.Get(_site.On, "handlers/site.js").Text);

            var css = _site.Get(_site.On, "handlers/site.css", "Accept-Encoding", "gzip");
            Assert.Equal(new[] { "gzip" }, css.Header("Content-Encoding"));
            Assert.Equal("body{color:#f00;margin:0 0 0 0}", System.Text.Encoding.UTF8.GetString(Decompress(css)));

            var lastModified = css.Header("Last-Modified").Single();
            Assert.Equal(HttpStatusCode.NotModified, _site.Get(_site.On, "handlers/site.css", "If-Modified-Since", lastModified).Status);
        }

        [Fact]
        public void MinificationNamespaceHandlersMinifyButNotExcludedUrls()
        {
            var css = _site.Get(_site.On, "minification/site.css");
            Assert.StartsWith("body{", css.Text);
            // The namespace handlers give 304 on the same round trip.
            Assert.Equal(HttpStatusCode.NotModified, _site.Get(_site.On, "minification/site.css", "If-Modified-Since", css.Header("Last-Modified").Single()).Status);

            // plain.min.css matches an exclusion, so it comes back exactly as the file on disk.
            Assert.Equal(File.ReadAllText(Path.Combine(ExampleSite.Root, "example/minification/plain.min.css")), _site.Get(_site.On, "minification/plain.min.css").Text);
        }

        [Fact]
        public void CompressionModuleCompressesPagesButNotExcludedPaths()
        {
            // The module compresses the page itself when deflate is asked for.
            var page = _site.Get(_site.On, "Default.aspx", "Accept-Encoding", "deflate");
            Assert.Equal(new[] { "deflate" }, page.Header("Content-Encoding"));
            Assert.Contains("seldelor-png-icons one", System.Text.Encoding.UTF8.GetString(Decompress(page)));
            // a coding listed twice, and parameters beside q, still compress the page
            Assert.Equal(new[] { "gzip" }, _site.Get(_site.On, "Default.aspx", "Accept-Encoding", "gzip;q=1;level=1, GZIP").Header("Content-Encoding"));

            // The minification namespace's output is compressed by the module.
            var minified = _site.Get(_site.On, "minification/site.js", "Accept-Encoding", "gzip");
            Assert.Equal(new[] { "gzip" }, minified.Header("Content-Encoding"));
            Assert.StartsWith("function first(", System.Text.Encoding.UTF8.GetString(Decompress(minified)));

            // the handlers' path compresses itself and is excluded: one gzip, not two
            var handled = _site.Get(_site.On, "handlers/site.js", "Accept-Encoding", "gzip");
            // Decompressing once must already give readable script, so the body was compressed a
            // single time.
            Assert.Equal(new[] { "gzip" }, handled.Header("Content-Encoding"));
            Assert.StartsWith("function first(", System.Text.Encoding.UTF8.GetString(Decompress(handled)));
        }

        internal static byte[] Decompress(Response response)
        {
            var body = new MemoryStream(response.Body);
            // Any coding but gzip is read as deflate; Single throws when the response carries no
            // Content-Encoding value or several.
            using (var stream = response.Header("Content-Encoding").Single() == "gzip" ? (Stream)new GZipStream(body, CompressionMode.Decompress) : new DeflateStream(body, CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                stream.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}
