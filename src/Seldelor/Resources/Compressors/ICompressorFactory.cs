/*
 * Contract selecting a compressor from an Accept-Encoding header value, possibly empty.
 */
namespace Seldelor.Resources.Compressors
{
    internal interface ICompressorFactory
    {
        ICompressor Create(string acceptEncoding);
    }
}
