/*
 * Contract compressing bytes and exposing an optional Content-Encoding name.
 */
using Seldelor.Extensions;

namespace Seldelor.Resources.Compressors
{
    internal interface ICompressor
    {
        bool HasContentEncoding    { get; }
        string ContentEncoding     { get; }
        byte[] Compress(byte[] bytes);
    }
}
