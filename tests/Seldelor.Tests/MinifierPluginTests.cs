/*
 * Compares served text with exact expected output, so any change to the example's plug-in settings
 * or to what the plug-ins hand NUglify shows up here.
 */
using System.Linq;
using Xunit;

namespace Seldelor.Tests
{
    /// <summary>
    /// Jobs 13 and 14: each plug-in as the example site configures it (YUI for composite CSS and
    /// for the minification handlers' JavaScript, the Ajax Minifier for the other two).
    /// </summary>
    [Collection("site")]
    public class MinifierPluginTests
    {
        private readonly ExampleSite _site;
        private readonly string[] _composites;

        public MinifierPluginTests(ExampleSite site)
        {
            _site = site;
            // Tags in page order: index 0 is the site CSS composite and index 1 the script
            // composite; xUnit builds the class anew, so the page is fetched for every test.
            _composites = ExampleSite.Urls(site.Get(site.On, "Default.aspx").Text, "(?:link|script)");
        }

        [Fact]
        public void YuiCssMinifierMinifiesCompositeCss()
        {
            Assert.Equal("body{color:#f00;margin:0 0 0 0}\nh1{font-weight:bold}\n", _site.Get(_site.On, _composites[0]).Text);
        }

        [Fact]
        public void YuiJavaScriptMinifierKeepsLocalNamesWhenNotObfuscating()
        {
            Assert.Equal("function first(firstArgument){return firstArgument*2}", _site.Get(_site.On, "minification/site.js").Text);
        }

        [Fact]
        public void AjaxCssMinifierTakesItsOptions()
        {
            // Unlike the YUI result, the color stays red and the last rule keeps its semicolon, as
            // this plug-in's color and semicolon options take effect.
            Assert.Equal("body{color:red;margin:0 0 0 0;}", _site.Get(_site.On, "minification/site.css").Text);
        }

        [Fact]
        public void AjaxJavaScriptMinifierTakesItsOptions()
        {
            Assert.Equal("function first(firstArgument){return firstArgument*2}\nfunction second(secondArgument){return secondArgument+1}\nfunction third(thirdArgument){return thirdArgument-1}\n", _site.Get(_site.On, _composites[1]).Text);
        }
    }
}
