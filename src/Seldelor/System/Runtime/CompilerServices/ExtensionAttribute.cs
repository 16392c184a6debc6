/*
 * Declares the attribute C# needs for extension methods such as DetectEncoding.
 */
namespace System.Runtime.CompilerServices
{
    public class ExtensionAttribute : Attribute
    {
        public ExtensionAttribute()
        {
        }
    }
}
