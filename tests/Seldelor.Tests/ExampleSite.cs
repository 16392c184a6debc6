/*
 * Starts the example site twice through serve.sh: as it is on port 18080, and as a temporary copy
 * on port 18090 whose web.config is switched to mode Off. The constructor copies the site, starts
 * each server and polls it until Default.aspx answers 200, so no test runs before both serve. Get
 * sends raw requests through one shared HttpClient, and Response keeps status, body and headers
 * for assertions. SiteCollection lets xUnit share one instance across the "site" test classes and
 * stop both servers when they end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Seldelor.Tests
{
    /// <summary>
    /// The example site served by the README's start command, once as it is (mode On) and once as a
    /// copy in mode Off; both are stopped when the tests end.
    /// </summary>
    public class ExampleSite : IDisposable
    {
        /// <summary>
        /// The nearest ancestor of the test binaries that holds serve.sh; it is static, so tests
        /// outside the collection can read files under it too.
        /// </summary>
        public static readonly string Root = FindRoot();
        public readonly Uri On = new Uri("http://127.0.0.1:18080/");
        public readonly Uri Off = new Uri("http://127.0.0.1:18090/");
        private readonly Process _on, _off;
        /// <summary>
        /// No automatic decompression, so Content-Encoding and compressed bodies reach the tests as
        /// sent; no redirects, so each status is the server's own.
        /// </summary>
        private readonly HttpClient _client = new HttpClient(new HttpClientHandler { AutomaticDecompression = DecompressionMethods.None, AllowAutoRedirect = false });

        public ExampleSite()
        {
            var offSite = Path.Combine(Path.GetTempPath(), "seldelor-off");
            if (Directory.Exists(offSite)) Directory.Delete(offSite, true);
            // Paths containing a bin folder are skipped; the check matches forward slashes only,
            // as on Unix.
            foreach (var file in Directory.GetFiles(Path.Combine(Root, "example"), "*", SearchOption.AllDirectories).Where(f => !f.Contains("/bin/")))
            {
                // The part after the example folder is appended, so Root/example/css/a.css becomes
                // the temp folder's seldelor-off/css/a.css.
                var target = offSite + file.Substring(Path.Combine(Root, "example").Length);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            var config = Path.Combine(offSite, "web.config");
            // Only the exact text <seldelor mode="On"> is replaced; written any other way, the
            // copy keeps its mode.
            File.WriteAllText(config, File.ReadAllText(config).Replace("<seldelor mode=\"On\">", "<seldelor mode=\"Off\">"));

            _on = Serve(On.Port, "example");
            WaitFor(On);
            _off = Serve(Off.Port, offSite);
            WaitFor(Off);
        }

        public Response Get(Uri site, string path, params string[] headers)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, new Uri(site, path));
            // Extra arguments are name, value pairs, as in Get(site, url, "Accept-Encoding",
            // "gzip"); they are added unvalidated, so values like q=x reach the server unchanged.
            for (var i = 0; i < headers.Length; i += 2)
                request.Headers.TryAddWithoutValidation(headers[i], headers[i + 1]);
            return new Response(_client.SendAsync(request).Result);
        }

        /// <summary>
        /// The href or src values of the tags of a page, in order.
        /// </summary>
        public static string[] Urls(string html, string tag)
        {
            // The tag is a regex fragment, so "(?:link|script)" collects both kinds in document
            // order; the greedy [^>]* means the last href or src in a tag is captured.
            return Regex.Matches(html, "<" + tag + "[^>]*(?:href|src)=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        }

        private static Process Serve(int port, string site)
        {
            return Process.Start(new ProcessStartInfo("bash", string.Format("serve.sh {0} {1}", port, site))
            {
                WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true
            });
        }

        private void WaitFor(Uri site)
        {
            // Polls once a second for up to five minutes; any status but 200 is retried, and a
            // refused connection, wrapped in an AggregateException by Result, is retried as well.
            for (var stop = DateTime.UtcNow.AddMinutes(5); DateTime.UtcNow < stop; Thread.Sleep(1000))
            {
                try
                {
                    if (Get(site, "Default.aspx").Status == HttpStatusCode.OK) return;
                }
                catch (AggregateException) { }
            }
            throw new TimeoutException("the example site did not answer on " + site);
        }

        public void Dispose()
        {
            foreach (var process in new[] { _on, _off }.Where(p => p != null))
            {
                // SIGTERM is sent through kill; the server then gets up to 30 seconds to exit and
                // is not stopped harder if it does not.
                Process.Start("kill", "-TERM " + process.Id).WaitForExit();
                process.WaitForExit(30000);
            }
        }

        private static string FindRoot()
        {
            var directory = AppDomain.CurrentDomain.BaseDirectory;
            // TrimEnd drops the trailing slash BaseDirectory carries, so GetDirectoryName removes
            // a whole folder per step instead of just the slash.
            while (!File.Exists(Path.Combine(directory, "serve.sh")))
                directory = Path.GetDirectoryName(directory.TrimEnd('/'));
            return directory;
        }
    }

    public class Response
    {
        public readonly HttpStatusCode Status;
        public readonly byte[] Body;
        private readonly HttpResponseMessage _message;

        public Response(HttpResponseMessage message)
        {
            _message = message;
            Status = message.StatusCode;
            // Read once, blocking, and kept as sent, so still compressed when a Content-Encoding
            // is set.
            Body = message.Content.ReadAsByteArrayAsync().Result;
        }

        public string Text
        {
            // Always decoded as UTF-8, whatever the charset; compressed bodies must go through
            // Decompress first.
            get { return Encoding.UTF8.GetString(Body); }
        }

        /// <summary>
        /// All values of a header, from the response and its content.
        /// </summary>
        public string[] Header(string name)
        {
            // HttpClient puts Content-Type, Content-Encoding and Last-Modified among the content
            // headers, so both sets are searched; a header that is absent gives an empty array.
            var values = _message.Headers.Concat(_message.Content.Headers).Where(h => string.Equals(h.Key, name, StringComparison.OrdinalIgnoreCase));
            return values.SelectMany(h => h.Value).ToArray();
        }
    }

    /// <summary>
    /// xUnit creates one ExampleSite for every class marked [Collection("site")], passes it to
    /// their constructors, runs those classes one after another and disposes it at the end.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<ExampleSite> { }
}
