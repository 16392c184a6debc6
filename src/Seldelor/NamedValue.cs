/*
 * Pairs a non-blank name with a value behind the INamedValue interface; Create is the only way to
 * build one, because the class that implements it is private.
 */
namespace Seldelor
{
  internal class NamedValue
  {
    public static INamedValue<T> Create<T>(string name, T value)
    {
      return new InternalNamedValue<T>(name, value);
    }

    private class InternalNamedValue<TValue> : INamedValue<TValue>
    {
      private readonly string _name;
      private readonly TValue _value;

      public string Name
      {
        get { return _name; }
      }

      public TValue Value
      {
        get { return _value; }
      }

      internal InternalNamedValue(string name, TValue value)
      {
        Verify.NotWhiteSpace(name, "name");

        _name = name;
        _value = value;
      }
    }
  }
}
