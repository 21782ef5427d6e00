/*
 * Calls the given setter with true on construction and false on Dispose, so a using block brackets
 * the flag.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common
{
  public sealed class Suspend : IDisposable
  {
    private readonly Action<bool> action;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Suspend(Action<bool> setter)
    {
      action = setter ?? throw new ArgumentNullException(nameof(setter));
      action(true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
      action(false);
    }
  }
}
