/*
 * Keeps a stack of correlation objects per async flow, so nested scopes can see every correlation
 * that encloses them. Push stores a new immutable stack with the item on top and returns a handle.
 * Disposing that handle pops the top item once, so callers should dispose handles in reverse order
 * of their pushes.
 */
using System;
using System.Collections.Immutable;
using System.Threading;

namespace Raldatec.LogFramework.Client
{
  /// <summary>
  /// This class offers methods that follow a similar approach to CallContext's methods.
  /// </summary>
  public static class AlfCorrelationManager
  {
    /// <summary>
    /// The AsyncLocal value flows into awaited and child async work. A change made inside a child
    /// flow is not seen by its parent.
    /// </summary>
    private static AsyncLocal<ImmutableStack<CorrelationObject>> immutableStack = new AsyncLocal<ImmutableStack<CorrelationObject>>();

    private sealed class PopWhenDisposed : IDisposable
    {
      private bool disposed;

      #region IDispose implementation

      public void Dispose()
      {
        // A second Dispose does nothing, so one handle never pops two entries.
        if (disposed) { return; }

        AlfCorrelationManager.Pop();
        disposed = true;
      }

      #endregion
    }



    public static IDisposable Push(CorrelationObject correlation)
    {
      AlfCorrelationManager.CurrentStack = CurrentStack.Push(correlation);

      return new PopWhenDisposed();
    }


    private static void Pop()
    {
      AlfCorrelationManager.CurrentStack = CurrentStack.Pop();
    }


    
    public static ImmutableStack<CorrelationObject> CurrentStack
    {
      // When nothing has been pushed in this flow, the property returns an empty stack instead of
      // null.
      get => immutableStack.Value ?? ImmutableStack.Create<CorrelationObject>();
      private set
      {
        immutableStack.Value = value;
      }
    }
  }
}
