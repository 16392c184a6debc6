/*
 * Chooses a compressor from the raw Accept-Encoding header text.
 */
namespace Seldelor.Compression
{
    internal interface ICompressorFactory
    {
        ICompressor Create(string acceptedEncodings);
    }
}
