/*
 * The library's own exception type, used to wrap failures of its components.
 */
using System;
using System.Runtime.Serialization;

namespace Seldelor
{
  [Serializable]
  public class SeldelorException : Exception
  {
    /// <summary>
    /// Without a message, the exception's full type name serves as the message.
    /// </summary>
    public SeldelorException() : base(typeof(SeldelorException).FullName) { }
    public SeldelorException(string message) : base(message) { }
    public SeldelorException(string message, Exception innerException) : base(message, innerException) { }
    /// <summary>
    /// Needed so that the [Serializable] exception can be rebuilt when it is deserialised.
    /// </summary>
    public SeldelorException(SerializationInfo info, StreamingContext context) : base(info, context) { }
  }
}
