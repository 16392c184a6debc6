/*
 * Turns an object's hash code into eight uppercase hex digits, padding with leading zeros.
 */
namespace Seldelor.Extensions
{
    internal static class ObjectExtensions
    {
        public static string GetHexHashCode(this object value)
        {
            Verify.NotNull(value, "value");

            return value.GetHashCode().ToString("X").PadLeft(8, '0');
        }
    }
}
