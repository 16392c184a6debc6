/*
 * Exercises core classes directly, without the example servers, except that the sprite test copies
 * the example's images from ExampleSite.Root. The nested Request fakes a local request whose
 * MapPath appends the path to a folder of its own under temp, so each test writes its files there.
 * Args wires that request into DefinitionArgs with a resource cache over HttpRuntime.Cache, a URL
 * generator and builder and combiner factories. Definitions then reference files by URL, and a
 * combiner from the same args turns them into one resource whose bytes, encoding and date are
 * checked.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Seldelor.Resources;
using Seldelor.Resources.Builders;
using Seldelor.Resources.Combiners;
using Seldelor.Resources.Definitions;
using Seldelor.WebAbstraction;
using Xunit;

namespace Seldelor.Tests
{
    /// <summary>
    /// The rules the jobs rest on, through the core's own classes.
    /// </summary>
    public class RulesTests
    {
        private class Request : IWebRequest
        {
            /// <summary>
            /// A fresh GUID per instance keeps tests running side by side out of each other's
            /// files; MapPath("/css/a.css") gives Folder + "/css/a.css".
            /// </summary>
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "seldelor-rules-" + Guid.NewGuid().ToString("N"));
            public Uri Url { get { return new Uri("http://localhost/page.aspx"); } }
            public bool IsLocal { get { return true; } }
            public string ApplicationPath { get { return "/"; } }
            public NameValueCollection Headers { get; } = new NameValueCollection();
            public string MapPath(string path) { return Folder + path; }
        }

        [Fact]
        public void IfModifiedSinceIsComparedToTheSecond()
        {
            var request = new Request();
            // Half a second past 03:02:01, so the fraction is what decides the next cases.
            var lastWrite = new DateTime(2026, 5, 4, 3, 2, 1, 500, DateTimeKind.Utc);
            Assert.True(request.HasBeenModifiedSince(lastWrite));

            request.Headers["If-Modified-Since"] = "Mon, 04 May 2026 03:02:01 GMT";
            // The write time is cut to 03:02:01, which is not after the header's 03:02:01, so it
            // is not modified.
            Assert.False(request.HasBeenModifiedSince(lastWrite));
            // One second later gives 03:02:02, after 03:02:01, so it is modified.
            Assert.True(request.HasBeenModifiedSince(lastWrite.AddSeconds(1)));

            request.Headers["If-Modified-Since"] = "not a date";
            Assert.True(request.HasBeenModifiedSince(lastWrite));
        }

        [Fact]
        public void ExclusionPatternsMatchPathsIgnoringCase()
        {
            // Patterns are tried against the URL's path: the query and letter case do not count,
            // and ^/handlers/ matches only at the start, so a nested handlers folder passes.
            var filter = new UrlFilter(new[] { @"\.min\.css$", "^/handlers/" });

            Assert.True(filter.Excludes(new Uri("http://localhost/Minification/Plain.MIN.css?x=1")));
            Assert.True(filter.Excludes(new Uri("http://localhost/handlers/site.js")));
            Assert.False(filter.Excludes(new Uri("http://localhost/minification/handlers/site.js")));
            // An empty list excludes nothing.
            Assert.False(new UrlFilter(new string[0]).Excludes(new Uri("http://localhost/a.css")));

            // After 1001 distinct paths the filter's remembered exclusions must number 1000 or
            // fewer.
            for (var i = 0; i < 1001; i++)
                filter.Excludes(new Uri("http://localhost/handlers/" + i));
            Assert.True(filter.Exclusions.Count() <= 1000);
        }

        [Fact]
        public void AcceptEncodingCodingsAreRankedByQuality()
        {
            // The handlers' factory; the module's below caches parsed headers, and on equal
            // quality the first picks gzip while the second picks deflate.
            var handlerFactory = new Seldelor.Resources.Compressors.CompressorFactory();
            Assert.Equal("gzip", handlerFactory.Create("deflate, gzip").ContentEncoding);
            Assert.Equal("deflate", handlerFactory.Create("gzip;q=0, deflate").ContentEncoding);
            // A wildcard with a quality above zero admits gzip.
            Assert.Equal("gzip", handlerFactory.Create("*;q=0.1").ContentEncoding);
            // Neither br nor identity yields a content encoding here.
            Assert.False(handlerFactory.Create("br, identity").HasContentEncoding);
            // a coding listed twice counts once, with its first quality; a q that is no number counts as absent
            Assert.Equal("deflate", handlerFactory.Create("gzip;q=0, GZIP, deflate;level=1;q=x").ContentEncoding);

            var cache = new Seldelor.Compression.AcceptEncodingHeaderCache();
            var moduleFactory = new Seldelor.Compression.CompressorFactory(cache);
            Assert.Equal("deflate", moduleFactory.Create("gzip, deflate").ContentEncoding);
            // Codings match ignoring case: GZIP at 0.5 beats deflate at 0.
            Assert.Equal("gzip", moduleFactory.Create("GZIP;q=0.5, deflate;q=0").ContentEncoding);
            // An empty header asks for no compression stream.
            Assert.False(moduleFactory.Create("").CompressionStreamRequired);
            // deflate;q=0;level=1 rules deflate out despite the parameter after q, DEFLATE repeats
            // it and is ignored, and gzip's q=x counts as absent, quality 1, so gzip wins.
            Assert.Equal("gzip", moduleFactory.Create("deflate;q=0;level=1, DEFLATE, gzip;q=x").ContentEncoding);
            // Each q differs, from 0.0 to 0.1000, so 1001 distinct headers go through the cache,
            // which must keep 1000 or fewer.
            for (var i = 0; i < 1001; i++)
                moduleFactory.Create("gzip;q=0." + i);
            Assert.True(cache.CachedHeaders.Count() <= 1000);

            // A quality above 1 is clamped to 1.
            Assert.Equal(1f, Seldelor.Resources.Compressors.AcceptEncoding.Parse("gzip;q=1.5").Q);
        }

        [Fact]
        public void DefinitionNamesFollowTheirTypesNamingRule()
        {
            var args = Args(new Request());

            // CSS and JavaScript names may contain dots; sprite names may not, as the lines below
            // show.
            Assert.Equal("site.main", new CssDefinition(args, "site.main").ReferenceName);
            Assert.Equal("app.core", new JavaScriptDefinition(args, "app.core").ReferenceName);
            Assert.Equal("icons", new SpriteDefinition(args, "icons", ResourceType.Gif).ReferenceName);

            var dotted = Assert.Throws<SeldelorException>(() => new SpriteDefinition(args, "site.main", ResourceType.Png));
            Assert.StartsWith("The value 'site.main' is not a valid reference name", dotted.Message);
            // A name starting with a digit is rejected, and so is an empty one through the
            // factory.
            Assert.Throws<SeldelorException>(() => new CssDefinition(args, "1site"));
            Assert.Throws<SeldelorException>(() => new ResourceDefinitionFactory(args).Create(ResourceType.Png, ""));
        }

        [Fact]
        public void TextDefinitionCombinesFilesInOrderAndRejectsDuplicateNames()
        {
            var request = new Request();
            Directory.CreateDirectory(request.Folder + "/css");
            File.WriteAllText(request.Folder + "/css/a.css", "a{}");
            // b.css is UTF-16 with a byte order mark and a.css UTF-8 without one, so the combiner
            // must choose an encoding for both.
            File.WriteAllText(request.Folder + "/css/b.css", "b{}", Encoding.Unicode);
            File.SetLastWriteTimeUtc(request.Folder + "/css/a.css", new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            var latest = new DateTime(2026, 6, 1, 0, 0, 0, DateTimeKind.Utc);
            // a.css is dated earlier than b.css, so the composite must take b's date.
            File.SetLastWriteTimeUtc(request.Folder + "/css/b.css", latest);
            var args = Args(request);
            var definition = new CssDefinition(args, "site");

            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("a", new ResourceUrl(request, "/css/a.css")));
            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("b", new ResourceUrl(request, "/css/b.css")));
            // A second reference named a is rejected even with another URL.
            var duplicate = Assert.Throws<SeldelorException>(() => definition.ReferenceResource(NamedValue.Create<IResourceUrl>("a", new ResourceUrl(request, "/css/b.css"))));
            Assert.Equal("The CompositeResource already contains a resource for a:site. All resource items must have unique reference names.", duplicate.Message);

            // The combiner takes the URL the generator makes for the definition and returns the
            // combined resource.
            var combined = args.CombinerFactory.CreateCssCombiner().Combine(args.UrlGenerator.GenerateUrlFor(definition), definition).Resource;
            Assert.Equal(Encoding.Unicode.WebName, combined.Encoding.WebName);
            // the widest encoding wins; b.css's byte order mark is passed on as it is
            Assert.Equal("a{}" + Environment.NewLine + "\uFEFFb{}" + Environment.NewLine, combined.Encoding.GetString(combined.Bytes));
            Assert.Equal(latest, combined.LastModified);
            // Cleanup runs only when every assertion above passed.
            Directory.Delete(request.Folder, true);
        }

        [Fact]
        public void RemoteResourceIsReadInTheCharsetOfItsContentType()
        {
            var request = new Request();
            var listener = new HttpListener();
            // Port 18110 stays clear of the example sites' 18080 and 18090.
            listener.Prefixes.Add("http://127.0.0.1:18110/");
            listener.Start();
            // Answers exactly one request, then closes the response.
            new Thread(() =>
            {
                var context = listener.GetContext();
                // The charset is quoted and followed by another parameter, so both the quotes and
                // the rest must be dropped to read it.
                context.Response.ContentType = "text/css; charset=\"ISO-8859-1\"; x=1";
                // In ISO-8859-1 the é is the single byte 0xE9, which does not decode as UTF-8.
                var body = Encoding.GetEncoding("ISO-8859-1").GetBytes("b{content:'\u00e9'}");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }).Start();
            var args = Args(request);
            var definition = new CssDefinition(args, "site");

            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("b", new ResourceUrl(request, "http://127.0.0.1:18110/b.css")));
            var combined = args.CombinerFactory.CreateCssCombiner().Combine(args.UrlGenerator.GenerateUrlFor(definition), definition).Resource;
            listener.Stop();

            // The Latin-1 body is decoded by its charset and the composite is encoded as UTF-8.
            Assert.Equal("utf-8", combined.Encoding.WebName);
            Assert.Equal("b{content:'\u00e9'}" + Environment.NewLine, combined.Encoding.GetString(combined.Bytes));
        }

        [Fact]
        public void SpriteIsDrawnAsGifAndDatedByItsLatestImage()
        {
            var request = new Request();
            Directory.CreateDirectory(request.Folder + "/img");
            // The example's own PNGs are the sprite's images.
            foreach (var name in new[] { "one", "two" })
                File.Copy(Path.Combine(ExampleSite.Root, "example/img/" + name + ".png"), request.Folder + "/img/" + name + ".png");
            File.SetLastWriteTimeUtc(request.Folder + "/img/one.png", new DateTime(2026, 1, 1, 0, 0, 0, DateTimeKind.Utc));
            var latest = new DateTime(2026, 6, 1, 0, 0, 0, DateTimeKind.Utc);
            File.SetLastWriteTimeUtc(request.Folder + "/img/two.png", latest);
            var args = Args(request);
            var definition = new SpriteDefinition(args, "icons", ResourceType.Gif);

            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("one", new ResourceUrl(request, "/img/one.png")));
            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("two", new ResourceUrl(request, "/img/two.png")));
            var url = args.UrlGenerator.GenerateUrlFor(definition);
            var sprite = args.CombinerFactory.CreateSpriteCombiner(ResourceType.Gif).Combine(url, definition).Resource;

            // The first four bytes of any GIF, whether 87a or 89a.
            Assert.Equal("GIF8", Encoding.ASCII.GetString(sprite.Bytes, 0, 4));
            Assert.Equal(latest, sprite.LastModified);
            // The sprite's CSS takes the same date as its image.
            Assert.Equal(latest, args.CombinerFactory.CreateSpriteCssCombiner().Combine(url, definition).Resource.LastModified);
            Directory.Delete(request.Folder, true);
        }

        private static DefinitionArgs Args(IWebRequest request)
        {
            // The generator reaches the fake request through a callback; the cache sits on
            // HttpRuntime.Cache, which every test in the process shares.
            return new DefinitionArgs(new ResourceCache(new WebCache(HttpRuntime.Cache)), new ResourceUrlGenerator(() => request, ""), new ResourceBuilderFactory(), new CombinerFactory());
        }
    }
}
