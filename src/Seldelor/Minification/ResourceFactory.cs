/*
 * Loads a resource for a URL in order: map it to a physical path, read the file with its detected
 * encoding, record the last write time, then minify the text. A minifier failure becomes a comment
 * header instead of an exception.
 */
using System;
using System.Text;

namespace Seldelor.Minification
{
	internal class ResourceFactory : IResourceFactory
	{
		private readonly IFileLoader _fileLoader;

		public ResourceFactory(IFileLoader fileLoader)
		{
			Verify.NotNull(fileLoader, "fileLoader");

			_fileLoader = fileLoader;
		}

		public IResource CreateFromUrl(Uri url, IResourceMinifier minifier)
		{
			Verify.NotNull(url, "url");
			Verify.NotNull(minifier, "minifier");

			var resourcePhysicalPath = _fileLoader.MapUrlToPhysicalPath(url);

			var resourceAsEncodedString = _fileLoader.LoadFrom(resourcePhysicalPath);

			// The retriever delegate is kept so the resource can re-read the timestamp later; the
			// timestamp itself is read after the content.
			var resourceInfo = new ResourceInfo
			{
				Encoding = resourceAsEncodedString.Encoding,
				PhysicalPath = resourcePhysicalPath,
				VirtualPath = url.AbsolutePath,
				LastWriteTimeRetriever = _fileLoader.GetLastWriteTime,
				LastWriteTime = _fileLoader.GetLastWriteTime(resourcePhysicalPath)
			};

			// The EncodedString converts implicitly to its text here.
			return new Resource(resourceInfo, MinifySafely(resourceAsEncodedString, minifier));
		}

		private static string MinifySafely(string content, IResourceMinifier minifier)
		{
			try
			{
				return minifier.Minify(content);
			}
			catch (Exception exception)
			{
				var result = new StringBuilder();

				result.AppendLine("/*");
				result.AppendLine(minifier.GetType().FullName);
				result.AppendLine("MINIFICATION EXCEPTION:");
				result.AppendLine(exception.Message);
				result.AppendLine("*/");
				result.AppendLine();

				result.Append(content);

				return result.ToString();
			}
		}
	}
}
