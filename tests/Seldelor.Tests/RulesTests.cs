using System;
using System.Collections.Specialized;
using System.IO;
using System.Text;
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
            var lastWrite = new DateTime(2026, 5, 4, 3, 2, 1, 500, DateTimeKind.Utc);
            Assert.True(request.HasBeenModifiedSince(lastWrite));

            request.Headers["If-Modified-Since"] = "Mon, 04 May 2026 03:02:01 GMT";
            Assert.False(request.HasBeenModifiedSince(lastWrite));
            Assert.True(request.HasBeenModifiedSince(lastWrite.AddSeconds(1)));

            request.Headers["If-Modified-Since"] = "not a date";
            Assert.True(request.HasBeenModifiedSince(lastWrite));
        }

        [Fact]
        public void ExclusionPatternsMatchPathsIgnoringCase()
        {
            var filter = new UrlFilter(new[] { @"\.min\.css$", "^/handlers/" });

            Assert.True(filter.Excludes(new Uri("http://localhost/Minification/Plain.MIN.css?x=1")));
            Assert.True(filter.Excludes(new Uri("http://localhost/handlers/site.js")));
            Assert.False(filter.Excludes(new Uri("http://localhost/minification/handlers/site.js")));
            Assert.False(new UrlFilter(new string[0]).Excludes(new Uri("http://localhost/a.css")));
        }

        [Fact]
        public void AcceptEncodingCodingsAreRankedByQuality()
        {
            var handlerFactory = new Seldelor.Resources.Compressors.CompressorFactory();
            Assert.Equal("gzip", handlerFactory.Create("deflate, gzip").ContentEncoding);
            Assert.Equal("deflate", handlerFactory.Create("gzip;q=0, deflate").ContentEncoding);
            Assert.Equal("gzip", handlerFactory.Create("*;q=0.1").ContentEncoding);
            Assert.False(handlerFactory.Create("br, identity").HasContentEncoding);

            var moduleFactory = new Seldelor.Compression.CompressorFactory();
            Assert.Equal("deflate", moduleFactory.Create("gzip, deflate").ContentEncoding);
            Assert.Equal("gzip", moduleFactory.Create("GZIP;q=0.5, deflate;q=0").ContentEncoding);
            Assert.False(moduleFactory.Create("").CompressionStreamRequired);

            Assert.Equal(1f, Seldelor.Resources.Compressors.AcceptEncoding.Parse("gzip;q=1.5").Q);
        }

        [Fact]
        public void DefinitionNamesFollowTheirTypesNamingRule()
        {
            var args = Args(new Request());

            Assert.Equal("site.main", new CssDefinition(args, "site.main").ReferenceName);
            Assert.Equal("app.core", new JavaScriptDefinition(args, "app.core").ReferenceName);
            Assert.Equal("icons", new SpriteDefinition(args, "icons", ResourceType.Gif).ReferenceName);

            var dotted = Assert.Throws<SeldelorException>(() => new SpriteDefinition(args, "site.main", ResourceType.Png));
            Assert.StartsWith("The value 'site.main' is not a valid reference name", dotted.Message);
            Assert.Throws<SeldelorException>(() => new CssDefinition(args, "1site"));
            Assert.Throws<SeldelorException>(() => new ResourceDefinitionFactory(args).Create(ResourceType.Png, ""));
        }

        [Fact]
        public void TextDefinitionCombinesFilesInOrderAndRejectsDuplicateNames()
        {
            var request = new Request();
            Directory.CreateDirectory(request.Folder + "/css");
            File.WriteAllText(request.Folder + "/css/a.css", "a{}");
            File.WriteAllText(request.Folder + "/css/b.css", "b{}", Encoding.Unicode);
            var args = Args(request);
            var definition = new CssDefinition(args, "site");

            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("a", new ResourceUrl(request, "/css/a.css")));
            definition.ReferenceResource(NamedValue.Create<IResourceUrl>("b", new ResourceUrl(request, "/css/b.css")));
            var duplicate = Assert.Throws<SeldelorException>(() => definition.ReferenceResource(NamedValue.Create<IResourceUrl>("a", new ResourceUrl(request, "/css/b.css"))));
            Assert.Equal("The CompositeResource already contains a resource for a:site. All resource items must have unique reference names.", duplicate.Message);

            var combined = args.CombinerFactory.CreateCssCombiner().Combine(args.UrlGenerator.GenerateUrlFor(definition), definition).Resource;
            Assert.Equal(Encoding.Unicode.WebName, combined.Encoding.WebName);
            // the widest encoding wins; b.css's byte order mark is passed on as it is
            Assert.Equal("a{}" + Environment.NewLine + "\uFEFFb{}" + Environment.NewLine, combined.Encoding.GetString(combined.Bytes));
            Directory.Delete(request.Folder, true);
        }

        private static DefinitionArgs Args(IWebRequest request)
        {
            return new DefinitionArgs(new ResourceCache(new WebCache(HttpRuntime.Cache)), new ResourceUrlGenerator(() => request, ""), new ResourceBuilderFactory(), new CombinerFactory());
        }
    }
}
