/*
 * Read-only CSS compressor settings: the output column width and the compression type.
 */
using Yahoo.Yui.Compressor;

namespace Seldelor.Minification.YuiCompressor.Config
{
    internal interface ICssOptions
    {
        int ColumnWidth { get; }
        CssCompressionType CompressionType { get; }
    }
}
