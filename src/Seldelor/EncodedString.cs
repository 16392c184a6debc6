/*
 * Pairs text with the encoding it was read in, substituting an empty string for a null value and
 * Encoding.Unicode for a null encoding.
 */
using System.Text;

namespace Seldelor
{
	internal class EncodedString
	{
		private readonly string _value;
		private readonly Encoding _encoding;

		public string Value
		{
			get { return _value ?? string.Empty; }
		}

		public Encoding Encoding
		{
			get { return _encoding ?? Encoding.Unicode; }
		}

		public EncodedString(string value, Encoding encoding)
		{
			_value = value;
			_encoding = encoding;
		}

		public override bool Equals(object obj)
		{
			var encodedString = obj as EncodedString;

			// Compares the substituted values, so a null value equals an empty one under the same
			// Encoding object.
			return encodedString != null && Value == encodedString.Value && Encoding == encodedString.Encoding;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode() + Encoding.EncodingName.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", Value, Encoding.EncodingName);
		}

		public static implicit operator string(EncodedString value)
		{
			// A null EncodedString reference throws here.
			return value.Value;
		}

		public static explicit operator EncodedString(string value)
		{
			return new EncodedString(value, Encoding.Unicode);
		}
	}
}
