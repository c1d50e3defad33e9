using System;
using System.Diagnostics;

namespace QualaLin.NonVisual.Support
{
  public class TraceScopeIndenter : IDisposable
  {
    private bool _isDisposed = false;

    /// <summary>
    ///  Creates a new TraceScopeIndenter object.
    ///    Creates indentation in the debugger for easier reading of multithreaded output.
    /// </summary>
    public TraceScopeIndenter()
    {
      // IndentSize is process-wide on Trace, so every instance sets it to 2 for all output.
      Trace.IndentSize = 2;
      Trace.IndentLevel++;
    }

    /// <summary>
    ///   Destroys the TraceScopeIndenter instance and restores the indentation level to its prior setting.
    /// </summary>

    public void Dispose()
    {
      // Decrements only once, so a repeated Dispose cannot remove an outer scope's indent.
      if (!_isDisposed)
      {
        Trace.IndentLevel--;
        _isDisposed = true;
      }
    }
  }
}
