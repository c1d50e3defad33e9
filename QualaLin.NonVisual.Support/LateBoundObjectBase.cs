using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace QualaLin.NonVisual.Support
{
	/// <summary>
	/// Wraps a COM object used through late binding (e.g. Excel). The object is either handed in,
	/// or created on first use from ProgramId; Dispose releases it.
	/// </summary>
	public abstract class LateBoundObjectBase : IDisposable
	{
		/// <summary>The wrapped object, or null when not yet created or already released.</summary>
		protected object _comObject;
		private bool _isDisposed;

		#region Constructors

		/// <summary>Creates a wrapper whose object is created from ProgramId on first use.</summary>
		protected LateBoundObjectBase()
		{
		}

		/// <summary>Creates a wrapper around an existing object.</summary>
		protected LateBoundObjectBase(object aComObject)
		{
			_comObject = aComObject;
		}

		#endregion

		#region Properties

		/// <summary>COM program id of the object this wrapper creates itself; null for wrappers that are handed their object.</summary>
		protected virtual string ProgramId
		{
			get { return null; }
		}

		/// <summary>The wrapped object, created from ProgramId when needed.</summary>
		public object ComObject
		{
			get { return _comObject ?? (_comObject = Activator.CreateInstance(Type.GetTypeFromProgID(ProgramId, true))); }
		}

		#endregion

		#region Late Bound Access

		/// <summary>Reads a property, passing aArguments as its index arguments.</summary>
		protected object InvokeGetProperty(string aPropertyName, params object[] aArguments)
		{
			return ComObject.GetType().InvokeMember(aPropertyName, BindingFlags.GetProperty, null, ComObject, aArguments);
		}

		/// <summary>Writes a property; the last argument is the value.</summary>
		protected void InvokeSetProperty(string aPropertyName, params object[] aArguments)
		{
			ComObject.GetType().InvokeMember(aPropertyName, BindingFlags.SetProperty, null, ComObject, aArguments);
		}

		/// <summary>Calls a method and returns its result.</summary>
		protected object InvokeMethod(string aMethodName, params object[] aArguments)
		{
			return ComObject.GetType().InvokeMember(aMethodName, BindingFlags.InvokeMethod, null, ComObject, aArguments);
		}

		#endregion

		#region IDisposable

		/// <summary>Releases the wrapped object; derived classes close their own resources first.</summary>
		protected virtual void FreeUnmanagedResources()
		{
			if (_comObject != null && Marshal.IsComObject(_comObject))
				Marshal.ReleaseComObject(_comObject);
			_comObject = null;
		}

		/// <summary>Releases the wrapper's resources; later calls do nothing.</summary>
		public void Dispose()
		{
			if (_isDisposed) return;
			_isDisposed = true;
			FreeUnmanagedResources();
		}

		#endregion
	}
}
