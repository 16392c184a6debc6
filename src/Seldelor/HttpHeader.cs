/*
 * Header name constants for Vary, Accept-Encoding, Content-Encoding and If-Modified-Since.
 */
namespace Seldelor
{
	internal static class HttpHeader
	{
		public const string Vary = "Vary";
		public const string AcceptEncoding = "Accept-Encoding";
		public const string ContentEncoding = "Content-Encoding";
		public const string IfModifiedSince = "If-Modified-Since";
	}
}
