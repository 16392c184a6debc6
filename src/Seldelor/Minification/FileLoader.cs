/*
 * File access for resources: content is read from disk directly, while timestamps and URL-to-path
 * mapping go through delegates supplied at construction.
 */
namespace Seldelor.Minification
{
    using System;
    using System.IO;

    internal class FileLoader : IFileLoader
    {
        private readonly Func<string, DateTime>    _lastWriteTimeRetriever;
        private readonly Func<Uri, string>         _virtualToPhysicalPathMapper;

        public FileLoader(Func<string, DateTime> lastWriteTimeRetriever, Func<Uri, string> virtualToPhysicalPathMapper)
        {
            Verify.NotNull(lastWriteTimeRetriever, "lastWriteTimeRetriever");
            Verify.NotNull(virtualToPhysicalPathMapper, "virtualToPhysicalPathMapper");

            _lastWriteTimeRetriever = lastWriteTimeRetriever;
            _virtualToPhysicalPathMapper = virtualToPhysicalPathMapper;
        }

        public EncodedString LoadFrom(string path)
        {
            Verify.NotWhiteSpace(path, "path");

            // Passing true makes StreamReader detect the encoding from a byte order mark.
            // CurrentEncoding reflects that detection only after reading, which holds here because
            // ReadToEnd is the left argument and is evaluated first.
            using (var reader = new StreamReader(path, true))
                return new EncodedString(reader.ReadToEnd(), reader.CurrentEncoding);
        }

        public DateTime GetLastWriteTime(string path)
        {
            Verify.NotNull(path, "path");

            // The path is handed to the delegate unchanged, so what a missing file yields depends
            // on the delegate.
            return _lastWriteTimeRetriever.Invoke(path);
        }

        public string MapUrlToPhysicalPath(Uri url)
        {
            Verify.NotNull(url, "url");

            return _virtualToPhysicalPathMapper.Invoke(url);
        }
    }
}
