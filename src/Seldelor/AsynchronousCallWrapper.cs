/*
 * Runs a value-producing delegate in the background as soon as the wrapper is built, then hands
 * out its result on demand. The first read of Result blocks until the call ends. It then swaps the
 * retriever for one that returns the stored value, or one that rethrows the failure as a
 * SeldelorException.
 */
using System;

namespace Seldelor
{
  internal class AsynchronousCallWrapper<TResult>
  {
    private Func<TResult> _valueRetriever;
    private readonly object _syncObject;

    public AsynchronousCallWrapper(Func<TResult> retriever)
    {
      Verify.NotNull(retriever, "retriever");

      // The call starts here, before any reader exists, so the work overlaps with whatever the
      // caller does next.
      var asyncResult = retriever.BeginInvoke(null, null);

      _syncObject = new object();
      _valueRetriever = () =>
        {
          try
          {
            var result = retriever.EndInvoke(asyncResult);
            _valueRetriever = () => result;
            return result;
          }
          catch (Exception ex)
          {
            _valueRetriever = () => { throw new SeldelorException(ex.Message, ex); };
            throw new SeldelorException(ex.Message, ex);
          }
        };
    }

    public TResult Result
    {
      // The lock serialises readers, so no second EndInvoke can start while the first reader is
      // swapping the delegate.
      get { lock(_syncObject) return _valueRetriever(); }
    }
  }
}
