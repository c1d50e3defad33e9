/*
 * Indents Debug output one two-space level while alive; only the first Dispose removes it, so
 * scope it with using.
 */
using System;
using System.Diagnostics;
//
namespace QualaLin.NonVisual.Support
{
	public class DebugScopeIndenter : IDisposable
	{
		private bool _isDisposed = false;

		public DebugScopeIndenter()
		{
			Debug.IndentSize = 2;
			Debug.IndentLevel++;
		}

		#region IDisposable Members

		public void Dispose()
		{
			if( !_isDisposed )
			{
				Debug.IndentLevel--;
				_isDisposed = true;
			}
		}
		#endregion
	}
}
