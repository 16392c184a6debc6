/*
 * Returns the content unchanged, but still rejects null.
 */
namespace Seldelor.Resources.Minifiers
{
  internal class DefaultMinifier : IMinifier
  {
    public string Minify(string content)
    {
      Verify.NotNull(content, "content");

      return content;
    }
  }
}
